/*
 * Drives the main menu. Start hides the download panel if it was dismissed before, caches a
 * Chartboost interstitial and starts Heyzap. Each frame, Update mirrors the saved "notsave" value
 * into the rate-us panel and opens the exit dialog on Escape. The remaining methods are button
 * handlers that load the next scene, open external pages, quit, or write the flags read here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;
using Heyzap;

public class SceneChange : MonoBehaviour {
	public GameObject Exit;
	public GameObject DownloadPanel,SettingPanel;
	public GameObject rateuspanel;
	bool once;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("First")==1){
			DownloadPanel.SetActive(false);
		}
        Chartboost.cacheInterstitial(CBLocation.Default);
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);

	}
	
	// Update is called once per frame
	void Update () {

        // Value 2, written by levelManager.Menu, shows the panel; values 1, 3 and 5 hide it, and
        // any other value leaves the panel as it is.
        if (PlayerPrefs.GetInt("notsave") == 2)
        {
            rateuspanel.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("notsave") == 1)
        {
            rateuspanel.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("notsave") == 5)
        {
            rateuspanel.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("notsave") == 3)
        {
            rateuspanel.SetActive(false);
        }
		if(Input.GetKeyDown(KeyCode.Escape)){
			Chartboost.showInterstitial(CBLocation.Default);
			Exit.SetActive(true);
		}
	}
	public void Play()
	{
		SceneManager.LoadScene (Application.loadedLevel + 1);
	}
	public void MoreGames()
	{
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void Feedback()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.Multi_Cargo_transporter_truck_driver");
	}
    public void Feedback1()
    {
        // Ends with "notsave" at 5, which levelManager.Menu turns into 3, so the panel stays
        // hidden after rating.
        PlayerPrefs.SetInt("save", 1);
        if (PlayerPrefs.GetInt("save") == 1)
        {
            PlayerPrefs.SetInt("notsave", 5);
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.Multi_Cargo_transporter_truck_driver");
    }
    public void cross()
    {
        // Hides the panel only until the next return from a level, because levelManager.Menu
        // changes 1 back to 2.
        PlayerPrefs.SetInt("notsave", 1);
        rateuspanel.SetActive(false);
    }
	public void Yes()
	{
		Application.Quit ();
	}
	public void No()
	{
		Exit.SetActive (false);
	}
	public void Enjoybtn(){
		DownloadPanel.SetActive(false);
		PlayerPrefs.SetInt("First",1);
	}
	public void SettMenu(){
		SettingPanel.SetActive(true);
	}
	public void AddInfo_btn(){
		DownloadPanel.SetActive(true);
		SettingPanel.SetActive(false);
	}
	public void Privacy_Screen(){
		Application.OpenURL("https://termsfeed.com/privacy-policy/YOUR_POLICY_ID");
		SettingPanel.SetActive (false);
	}
}
