using UnityEngine;

public class AnimalTrigger : MonoBehaviour {
    // Use this for initialization
    void Start () {
	}

	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider Other)
    {
        if(Other.tag == "Animal")
        {
            // The animal is deactivated, not destroyed.
            Other.gameObject.SetActive(false);
            Debug.Log("AnmalOff");

        }


    }
}
