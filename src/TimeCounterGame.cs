using UnityEngine;
using UnityEngine.UI;

public class TimeCounterGame : MonoBehaviour
{
	public Text timeText;
	private string minutesString, secondsString;
	public GameOverScript gameOverScript;

	// Use this for initialization
	void Start ()
	{
		SetLevelTime (GameConstants.LevelNo);

		// The first character of the string is the colon, so "1:45" splits into "1" and "45".
		string[] timeParts = timeText.text.Split (":" [0]);

		minutesString = timeParts [0];
		secondsString = timeParts [1];

		if (!timeText.text.Contains ("0:00")) {
			InvokeRepeating ("Counter", 1, 1);
		}
	}

	private void Counter ()
	{
		// The displayed text is the countdown state; once it reads 0:00, the next tick ends the
		// count.
		if (!timeText.text.Contains ("0:00")) {
			MinutesSeconds (minutesString, secondsString);
		} else if (timeText.text.Contains ("0:00")) {
			CancelInvoke ("Counter");
			GameConstants.isGameOver = true;
			gameOverScript.MissionFailed (1);
		}
	}

	private void MinutesSeconds (string minutes, string seconds)
	{
		// A seconds value of 00 rolls over, so 2:00 becomes 1:59.
		if (seconds.Contains ("00")) {
			seconds = "59";
			minutes = (int.Parse (minutes) - 1).ToString ();

			minutesString = minutes;
			secondsString = seconds;
		} else {
			secondsString = (int.Parse (seconds) - 1).ToString ();
		}


		// Pads single digits, so 1:10 becomes 1:09 rather than 1:9.
		if (secondsString.Length == 1) {
			secondsString = "0" + secondsString;
		}
		timeText.text = minutesString + ":" + secondsString;
	}

	private void SetLevelTime (int levelID)
	{
		// Any level outside 1 to 10 keeps whatever text timeText already held.
		switch (GameConstants.LevelNo) {
		case 1:
			timeText.text = "1:45";
			break;
		case 2:
			timeText.text = "2:45";
			break;
		case 3:
			timeText.text = "2:30";
			break;
		case 4:
			timeText.text = "3:00";
			break;
		case 5:
			timeText.text = "3:00";
			break;
		case 6:
			timeText.text = "3:00";
			break;
		case 7:
			timeText.text = "3:30";
			break;
		case 8:
			timeText.text = "5:00";
			break;
		case 9:
			timeText.text = "5:00";
			break;
		case 10:
			timeText.text = "2:00";
			break;


		}
	}
}
