/*
 * When a collider with this object's tag enters the trigger, swaps the demo tanker for the
 * attached one, sets the camera to height 5.5 and distance 16.2, and moves on to the next
 * destination. A collider tagged "Wrong" shows a warning for 3 s instead.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class TankerAttached : MonoBehaviour {
	public GameObject Tanker;
	public SmoothFollow Camera;

	public GameObject Dest;
	public GameObject TankerDemo;
	public GameObject NextDest;
	public GameObject WrongPark,thisdest;
	public bool Last;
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
			gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			TankerDemo.SetActive (false);
			Dest.SetActive (false);
			Tanker.SetActive (true);
			Camera.height = 5.5f;
			Camera.distance = 16.2f;
			NextDest.SetActive (true);
			thisdest.SetActive (false);

		}
		else if(other.tag=="Wrong")
		{
			WrongPark.SetActive (true);
			Invoke ("Finished",3);
		}
	}

	public void Finished()
	{
		WrongPark.SetActive (false);
	}
}
