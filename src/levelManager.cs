/*
 * Sets up the level scene from the saved "currentlevel": it pauses time, activates that level's
 * object, picks the truck from Players, places it at Positions, and sets up the SmoothFollow
 * camera, control buttons, minimap and objective text. The other methods are UI handlers for
 * camera cycling, pause and resume, the fuel and next-destination prompts, and scene changes that
 * show an ad when one is ready. Level 9 adds a timed crane sequence through CrainAnim and
 * StartMission. MainDest reads and replaces currentPlayer.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;
using Heyzap;

public class levelManager : MonoBehaviour {
	
	/// <summary>
	/// Levels, Positions and Objectivetext are indexed by the saved "currentlevel", so each needs
	/// an entry for every level used; Players is indexed by truck, not by level.
	/// </summary>
	public GameObject[] Players,Levels,Positions;
    public GameObject currentPlayer;
	public GameObject OilTanker;
	public Animator Driver;
	public Transform Obj;
	public GameObject Keybtn;
	public Image Joy,JoyInner;
	public SmoothFollow Camera;
    public GameObject Race, Brake, Left, Right, WheelSteer, DriverBoy;
	public GameObject Timer;
	/// <summary>
	/// Current step in the ChangeCamera cycle, from 0 to 3.
	/// </summary>
	int Count;
	public GameObject  ChangeCam,SideCam,BackCam,FrontCam;
		public GameObject Hook;
	public GameObject NextPump;
	public GameObject SupplyPetrol;
	public GameObject NextOne;
	public GameObject Boxes;
	public GameObject NewBOxes;
	public GameObject CrainBOxes;
	public GameObject DownBOxes,NewPos;
	public GameObject Pause_Screen,Setting;
	public bl_MiniMap Map;
	public GameObject HandKey,HookKey,Settbtn;
	public GameObject boxpack1,boxpack2;
	public bool first;

	public GameObject Objective;
	public GameObject[] Objectivetext;
	bool once,change;
	// Use this for initialization
	void Start () {
        HZIncentivizedAd.Fetch();     
		// The scene starts paused; Objective_Ok or Supply sets timeScale back to 1.
		Time.timeScale = 0;
       Levels[PlayerPrefs.GetInt("currentlevel")].SetActive(true);

        // Level 0 is played on foot with the joystick, with the steering buttons hidden.
        if (PlayerPrefs.GetInt("currentlevel") == 0)
        {
            DriverBoy.SetActive(true);
            Joy.GetComponent<Image>().enabled = true;
            currentPlayer = Players[0];
            currentPlayer.SetActive(true);
            Camera.target = currentPlayer.transform;
            Camera.height = 2.9f;
            Camera.distance = 5.9f;
            Left.SetActive(false);
            Right.SetActive(false);
            WheelSteer.SetActive(false);
            OilTanker.SetActive(false);
            Settbtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("currentlevel") == 1)
        {
            currentPlayer = Players[2];
            currentPlayer.SetActive(true);
            Camera.target = currentPlayer.transform;
			OilTanker.SetActive(true);
            Camera.height = 5.5f;
            Camera.distance = 16.2f;
            DriverBoy.SetActive(false);

        }
        if (PlayerPrefs.GetInt("currentlevel") == 2)
        {
            currentPlayer = Players[3];
            currentPlayer.SetActive(true);
            Camera.target = currentPlayer.transform;
            Camera.height = 5.5f;
            Camera.distance = 13.2f;
            DriverBoy.SetActive(false);
			ChangeCam.SetActive (false);
        }
        if (PlayerPrefs.GetInt("currentlevel") == 3)
        {
            currentPlayer = Players[4];
            currentPlayer.SetActive(true);
            Camera.target = currentPlayer.transform;
            Camera.height = 6.5f;
            Camera.distance = 13;
          
            DriverBoy.SetActive(false);
			ChangeCam.SetActive (false);
    }
        if (PlayerPrefs.GetInt("currentlevel") == 4)
        {
            currentPlayer = Players[2];
            currentPlayer.SetActive(true);
            Camera.target = currentPlayer.transform;
            Camera.height = 5.5f;
            Camera.distance = 16.2f;
            DriverBoy.SetActive(false);
			OilTanker.SetActive(true);
			Timer.SetActive(true);
        }
        if (PlayerPrefs.GetInt("currentlevel") == 5)
        {
            currentPlayer = Players[2];
            currentPlayer.SetActive(true);
            Camera.target = currentPlayer.transform;
			Camera.height = 4.3f;
			Camera.distance = 8.7f;
			OilTanker.SetActive(false);
			Hook.SetActive(true);
            DriverBoy.SetActive(false);
			
        }
        // Levels 6 and 7 use the same truck and camera setup.
        if (PlayerPrefs.GetInt("currentlevel") == 6||PlayerPrefs.GetInt("currentlevel") == 7)
        {
            currentPlayer = Players[5];
            currentPlayer.SetActive(true);
            Camera.target = currentPlayer.transform;
            Camera.height = 6;
            Camera.distance = 15;
			ChangeCam.SetActive(false);
 
            DriverBoy.SetActive(false);
        }
        if (PlayerPrefs.GetInt("currentlevel") == 8)
        {
            currentPlayer = Players[6];
            currentPlayer.SetActive(true);
            Camera.target = currentPlayer.transform;
            Camera.height = 6;
            Camera.distance = 10;
            DriverBoy.SetActive(false);
			ChangeCam.SetActive (false);
        }
        if (PlayerPrefs.GetInt("currentlevel") == 9)
        {
            currentPlayer = Players[6];
            currentPlayer.SetActive(true);
            Camera.target = NewPos.transform;
            Camera.height = 6;
            Camera.distance = 10;
            Boxes.SetActive(false);
			// Invoke delays follow scaled time, so while timeScale is 0 the crane step waits until
			// play resumes.
			Invoke ("CrainAnim", 3);
            DriverBoy.SetActive(false);
			ChangeCam.SetActive (false);
        }


		// Levels 1 to 9 take position and rotation from Positions; level 0 keeps the player where
		// the scene placed it.
		if (PlayerPrefs.GetInt ("currentlevel") > 0 && PlayerPrefs.GetInt ("currentlevel") < 10)
		{
			currentPlayer.transform.position = Positions[PlayerPrefs.GetInt ("currentlevel")].transform.position;
			currentPlayer.transform.rotation = Positions[PlayerPrefs.GetInt ("currentlevel")].transform.rotation;
		}
        if (PlayerPrefs.GetInt("currentlevel") == 0)
        {
            ChangeCam.SetActive(false);
        }
        if (PlayerPrefs.GetInt("currentlevel") != 0)
        {
            Race.SetActive(true);
            Brake.SetActive(true);
            Left.SetActive(true);
            Right.SetActive(true);
            Joy.GetComponent<Image>().enabled = false;
            JoyInner.GetComponent<Image>().enabled = false;
        }
		// Points the minimap at the chosen truck; MainDest.ReturnPlayer retargets it when the
		// truck changes.
		Map.m_Target = currentPlayer;
		Objectivetext [PlayerPrefs.GetInt ("currentlevel")].SetActive (true);
    }
	
	// Update is called once per frame
	void Update () {



	}
	public void PickKey()
	{
		DriverBoy.transform.position = Obj.transform.position;
		DriverBoy.transform.rotation = Obj.transform.rotation;
		Driver.SetBool("pick",true);
		Keybtn.SetActive(false);
		Invoke("PickOff",1.3f);
	}
	public void PickOff()
	{
		Joy.GetComponent<Image>().enabled = true;
		JoyInner.GetComponent<Image>().enabled = true;
		Driver.SetBool("pick",false);
		HookKey.SetActive (false);
		HandKey.SetActive (true);

	}

	/// <summary>
	/// Cycles the camera target: 0 goes to FrontCam, 1 to BackCam, 2 to SideCam, and 3 back to the
	/// truck with Count reset to 0, so four presses return to the start.
	/// </summary>
	public void ChangeCamera()
	{
		change = true;
		if (Count == 3) 
		{
			change = false;
			Camera.target = currentPlayer.transform;
			Count = 0;
		}
		else if (Count == 2) 
		{
			Camera.target = SideCam.transform;
			Count++;
		}
		else if(Count == 1)
		{
			Camera.target = BackCam.transform;
			Count++;
		}
		else if(Count == 0&&change)
		{
			Camera.target = FrontCam.transform;
			Count++;
		}
		Debug.Log (Count);

	}
	public void Supply()
	{
		SupplyPetrol.SetActive (false);
		ChangeCam.SetActive (true);
		Time.timeScale = 1;


	}
	/// <summary>
	/// In level 8 the first call hides boxpack1; later calls, and calls in any other level, hide
	/// boxpack2.
	/// </summary>
	public void NextDestination()
	{
		currentPlayer.GetComponent<Rigidbody> ().isKinematic = false;
		NextPump.SetActive (false);
		NextOne.SetActive (false);
		if (PlayerPrefs.GetInt ("currentlevel") == 8 && first==false) {
			first = true;
			boxpack1.SetActive (false);
		} else {
			boxpack2.SetActive (false);
		}
	}
	/// <summary>
	/// Level 9 intro, run 3 s after play resumes: swaps the crane boxes for the lowered ones, then
	/// StartMission runs 3 s later to show the loaded boxes and point the camera at the truck.
	/// </summary>
	public void CrainAnim()
	{
		CrainBOxes.SetActive (false);
		DownBOxes.SetActive (true);
		Invoke ("StartMission", 3);
	}
	public void StartMission()
	{
		currentPlayer = Players[6];
		currentPlayer.SetActive(true);
		Camera.target = currentPlayer.transform;
		Camera.height = 6;
		Camera.distance = 10;
		NewBOxes.SetActive (true);
		DownBOxes.SetActive (false);

	}
	public void Menu(int SceneIndex)
	{
        // Keeps 3 once the player has rated, so 5 becomes 3; any other value becomes 2, which
        // makes the main menu show the rate-us panel.
        if (PlayerPrefs.GetInt("notsave") == 5 || PlayerPrefs.GetInt("notsave") == 3)
        {
            PlayerPrefs.SetInt("notsave", 3);
        }
        else
            PlayerPrefs.SetInt("notsave", 2);

        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }
        SceneManager.LoadScene("MainMenu");
        // timeScale carries across scene loads, so it is reset to 1 for the menu.
        Time.timeScale = 1;

	}
	public void Restart(int SceneIndex)
	{
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }
        SceneManager.LoadScene(SceneIndex);
        // The reloaded level's Start also sets timeScale to 0.
        Time.timeScale = 0;

	}
	public void Next()
	{
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }
        Time.timeScale = 1;
        // Advances the saved level, then loads the build index one below the current scene.
        PlayerPrefs.SetInt("currentlevel", PlayerPrefs.GetInt("currentlevel") + 1);

			SceneManager.LoadScene(Application.loadedLevel - 1);

	}
	public void Resume()
	{
		Pause_Screen.SetActive (false);
		Time.timeScale = 1;

	}
	public void Pause()
	{
		// Shows an interstitial if one is ready, then opens the pause screen and stops time.
		if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
		}
		Pause_Screen.SetActive (true);
		Time.timeScale = 0;
	}
	public void Sett()
	{
		Pause_Screen.SetActive (false);
		Setting.SetActive (true);
	}
	public void Objective_Ok()
	{
		Objective.SetActive (false);
		Time.timeScale = 1;
	}
}
