/*
 * When the driver enters this trigger, the pickup hides its minimap marker and itself, turns off
 * the joystick images and shows Keybtn and the next destination.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyTrigger : MonoBehaviour {

    public GameObject Keybtn;
    public Image Joy;
    public GameObject NextDest;
    public Image  joyInner;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider Other)
    {
        if(Other.tag == "Driver")
        {
                GetComponent<bl_MiniMapItem>().HideItem();
                Joy.GetComponent<Image>().enabled = false;
                joyInner.GetComponent<Image>().enabled = false;
                // Deactivating here means the trigger fires once and stays off unless something
                // re-enables it.
                gameObject.SetActive(false);
                Keybtn.SetActive(true);
                NextDest.SetActive(true);

            
        }
        
    }
}
