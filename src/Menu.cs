/*
 * Drives the main menu: Start builds four screen-scaled touch buttons, and each one plays a press
 * animation on the "tangent" object through menuTangentControll.PushButton before running its
 * coroutine. New game and options set a flag after a one-second wait, and while that flag is set
 * OnGUI draws a difficulty or options dialog and hides the four buttons. Music and sound states
 * come from PlayerPrefs into statMusic/statSound and are copied to saveStMusic/saveStSound, so
 * NewGame can write them back after it wipes all prefs. Resume, exit and a difficulty choice fade
 * to black over one second, then load "0_loading" or quit.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
	
	/// <summary>
	/// Animation driver found on the "tangent" object in Start, so the button handlers rely on
	/// Start having run.
	/// </summary>
	menuTangentControll push;
	private Transform target;
	
	/// <summary>
	/// Each flag keeps one OnGUI dialog on screen while true, and OnGUI clears it when a choice is
	/// made.
	/// </summary>
	private bool menuButton;
	private bool optionButton;
	private bool StartmenuButton;
	
    public GUIStyle normal;
    public GUIStyle hard;
	public GUIStyle music;
	public GUIStyle sound;
	public GUIStyle musicOff;
	public GUIStyle soundOff;
	public Texture menubg;
	public Texture optionsbg;
	public GUIStyle menuApply;
	public Texture shadow;
	
	/// <summary>
	/// Music and sound states as read from PlayerPrefs, where 0 means on and 1 means off; the save
	/// copies keep the values that NewGame writes back after PlayerPrefs.DeleteAll.
	/// </summary>
	int statMusic;
	int statSound;
	int saveStMusic;
	int saveStSound;
	
	public AudioClip buttUp;
	public AudioClip menuClip;
	
	public UIButton newButton;
    public UIButton resumeButton;
    public UIButton someButton;
    public UIButton exitButton;
	private void Awake()
	{
		// GetInt returns 0 for a missing key, so on a first run music and sound both start on.
		statMusic = PlayerPrefs.GetInt("Player MusicOff");
		statSound = PlayerPrefs.GetInt("Player SoundOff");
		if(statMusic == 0)
		{
			audio.Play();
			audio.clip = menuClip;
			audio.Play();
			audio.loop = true;
		}
	}
	
	// Use this for initialization
	void Start () {
		// Density converts the 320x50 banner to pixels so it is centered at the bottom; at density
		// 2 on a 1280-wide screen, x = 640 - 320 = 320.
		float density = MobclixAndroid.getScreenDensity();
		MobclixAndroid.createBanner(MobclixAndroidAd.MOBCLIX_320x50, Screen.width/2 - 160*density, Screen.height - 50*density);
		saveStMusic = statMusic;
		saveStSound = statSound;
		// The y offset keeps the inset fixed against an 800-pixel-high layout: at height 800 it is
		// 280, and at 1000 it is (1000 - 800) / 2 + 280 = 380.
		guiTexture.pixelInset = new Rect(-174, (Screen.height - 800) / 2 + 280, 359, 120);
        // Throws if no object named "tangent" exists, since the find is used without a check.
        target = GameObject.Find("tangent").transform;
        push = target.GetComponent("menuTangentControll") as menuTangentControll;
        // Fades in from opaque black; FadeOff switches the component off 1.5 seconds later.
        FadeCamera fade = (FadeCamera)transform.GetComponent("FadeCamera");
        fade.ReversFade(new Color(0, 0, 0, 1), 0.01f);
		
		
		// Button size scales from a 1280x800 reference where each button is 400x70, so on a
		// 640x400 screen it is 200x35.
		var width = (float)Screen.width*400/1280;
		var height = (float)Screen.height*70/800;
		newButton = UIButton.create("bg.png","bg.png",100,50);
        newButton.setSize(width,height);
        // Positions are screen fractions, and the four buttons step down by 0.13 from 0.27.
        newButton.positionFromTopRight(0.27f,0.11f);
        newButton.highlightedTouchOffsets = new UIEdgeOffsets(20);
        newButton.onTouchUpInside += (sender) => {
			MobclixAndroid.hideBanner(true);
            StartCoroutine(NewGame());
		};
		
		resumeButton = UIButton.create("bg.png","bg.png",100,50);
        resumeButton.setSize(width,height);
        resumeButton.positionFromTopRight(0.40f,0.11f);
        resumeButton.highlightedTouchOffsets = new UIEdgeOffsets(20);
        resumeButton.onTouchUpInside += (sender) => {
            StartCoroutine(ResumeGame());	
        };
		
		someButton = UIButton.create("bg.png","bg.png",100,50);
        someButton.setSize(width,height);
        someButton.positionFromTopRight(0.53f,0.11f);
        someButton.highlightedTouchOffsets = new UIEdgeOffsets(20);
        someButton.onTouchUpInside += (sender) => {
            StartCoroutine(Option());
		};
		
		exitButton = UIButton.create("bg.png","bg.png",100,50);
        exitButton.setSize(width,height);
        exitButton.positionFromTopRight(0.66f,0.11f);
        exitButton.highlightedTouchOffsets = new UIEdgeOffsets(20);
        // The banner is destroyed at once, while the quit itself waits about two seconds in
        // ExitGame.
        exitButton.onTouchUpInside += (sender) => {
			MobclixAndroid.destroyBanner();
            StartCoroutine(ExitGame());	
        };
        
        // Invoke looks the method up by name, so FadeOff must keep this exact name.
        Invoke("FadeOff", 1.5f);
	}
	
	private void FadeOff()
    {
        GetComponent<FadeCamera>().enabled = false;
    }
 	/// <summary>
 	/// DeleteAll wipes every stored key, then the default stars, level 3 and speed are written and
 	/// the saved music and sound states restored. After the one-second button animation only the
 	/// difficulty dialog opens; loading starts once a difficulty is picked in OnGUI.
 	/// </summary>
 	private IEnumerator NewGame()
    {		
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Player Star", 3);
        PlayerPrefs.SetInt("Player Level", 3);
        PlayerPrefs.SetFloat("Player Speed", 0.3f);
		PlayerPrefs.SetInt("Player MusicOff", saveStMusic);
		PlayerPrefs.SetInt("Player SoundOff", saveStSound);
		
        push.PushButton(1);
        yield return new WaitForSeconds(1);
        StartmenuButton = true;
    }
	private IEnumerator ContinueNewGame()
	{
        // FadeOff turned the fade component off after the intro, so it is turned back on before
        // StartFade.
        GetComponent<FadeCamera>().enabled = true;
        FadeCamera fade = (FadeCamera)transform.GetComponent("FadeCamera");
        fade.StartFade(new Color(0, 0, 0, 1), 1);
        yield return new WaitForSeconds(1);
        Application.LoadLevel("0_loading");
	}
	/// <summary>
	/// Unlike NewGame, keeps stored progress and goes straight to the loading scene: one second for
	/// the press animation, then one for the fade.
	/// </summary>
	private IEnumerator ResumeGame()
	{
        push.PushButton(2);
        yield return new WaitForSeconds(1);
        GetComponent<FadeCamera>().enabled = true;
        FadeCamera fade = (FadeCamera)transform.GetComponent("FadeCamera");
        fade.StartFade(new Color(0, 0, 0, 1), 1);
        yield return new WaitForSeconds(1);
        Application.LoadLevel("0_loading");
	}
	private IEnumerator Option()
	{
        push.PushButton(3);
        yield return new WaitForSeconds(1);
        optionButton = true;
	}
	/// <summary>
	/// Hides the exit button at once, then waits for the press animation and a one-second fade
	/// before Application.Quit.
	/// </summary>
	private IEnumerator ExitGame()
	{
        push.PushButton(4);
        exitButton.hidden = true;
		yield return new WaitForSeconds(1);
        GetComponent<FadeCamera>().enabled = true;
        FadeCamera fade = (FadeCamera)transform.GetComponent("FadeCamera");
        fade.StartFade(new Color(0, 0, 0, 1), 1);
        yield return new WaitForSeconds(1);
        Application.Quit();
	}
	
	/// <summary>
	/// Runs on every GUI event, so a dialog is redrawn for as long as its flag stays true; dialog
	/// rects are fixed pixel sizes centered on screen, e.g. the 448x224 background spans posX - 224
	/// to posX + 224.
	/// </summary>
	private void OnGUI()
	{
		float posX = Screen.width/2;
  		float posY = Screen.height/2;	
		// Same dialog as StartmenuButton, but a choice only stores the mode and closes the dialog
		// without loading anything.
		if(menuButton)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), shadow);
			GUI.DrawTexture(new Rect(posX - 224, posY - 112, 448, 224), menubg);
			GUI.skin.button = normal;
            if(GUI.Button(new Rect(posX - 165, posY - 75, 148, 170), string.Empty))
            {
          		audio.PlayOneShot(buttUp);
                PlayerPrefs.SetInt("Player Hardmod", 0);
                menuButton = false;
            }
   			GUI.skin.button = hard;
            if(GUI.Button(new Rect(posX + 15, posY - 75, 148, 170), string.Empty))
            {
          		audio.PlayOneShot(buttUp);
                PlayerPrefs.SetInt("Player Hardmod", 1);
                menuButton = false;
            }
		}
		if(optionButton)
		{
			// The touch buttons sit outside this immediate-mode GUI, so they are hidden while the
			// dialog is up and only the apply button shows them again.
			newButton.hidden = true;
            resumeButton.hidden = true;
            someButton.hidden = true;
            exitButton.hidden = true;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), shadow);
			GUI.DrawTexture(new Rect(posX - 224, posY - 112, 448, 224), optionsbg);
			// statMusic is re-read after a click, so the second check in the same pass already
			// sees the new value and draws the other style.
			if(statMusic == 0)
			{
				GUI.skin.button = music;
				if(GUI.Button(new Rect(posX - 165, posY - 75, 148, 170), string.Empty))
				{
		          	audio.PlayOneShot(buttUp);
		            // Writing the pref and the save copy together keeps the choice through
		            // NewGame; Pause leaves the clip in place.
		            PlayerPrefs.SetInt("Player MusicOff", 1);
					saveStMusic = 1;
					audio.Pause();
		            statMusic = PlayerPrefs.GetInt("Player MusicOff");
		            statSound = PlayerPrefs.GetInt("Player SoundOff");
				}
			}
			if(statMusic == 1)
			{
				GUI.skin.button = musicOff;
				if(GUI.Button(new Rect(posX - 165, posY - 75, 148, 170), string.Empty))
				{
		          	audio.PlayOneShot(buttUp);
		            PlayerPrefs.SetInt("Player MusicOff", 0);
					saveStMusic = 0;
					// Awake set the clip only when music was on, so it is set here too.
					audio.clip = menuClip;
					audio.loop = true;
					audio.Play();
		            statMusic = PlayerPrefs.GetInt("Player MusicOff");
		            statSound = PlayerPrefs.GetInt("Player SoundOff");
				}
			}
			if(statSound == 0)
			{
				GUI.skin.button = sound;
				if(GUI.Button(new Rect(posX + 15, posY - 75, 148, 170), string.Empty))
				{
		          	audio.PlayOneShot(buttUp);
		            // Only the stored sound flag changes here; the click in this dialog plays
		            // either way.
		            PlayerPrefs.SetInt("Player SoundOff", 1);
					saveStSound = 1;
		            statMusic = PlayerPrefs.GetInt("Player MusicOff");
		            statSound = PlayerPrefs.GetInt("Player SoundOff");
				}
			}
			if(statSound == 1)
			{
				GUI.skin.button = soundOff;
				if(GUI.Button(new Rect(posX + 15, posY - 75, 148, 170), string.Empty))
				{
		          	audio.PlayOneShot(buttUp);
		            PlayerPrefs.SetInt("Player SoundOff", 0);
					saveStSound = 0;
		            statMusic = PlayerPrefs.GetInt("Player MusicOff");
		            statSound = PlayerPrefs.GetInt("Player SoundOff");
				}
			}
			// Apply just closes the dialog and brings back the touch buttons, since each choice
			// was saved as soon as it was toggled.
			GUI.skin.button = menuApply;
            if(GUI.Button(new Rect(posX - 83, posY + 112, 166, 40), string.Empty))
            {
          		audio.PlayOneShot(buttUp);
                optionButton = false;
                newButton.hidden = false;
                resumeButton.hidden = false;
                someButton.hidden = false;
                exitButton.hidden = false;
	            statMusic = PlayerPrefs.GetInt("Player MusicOff");
	            statSound = PlayerPrefs.GetInt("Player SoundOff");
            }
		}
		// Difficulty dialog opened by NewGame: each choice stores "Player Hardmod" (0 with the
		// normal style, 1 with the hard style), clears the flag so the dialog stops drawing, and
		// starts ContinueNewGame.
		if(StartmenuButton)
		{
			newButton.hidden = true;
            resumeButton.hidden = true;
            someButton.hidden = true;
            exitButton.hidden = true;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), shadow);
			GUI.DrawTexture(new Rect(posX - 224, posY - 112, 448, 224), menubg);
			GUI.skin.button = normal;
            if(GUI.Button(new Rect(posX - 165, posY - 75, 148, 170), string.Empty))
            {
				MobclixAndroid.hideBanner(false);
          		audio.PlayOneShot(buttUp);
                PlayerPrefs.SetInt("Player Hardmod", 0);
                StartmenuButton = false;
				StartCoroutine(ContinueNewGame());
            }
   			GUI.skin.button = hard;
            if(GUI.Button(new Rect(posX + 15, posY - 75, 148, 170), string.Empty))
            {
				MobclixAndroid.hideBanner(false);
          		audio.PlayOneShot(buttUp);
                PlayerPrefs.SetInt("Player Hardmod", 1);
                StartmenuButton = false;
				StartCoroutine(ContinueNewGame());
            }
		}	
	}
}
