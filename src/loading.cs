/*
 * Hides the banner ad, shows the load screen and loads build index 4 asynchronously, copying the
 * load progress into the slider each frame until loading finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Heyzap;

public class loading : MonoBehaviour {
	public GameObject LoadScreen;
	public Slider FillBar;
	AsyncOperation async;
	// Use this for initialization
	void Start () {
		HZBannerAd.Hide ();
		StartCoroutine(loadingScreen());
	}
	
	// Update is called once per frame
	void Update () {

		

	
	}
	IEnumerator loadingScreen()
	{
		LoadScreen.SetActive (true);
		async = SceneManager.LoadSceneAsync(4);
        
		async.allowSceneActivation = true;
        while (!async.isDone)
        {
            FillBar.value = async.progress;
            yield return null;
        }

        if (async.progress >= 0.9f)
        {
            FillBar.value = 1;
            async.allowSceneActivation = true;
        }
        yield return null;
	}
}
