using UnityEngine;

public class Destination : MonoBehaviour {

	public levelManager lev;
	public bool Park;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider Other)
	{
		// Only an object with this destination's own tag sets Park, and nothing here resets it.
		if (Other.tag == tag) {
			Park = true;

		}

	}
}
