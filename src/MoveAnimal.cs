using UnityEngine;

public class MoveAnimal : MonoBehaviour {
	public float Speed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Translate (Vector3.forward * Time.deltaTime * Speed);
	}
}
