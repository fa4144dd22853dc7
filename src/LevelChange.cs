/*
 * Drives level selection. On start it hides lock overlays up to the saved "Locks" value, and each
 * navigation call may show a Heyzap interstitial before loading a neighbouring scene by build
 * order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;
public class LevelChange : MonoBehaviour {

	public GameObject[] Locks;
	// Use this for initialization
	void Start () {

		// The loop bound is inclusive, so a stored 2 hides Locks[0] through Locks[2]; with no
		// saved key GetInt returns 0 and only Locks[0] is hidden.
		for (int i = 0; i <= PlayerPrefs.GetInt ("Locks"); i++) {

			Locks [i].SetActive (false);
		
		}


		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void LevelChanging(int SceneIndex)
    {
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        // SceneIndex is only stored under "currentlevel"; the scene loaded is the next one in
        // build order whatever SceneIndex is.
        PlayerPrefs.SetInt("currentlevel", SceneIndex);
        SceneManager.LoadScene(Application.loadedLevel + 1);

    }
	
	public void Back()
    {
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        SceneManager.LoadScene (Application.loadedLevel - 1);
		
	}
}
