using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level clock: while play runs it counts timeLeft down by the game time (up in count-up mode) and
/// shows the whole seconds; at zero the level times up.
/// </summary>
public class timer : MonoBehaviour {
	public static float timeLeft;
	public static int currentLevel;
	public Text timeText;
	GamePlay gamePlay;

	void Start () {
		gamePlay = (GamePlay)FindObjectOfType(typeof(GamePlay));
	}

	void Update () {
		if (GamePlay.GameStart)
		{
			if (gamePlay.timeType == GamePlay.TimeType.timeIncrease)
			{
				timeLeft += Time.deltaTime;
			}
			else
			{
				timeLeft -= Time.deltaTime;
				if (timeLeft <= 0)
				{
					timeLeft = 0;
					gamePlay.getMoreTimePanel();
				}
			}
		}
		timeText.text = (int)timeLeft + "";
	}
}
