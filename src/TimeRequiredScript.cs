/*
 * Counts time down each frame, shows it as minutes and seconds, and raises the static
 * islevelfailed flag with a failure message when it runs out; Start also shows the timer canvas
 * from 1 s to 7 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeRequiredScript : MonoBehaviour {

	public static bool islevelfailed;

	[SerializeField] public GameObject joystick;
	[SerializeField] public GameObject timeCanvas;
	[SerializeField] public GameObject rester;
	[SerializeField] public Text timerLabel;
	[SerializeField] public GameObject levelfailedtext;
	[SerializeField] public float time;
	[SerializeField] public GameObject camera;

	private int minutes;
	private int seconds;
	private int secondsLeft;

	// Use this for initialization
	void Start () {
		islevelfailed = false;
		Invoke ("Dia",1);
		Invoke ("DiaOff",7);
		if (PlayerPrefs.GetInt ("currentlevel") == 4) {
            // Level 4 gets 210 s, shown as 3:30.
            time = 210;
		}
	}
	
	// Update is called once per frame
	void Update () {
			if (islevelfailed == false) {
				time -= Time.deltaTime;

				minutes = secondsLeft / 60;
				seconds = secondsLeft % 60;
			}

			if (secondsLeft >= 0 && islevelfailed == false) {
				secondsLeft = (int)time;

				timerLabel.text = string.Format ("{0:0}:{1:00}", minutes, seconds);
			}

			// The int cast truncates toward zero, so failure comes once time reaches -1 or below,
			// not at 0.
			if (secondsLeft < 0 && islevelfailed == false) {
				islevelfailed = true;
				levelfailedtext.SetActive (true);


			}
	}
	void Dia()
	{
		timeCanvas.SetActive (true);
	}
	void DiaOff()
	{
		timeCanvas.SetActive (false);
	}

}
