/*
 * Loading screen: Start fades in and scales the background from a 1280x800 layout, and OnGUI draws
 * a full-screen button that runs _Start on the first touch. _Start loads the scene index stored as
 * "Player Level" asynchronously while fading out over three seconds.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {
	string goEvent;
   	AsyncOperation async;
	
	public GUIStyle loadingButton;
	public Texture logo;
	public Texture button;
	
	float modwidth;
	float modheight;
	
	bool bottun;
	
    void Start(){
		MobclixAndroid.getAd();
		MobclixAndroid.hideBanner(false);
		bottun = true;
		// Scale factors against 1280x800; at 640x400 both are 0.5, so the inset is 640x209 at
		// (-320, -75).
		modwidth = (float) Screen.width/1280;
		modheight = (float) Screen.height/800;
		guiTexture.pixelInset = new Rect(-640*modwidth, -150*modheight, 1280*modwidth, 418*modheight);
        FadeCamera fade = (FadeCamera)transform.GetComponent("FadeCamera");
        fade.ReversFade(new Color(0, 0, 0, 1), 4);
    }
	
	IEnumerator _Start() {
        FadeCamera fade = (FadeCamera)transform.GetComponent("FadeCamera");
		
		int levelint = PlayerPrefs.GetInt("Player Level");
        
        Debug.Log("Loading... ");
		async = Application.LoadLevelAsync(levelint);
		
		Debug.Log("Loading complete");
		fade.StartFade(new Color(0, 0, 0, 1), 3);
		yield return new WaitForSeconds(3);
		yield return async;
	}
	
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(Screen.width*0.5f-251*modwidth, Screen.height*0.7f, 503*modwidth, 53*modheight), button);
        GUI.DrawTexture(new Rect(Screen.width*0.5f-114*modwidth, Screen.height*0.05f, 228*modwidth, 55*modheight), logo);
		GUI.skin.button = loadingButton;
		// bottun is cleared once the coroutine starts, so later touches do not start a second
		// load.
		if(bottun && GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty))
		{
			StartCoroutine("_Start");
			bottun = false;
		}
	}
}
