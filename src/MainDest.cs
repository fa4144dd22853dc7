/*
 * Ends a delivery at one destination. Update polls four Parking triggers and, on the first frame
 * all of them report Park, freezes the current truck and runs the branch chosen by the saved
 * "currentlevel" and the Last and Second flags. Ending branches show LevelUp and may raise the
 * saved "Locks" count. Other branches hide the driving buttons, point the SmoothFollow camera at a
 * scene object and schedule a follow-up with Invoke, which later hands control back. The fuel
 * chain runs Filling, FillStart and ReturnPlayer in that order, and ReturnPlayer can swap
 * levelManager's currentPlayer for another truck.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class MainDest : MonoBehaviour {

/// <summary>
/// Only indices 0 to 3 are read, so the array needs at least four entries; each entry sets its own
/// Park flag when its trigger is entered.
/// </summary>
public Parking[] Par;
/// <summary>
/// Latches the parked branch so it runs on a single frame, even though the four Park flags stay
/// true afterwards.
/// </summary>
private bool once;
public levelManager Lev;

public GameObject Petrol;
/// <summary>
/// Only read in levels 7 to 9, where it separates a stop that sends the player on to the next pump
/// from a fuelling or final stop.
/// </summary>
public bool Second;

public SmoothFollow Cam;
public GameObject LookTank;
public GameObject DemoTruck;
public GameObject ThisDest;
public GameObject Fill;
public UnityEngine.UI.Image Fillbar;
/// <summary>
/// Marks the destination that finishes the level; most levels show LevelUp only when this is set.
/// </summary>
public bool Last;
public GameObject NextOne,LevelUp;
public GameObject Animals,Slop;
public Animator Door;
public GameObject Gate;
public GameObject LookAnimal;
public GameObject EatingAnim,TruckAnim;
public Transform NewAnimPos;
public GameObject NewLook,Fire;
public GameObject NewTruckPos;
public GameObject SupplyPetrol,NextPump,Race,Brake,left,Right,Steer,Pause,ChangeCamera;
public bl_MiniMap Maps;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Par[0].Park == true && Par[1].Park == true && Par[2].Park == true && Par[3].Park == true && !once)
		{
			// Removes this destination's marker from the minimap once it has been reached.
			gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			once = true;
			// Makes the truck kinematic so physics stops moving it during the sequence; the
			// branches that hand control back set this to false again.
			Lev.currentPlayer.GetComponent<Rigidbody>().isKinematic = true;


            // Level 0 reacts only at its Last destination; a non-last destination there is just
            // hidden at the end.
            if (PlayerPrefs.GetInt("currentlevel") == 0)
            {
                if (Last)
                {
                    LevelUp.SetActive(true);
                    // Raises the unlock count only when it has not already passed this level: with
                    // Locks 1 at currentlevel 1 it becomes 2, but a replay with Locks 2 leaves it
                    // unchanged.
                    if (PlayerPrefs.GetInt("Locks") <= PlayerPrefs.GetInt("currentlevel"))
                    {
                        PlayerPrefs.SetInt("Locks", PlayerPrefs.GetInt("Locks") + 1);
                    }
                }
                
            }
            // Level 1 refuelling: the driven truck is hidden, a demo truck and the fuel bar are
            // shown, and the fill starts 0.1 s later; ReturnPlayer brings the truck back
            // afterwards.
            if (PlayerPrefs.GetInt("currentlevel") == 1)
            {
                if (!Last)
                {
                    Petrol.SetActive(true);
                    Fill.SetActive(true);
                    Cam.target = LookTank.transform;
                    Lev.currentPlayer.SetActive(false);
                    DemoTruck.SetActive(true);
                    Invoke("Filling", .1f);
                    NextOne.SetActive(true);
                    Race.SetActive(false);
                    Brake.SetActive(false);
                    left.SetActive(false);
                    Right.SetActive(false);
                    Steer.SetActive(false);
                    Pause.SetActive(false);
                    ChangeCamera.SetActive(false);
                }
                else
                {
                    LevelUp.SetActive(true);
                    if (PlayerPrefs.GetInt("Locks") <= PlayerPrefs.GetInt("currentlevel"))
                    {
                        PlayerPrefs.SetInt("Locks", PlayerPrefs.GetInt("Locks") + 1);
                    }
                }
            }
            // Level 2 plays an animal loading scene, and PlayerActive hands control back after 40
            // s.
            if (PlayerPrefs.GetInt("currentlevel") == 2)
            {
                if (!Last)
                {
                    EatingAnim.SetActive(false);
                    Animals.SetActive(true);
                    Slop.SetActive(true);
                    Gate.GetComponent<Animator>().enabled = true;
                    Cam.target = LookAnimal.transform;
                    Invoke("PlayerActive", 40);
                    NextOne.SetActive(true);
                    Race.SetActive(false);
                    Brake.SetActive(false);
                    left.SetActive(false);
                    Right.SetActive(false);
                    Steer.SetActive(false);
                    Pause.SetActive(false);
                    ChangeCamera.SetActive(false);
                }
                else
                {
                    // At the last stop the door closes and the camera watches NewLook for 10 s
                    // before LevelComplete runs.
                    Door.SetBool("Open", false);
                    Animals.SetActive(true);
                    TruckAnim.SetActive(false);
                    Slop.SetActive(true);
                    Cam.target = NewLook.transform;
                    Invoke("LevelComplete", 10);
                }
            }
            // Level 3 shows the animals and starts the gate animation, then LifterActive gives
            // control back after 8 s with ExplosionScript enabled on the truck.
            if (PlayerPrefs.GetInt("currentlevel") == 3)
            {
                if (!Last)
                {
                    Animals.SetActive(true);
                    Slop.SetActive(false);
                    Gate.GetComponent<Animator>().enabled = true;
                    Cam.target = LookAnimal.transform;
                    Invoke("LifterActive", 8);
                    NextOne.SetActive(true);
                    Race.SetActive(false);
                    Brake.SetActive(false);
                    left.SetActive(false);
                    Right.SetActive(false);
                    Steer.SetActive(false);
                    Pause.SetActive(false);
                    ChangeCamera.SetActive(false);

                }
                else
                {
                    // The last stop in level 3 sets the door's Down parameter and completes the
                    // level 8 s later.
                    Door.SetBool("Down", true);
                    Cam.target = NewLook.transform;
                    Invoke("LevelComplete", 8);
                }
            }
            // Level 4 acts only at its Last destination.
            if (PlayerPrefs.GetInt("currentlevel") == 4)
            {
                
                if (Last)
                {
                    LevelUp.SetActive(true);
                    if (PlayerPrefs.GetInt("Locks") <= PlayerPrefs.GetInt("currentlevel"))
                    {
                        PlayerPrefs.SetInt("Locks", PlayerPrefs.GetInt("Locks") + 1);
                    }
                }
            }
            // Level 5 keeps the driving buttons on screen and only pulls the camera back to height
            // 6 and distance 22.
            if (PlayerPrefs.GetInt("currentlevel") == 5)
            {
                if (!Last)
                {
                    Animals.SetActive(true);
                    Slop.SetActive(false);
                    Cam.height = 6;
                    Cam.distance = 22;
                    Invoke("LifterActive", 8);
                    NextOne.SetActive(true);
                    // Unlike the other cutscene branches, the truck is made non-kinematic straight
                    // away, so it can move during the 8 s before LifterActive runs.
                    Lev.currentPlayer.GetComponent<Rigidbody>().isKinematic = false;

                }
                else
                {
                    LevelUp.SetActive(true);
                    if (PlayerPrefs.GetInt("Locks") <= PlayerPrefs.GetInt("currentlevel"))
                    {
                        PlayerPrefs.SetInt("Locks", PlayerPrefs.GetInt("Locks") + 1);
                    }
                }
            }
            // Level 6 acts only at its Last destination: the camera watches the animals for 10 s,
            // FireOff hides the fire and the level completes 3 s later, 13 s after parking.
            if (PlayerPrefs.GetInt("currentlevel") == 6)
            {
                if (Last)
                {
                    Animals.SetActive(true);
                    Cam.target = LookAnimal.transform;
                    Invoke("FireOff",10);
                    Race.SetActive(false);
                    Brake.SetActive(false);
                    left.SetActive(false);
                    Right.SetActive(false);
                    Steer.SetActive(false);
                    Pause.SetActive(false);
                    ChangeCamera.SetActive(false);
                }
            }
            if (PlayerPrefs.GetInt("currentlevel") == 7)
            {
                // Level 7 has three cases: a Second stop shows the next-pump prompt, a stop with
                // neither flag runs the same refuelling as level 1, and a Last stop ends the
                // level.
                if (!Last && Second)
                {
                    NextPump.SetActive(true);
                    NextOne.SetActive(true);
                }
                else if (!Last && !Second)
                {
                    Petrol.SetActive(true);
                    Fill.SetActive(true);
                    Cam.target = LookTank.transform;
                    Lev.currentPlayer.SetActive(false);
                    DemoTruck.SetActive(true);
                    Invoke("Filling",.1f);
                    NextOne.SetActive(true);
                    Race.SetActive(false);
                    Brake.SetActive(false);
                    left.SetActive(false);
                    Right.SetActive(false);
                    Steer.SetActive(false);
                    Pause.SetActive(false);
                    ChangeCamera.SetActive(false);
                }
                else{
                                    
                                    LevelUp.SetActive(true);
                    if (PlayerPrefs.GetInt("Locks") <= PlayerPrefs.GetInt("currentlevel"))
                    {
                        PlayerPrefs.SetInt("Locks", PlayerPrefs.GetInt("Locks") + 1);
                    }
                }
            }
            if (PlayerPrefs.GetInt("currentlevel") == 8)
            {
                // In levels 8 and 9 any stop other than a non-last Second one ends the level,
                // including a stop with both flags false.
                if (!Last && Second)
                {
                    NextPump.SetActive(true);
                    NextOne.SetActive(true);
                }
                else
                {
                    LevelUp.SetActive(true);
                    if (PlayerPrefs.GetInt("Locks") <= PlayerPrefs.GetInt("currentlevel"))
                    {
                        PlayerPrefs.SetInt("Locks", PlayerPrefs.GetInt("Locks") + 1);
                    }
                }
            }
            if (PlayerPrefs.GetInt("currentlevel") == 9)
            {
                if (!Last&&Second)
                {
                    NextPump.SetActive(true);
                    NextOne.SetActive(true);
                }
                else
                {
                    LevelUp.SetActive(true);
                    if (PlayerPrefs.GetInt("Locks") <= PlayerPrefs.GetInt("currentlevel"))
                    {
                        PlayerPrefs.SetInt("Locks", PlayerPrefs.GetInt("Locks") + 1);
                    }
                }
            }
            // Runs after every branch, even when no case matched the level.
            ThisDest.SetActive(false);
		}
	}
	/// <summary>
	/// Called by FillStart once the bar is full. Level 1 gives back the same truck. Every other
	/// level switches to Players[1] at NewTruckPos, shows the SupplyPetrol panel and sets timeScale
	/// to 0 until levelManager.Supply hides the panel and sets it back to 1.
	/// </summary>
	public void ReturnPlayer()
	{
        if (PlayerPrefs.GetInt("currentlevel") == 1)
        {
            Petrol.SetActive(false);
            DemoTruck.SetActive(false);
            Lev.currentPlayer.GetComponent<Rigidbody>().isKinematic = false;
            Cam.target = Lev.currentPlayer.transform;
            Lev.currentPlayer.SetActive(true);
            Fill.SetActive(false);
            Race.SetActive(true);
            Brake.SetActive(true);
            left.SetActive(true);
            Right.SetActive(true);
            Pause.SetActive(true);
            ChangeCamera.SetActive(true);
        }
        else 
        {
            Petrol.SetActive(false);
            DemoTruck.SetActive(false);
            Lev.currentPlayer.SetActive(false);
            // Changes the shared reference, so levelManager and later code in this class act on
            // the new truck.
            Lev.currentPlayer = Lev.Players[1];
            Lev.currentPlayer.SetActive(true);
            Animals.SetActive(true);
            Lev.currentPlayer.transform.position = NewTruckPos.transform.position;
            Cam.target = Lev.currentPlayer.transform;
            SupplyPetrol.SetActive(true);
            Fill.SetActive(false);
            Time.timeScale = 0;
            Race.SetActive(true);
            Brake.SetActive(true);
            left.SetActive(true);
            Right.SetActive(true);
            Pause.SetActive(true);
            ChangeCamera.SetActive(true);
            // Points the minimap at the new truck, which it would otherwise keep tracking as the
            // hidden one.
            Maps.m_Target = Lev.currentPlayer;
        }
	}
	/// <summary>
	/// Starts the fill ticks 0.1 s later and then repeats them once per second.
	/// </summary>
	public void Filling()
	{
		InvokeRepeating ("FillStart", .1f, 1f);
	}
	public void FillStart()
	{
		// Each tick adds 0.1, so a bar starting empty is full after ten ticks, about ten seconds;
		// it then hands over to ReturnPlayer after another 0.1 s.
		Fillbar.GetComponent<UnityEngine.UI.Image> ().fillAmount += .1f;
		if (Fillbar.GetComponent<UnityEngine.UI.Image> ().fillAmount == 1) 
		{
			CancelInvoke ("FillStart");
			Invoke ("ReturnPlayer",.1f);
		}

	}
	/// <summary>
	/// Level 2 follow-up: returns the camera and physics to the truck, hides the slope, shows the
	/// truck animation, opens the door and restores the driving buttons, while Steer and
	/// ChangeCamera stay hidden.
	/// </summary>
	public void PlayerActive()
	{
		Cam.target = Lev.currentPlayer.transform;
		Lev.currentPlayer.GetComponent<Rigidbody> ().isKinematic = false;
		Slop.SetActive (false);
		TruckAnim.SetActive (true);
		Door.SetBool ("Open", true);
		Race.SetActive (true);
		Brake.SetActive (true);
		left.SetActive (true);
		Right.SetActive (true);
		Pause.SetActive (true);

	}
	/// <summary>
	/// Shows LevelUp and applies the same Locks rule as the inline branches in Update.
	/// </summary>
	public void LevelComplete()
	{
		LevelUp.SetActive (true);
        if (PlayerPrefs.GetInt("Locks") <= PlayerPrefs.GetInt("currentlevel"))
        {
            PlayerPrefs.SetInt("Locks", PlayerPrefs.GetInt("Locks") + 1);
        }	}
	/// <summary>
	/// Follow-up for levels 3 and 5: gives control back like PlayerActive does and also enables the
	/// truck's ExplosionScript.
	/// </summary>
	public void LifterActive()
	{
		Cam.target = Lev.currentPlayer.transform;
		Lev.currentPlayer.GetComponent<Rigidbody> ().isKinematic = false;
		Race.SetActive (true);
		Brake.SetActive (true);
		left.SetActive (true);
		Right.SetActive (true);
		Pause.SetActive (true);
		Lev.currentPlayer.GetComponent<ExplosionScript> ().enabled = true;
	}
	public void FireOff()
	{
		Fire.SetActive (false);
		Invoke ("LevelComplete",3);
	}
}
