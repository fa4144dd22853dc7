using UnityEngine;

public class FirbrigadeTrigger : MonoBehaviour {
	public GameObject Fire;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider Other)
	{
		if(Other.tag == "Fighter")
		{
			Fire.SetActive (true);
		}


	}
}
