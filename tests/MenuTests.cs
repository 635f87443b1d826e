/*
 * Checks the main menu, its options, the loading scene and the level music by loading scenes with
 * Play.Scene or Play.Level and tapping screen points with Host.Tap. Saved settings go through
 * PlayerPrefs, which the tests both preset and read back. Button presses are judged by the tangent
 * object's animation, the banner flags, the quit flag and the scene loaded after a delay.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Tap points of the four menu buttons, which share x 900 and differ only in y.
	/// </summary>
	const float ButtonX = 900, NewY = 250, ResumeY = 355, OptionsY = 460, ExitY = 560;

	static AudioSource MenuAudio { get { return Play.Find<AudioSource>("Menu"); } }
	static Animation Tangent { get { return Play.Find<Animation>("tangent"); } }

	[Fact]
	public void main_menu_plays_its_music_shows_four_buttons_and_fades_in()
	{
		Play.Scene(0);
		Assert.Equal("menuClip", MenuAudio.clip.name);
		Assert.True(MenuAudio.isPlaying && MenuAudio.loop);
		// The four buttons are drawn 104 apart, from y 216 to 528, at x 739.20.
		foreach (float top in new[] { 216f, 320f, 424f, 528f })
			Assert.True(Play.Shows("button bg.png (x:739.20, y:" + top.ToString("F2")), "button at " + top);
		Assert.True(MobclixAndroid.bannerCreated);
		Assert.True(Play.Shows("GUI.Label"));
		Host.Run(1.5f);
		Assert.False(Play.Find<FadeCamera>("Menu").enabled);

		// menusound survives loading scene 1 but is gone two frames after scene 3 loads.
		GameObject sound = GameObject.Find("menusound");
		Host.Load(1);
		Host.Frame(Play.Step);
		Assert.True(sound);
		Host.Load(3);
		Host.Frame(Play.Step);
		Host.Frame(Play.Step);
		Assert.False(sound);
	}

	[Fact]
	public void music_stays_off_when_switched_off()
	{
		Play.Scene(0, ("Player MusicOff", 1));
		Assert.False(MenuAudio.isPlaying);
	}

	[Theory]
	[InlineData(540, 0)]
	[InlineData(720, 1)]
	public void new_game_wipes_the_save_asks_the_difficulty_and_loads(float x, int hard)
	{
		Play.Scene(0);
		PlayerPrefs.SetInt("Player Score", 900);
		PlayerPrefs.SetInt("Player SoundOff", 1);
		// saveStSound is set to 1, so the saved SoundOff of 1 is expected to survive the wipe.
		// Score, stars, level and speed are reset to 0, 3, 3 and 0.3.
		Play.Set(Object.FindObjectOfType(typeof(Menu)), "saveStSound", 1);
		Host.Tap(ButtonX, NewY);
		Assert.True(MobclixAndroid.bannerHidden);
		Assert.True(Tangent.IsPlaying("push_new_game"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player Score"));
		Assert.Equal(3, PlayerPrefs.GetInt("Player Star"));
		Assert.Equal(3, PlayerPrefs.GetInt("Player Level"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("Player Speed"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player SoundOff"));
		Host.Run(1.1f);
		Assert.True(Play.Shows("GUI.Button hard"));
		// The difficulty taps at x 540 and 720 on y 400 save Hardmod 0 and 1, and the loading
		// scene follows 1.1 s later.
		Host.Tap(x, 400);
		Assert.Equal(hard, PlayerPrefs.GetInt("Player Hardmod"));
		Host.Run(1.1f);
		Assert.Equal("0_loading", Application.loadedLevelName);
	}

	[Fact]
	public void resume_keeps_the_saved_level_and_loads()
	{
		Play.Scene(0);
		PlayerPrefs.SetInt("Player Level", 6);
		Host.Tap(ButtonX, ResumeY);
		Assert.True(Tangent.IsPlaying("push_resume"));
		// The load is delayed: the menu is still loaded at 1.8 s and the loading scene by 2.1 s,
		// with the saved level 6 kept.
		Host.Run(1.8f);
		Assert.Equal("0_mainmenu", Application.loadedLevelName);
		Host.Run(0.3f);
		Assert.Equal("0_loading", Application.loadedLevelName);
		Assert.Equal(6, PlayerPrefs.GetInt("Player Level"));
	}

	[Fact]
	public void options_flip_music_and_sound_and_apply_closes_them()
	{
		Play.Scene(0);
		Host.Tap(ButtonX, OptionsY);
		Assert.True(Tangent.IsPlaying("push_3"));
		Host.Run(1.1f);
		Assert.False(Play.Shows("button bg.png"));
		// In the options, taps at (540,400) and (720,400) toggle music and sound, and (640,530)
		// applies, after which the menu buttons return.
		Host.Tap(540, 400);
		Assert.Equal(1, PlayerPrefs.GetInt("Player MusicOff"));
		Assert.False(MenuAudio.isPlaying);
		Assert.True(Play.Shows("GUI.Button musicOff"));
		Host.Tap(540, 400);
		Assert.Equal(0, PlayerPrefs.GetInt("Player MusicOff"));
		Assert.True(MenuAudio.isPlaying);
		Host.Tap(720, 400);
		Assert.Equal(1, PlayerPrefs.GetInt("Player SoundOff"));
		Host.Tap(640, 530);
		Host.Frame(Play.Step);
		Assert.False(Play.Shows("GUI.Button"));
		Assert.True(Play.Shows("button bg.png"));
	}

	[Fact]
	public void exit_hides_its_button_drops_the_banner_and_quits()
	{
		Play.Scene(0);
		Host.Tap(ButtonX, ExitY);
		Assert.True(Tangent.IsPlaying("push_exit"));
		Assert.False(MobclixAndroid.bannerCreated);
		Assert.False(Play.Shows("y:528.00"));
		// Quit is expected only after more than 1.8 s and by 2.1 s.
		Host.Run(1.8f);
		Assert.False(Host.quitCalled);
		Host.Run(0.3f);
		Assert.True(Host.quitCalled);
	}

	[Fact]
	public void loading_tap_loads_the_saved_level()
	{
		Play.Scene(1, ("Player Level", 5));
		// Scene 1 shows the logo, and a tap loads the saved level, here 5.
		Assert.True(Play.Shows("GUI.DrawTexture logo"));
		Host.Tap(100, 100);
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void level_music_loops_unless_switched_off()
	{
		Play.Level(3);
		AudioSource music = Play.Find<AudioSource>("levelsound");
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("levelClip", music.clip.name);
		// Reloading scene 3 with MusicOff saved leaves levelsound silent.
		Play.Scene(3, ("Player MusicOff", 1));
		Assert.False(Play.Find<AudioSource>("levelsound").isPlaying);
	}

	[Fact]
	public void tangent_plays_the_press_of_each_button()
	{
		Play.Scene(0);
		menuTangentControll tangent = Play.Find<menuTangentControll>("tangent");
		string[] clips = { "push_new_game", "push_resume", "push_3", "push_exit" };
		for (int i = 0; i < 4; i++)
		{
			// PushButton numbers run from 1: 1 to 4 play the new game, resume, options and exit
			// presses.
			tangent.PushButton(i + 1);
			Assert.True(Tangent.IsPlaying(clips[i]));
		}
	}
}
