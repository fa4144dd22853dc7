/*
 * Hands control from the on-foot driver to a vehicle when the driver walks into this trigger.
 * OnTriggerEnter hides this marker and freezes the driver's physics, then schedules ChangePlayer
 * one second later. ChangePlayer activates Lev.Players[1], points the follow camera and minimap at
 * it, and swaps the joystick for driving buttons.
 */
using UnityEngine.UI;
using UnityEngine;

public class DriverCollide : MonoBehaviour {
    public GameObject Driver;
    public levelManager Lev;
    public GameObject Controls;
    public UnityStandardAssets.Utility.SmoothFollow Cam;
    public Image Joy;
    public Image joyInner;
    public GameObject DemoTruck;
    public GameObject Race;
    public GameObject Brake;
    public GameObject left;
    public GameObject Right;
    public GameObject NextDest;
    public GameObject ChangeCambtn;
    public bl_MiniMap NewMap;
    public GameObject Seetingbtn;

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
            gameObject.SetActive(false);
            // Making the driver kinematic stops physics from moving it during the one-second wait
            // before ChangePlayer hides it.
            Driver.GetComponent<Rigidbody>().isKinematic = true;
            Invoke("ChangePlayer", 1);
            NextDest.SetActive(true);
        }
    }

    public void ChangePlayer()
    {
        DemoTruck.SetActive(false);
        Driver.SetActive(false);
        // Index 1 of Lev.Players becomes the controlled player, so the array needs at least two
        // entries.
        Lev.currentPlayer = Lev.Players[1];
        Lev.currentPlayer.SetActive(true);
        Cam.target = Lev.currentPlayer.transform;
        Cam.height = 4.3f;
        Cam.distance = 8.7f;
        Joy.enabled = false;
        joyInner.enabled = false;
        Race.SetActive(true);
        Brake.SetActive(true);
        left.SetActive(true);
        Right.SetActive(true);
        ChangeCambtn.SetActive(true);
        NewMap.m_Target = Lev.currentPlayer;
        Seetingbtn.SetActive(true);
    }
}
