/*
 * Watches this body's sideways speed each frame. Once the x velocity reaches 9 in either
 * direction, it shows Box and freezes the body, then two seconds later shows Over and pauses the
 * game.
 */
using UnityEngine;

public class ExplosionScript : MonoBehaviour {
    public GameObject Box;
    public GameObject Over;
    private bool Once;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(GetComponent<Rigidbody>().velocity.x >= 9 || GetComponent<Rigidbody>().velocity.x <= -9)
        {
            // Once makes this block run a single time, so levelover is not rescheduled every frame
            // while the speed stays high.
            if(Once == false)
            {
                Once = true;
                Box.SetActive(true);
                Invoke("levelover", 2);
                GetComponent<Rigidbody>().isKinematic = true;
            }
        }
		Debug.Log(GetComponent<Rigidbody> ().velocity);
	}

	public void levelover()
    {
        Over.SetActive(true);
        Time.timeScale = 0;
    }
}
