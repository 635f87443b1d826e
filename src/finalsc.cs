/*
 * Shows the total from "Player ScoreAll" as a counter that climbs 2000 per frame, then returns to
 * "0_mainmenu" once TimerToLoadNextLvl seconds have passed after it reaches the total.
 */
using UnityEngine;

public class finalsc : MonoBehaviour {

	int ScoreAll;
	public UIToolkit fontToolkit;
	private int scUI;
	UIText text;
	UITextInstance TxtScore;
	
	int scaleUImod;
	
	public float TimerToLoadNextLvl = 60;
	// Use this for initialization
	private void Awake()
	{
		ScoreAll = PlayerPrefs.GetInt("Player ScoreAll");
	}
	void Start () {
		if(Screen.width < 800)
		{
			scaleUImod = 1;
		}
		else
		{
			scaleUImod = 2;	
		}
		text = new UIText(fontToolkit, "crystal", "crystal.png");
		if(scaleUImod == 1)
		{
			// x is measured from the right edge of a 480- or 1280-wide reference; on a 720-wide
			// screen, x = 50 - (480 - 720) = 290.
			TxtScore = text.addTextInstance("0", 50-(480 - Screen.width), 80);	
		}
		if(scaleUImod == 2)
		{
			TxtScore = text.addTextInstance("0", 500-(1280 - Screen.width), 160);	
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(scUI < ScoreAll)
		{
			scUI += 2000;	
		}
		// Steps of 2000 can overshoot, so the total is clamped exactly.
		if(scUI >= ScoreAll)
		{
			scUI = ScoreAll;
			Invoke("Load", TimerToLoadNextLvl);
		}
		TxtScore.text = "All Score:    " + scUI;
	}
	
	private void Load()
	{
		Application.LoadLevel("0_mainmenu");
	}
}
