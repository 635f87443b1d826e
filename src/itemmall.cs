/*
 * Builds a shop screen on startup with a background sprite, a row of three item buttons and a row
 * holding leave and resume buttons. Each element is placed by pixel offsets from the screen
 * center, so the layout stays centered at any resolution.
 */
using UnityEngine;

public class itemmall : MonoBehaviour {
	
    // Use this for initialization
    void Start () {
		var background = UI.firstToolkit.addSprite("mall_bg.png", 0, 0, 2);
		background.pixelsFromTopLeft(Screen.height/2-239, Screen.width/2-369);
		
		var armorBtn = UIButton.create("mall_armor.png", "mall_armor_up.png", 0, 0);
		// An offset of 5 on every side enlarges the touch area while the button is highlighted.
		armorBtn.highlightedTouchOffsets = new UIEdgeOffsets(5);
		var torpedoBtn = UIButton.create("mall_torpedo.png", "mall_torpedo_up.png", 0, 0);
		torpedoBtn.highlightedTouchOffsets = new UIEdgeOffsets(5);
		var speedBtn = UIButton.create("mall_speed.png", "mall_speed_up.png", 0, 0);
		speedBtn.highlightedTouchOffsets = new UIEdgeOffsets(5);
		var exitBtn = UIButton.create("pause_leave.png", "pause_leave.png", 0, 0);
		exitBtn.highlightedTouchOffsets = new UIEdgeOffsets(5);
		var resumeBtn = UIButton.create("pause_resume.png", "pause_resume.png", 0, 0);
		resumeBtn.highlightedTouchOffsets = new UIEdgeOffsets(5);
		
		// The argument is the spacing between children: -20 makes the item buttons overlap
		// slightly, while the bottom row uses 25.
		var topBtnContaner = new UIHorizontalLayout(-20);
		topBtnContaner.addChild(armorBtn, torpedoBtn, speedBtn);
		topBtnContaner.pixelsFromTopLeft(Screen.height/2-104, Screen.width/2-281);
		
		var bottomBtnContaner = new UIHorizontalLayout(25);
		bottomBtnContaner.addChild(exitBtn, resumeBtn);
		bottomBtnContaner.pixelsFromTopLeft(Screen.height/2+170, Screen.width/2-240);
    }
    
    // Update is called once per frame
    void Update () {
    }
}
