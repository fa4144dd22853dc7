using UnityEngine;

public class Parking : MonoBehaviour {
	public bool Park;
	public GameObject  ThisDest;
	public GameObject Levelup;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == tag) 
		{
			gameObject.SetActive (false);
			Park = true;

		}
	}
}
