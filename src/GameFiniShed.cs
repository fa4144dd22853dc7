using UnityEngine;

public class GameFiniShed : MonoBehaviour {
	public GameObject Failed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider Other)
	{
		if (Other.tag == "Vehicle" || Other.tag == "Fighter" || Other.tag == "Driver") {

			// The game pauses with timeScale 0 until something resets it.
			Failed.SetActive (true);
			Time.timeScale = 0;
		}

	}
}
