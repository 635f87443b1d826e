using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Astrofish : MonoBehaviour
{
	//==========СОХРАНЕНИЕ ПАРАМЕТРОВ ИГРОКА== 
	public void SavePrefs(){ //Запись параметров игрока
		PlayerPrefs.SetInt("Player Score" , Score); //Варнинг для обсалютной записи очков.
		PlayerPrefs.SetInt("Player ScoreAll" , ScoreAll); //Варнинг для Одновременной записи очков.
		PlayerPrefs.SetInt("Player Torped" , Rocket);
		PlayerPrefs.SetInt("Player Star" , healthstar);
		PlayerPrefs.SetFloat("Player Speed"  , cooldownGun);
		PlayerPrefs.SetInt("Player BonusTor", RocketBonus);
		PlayerPrefs.SetInt("Player sellArmor" , sellArmor);
		PlayerPrefs.SetInt("Player sellTorped"  , sellTorped);
		PlayerPrefs.SetInt("Player sellSpeed" , sellSpeed);
		// The level is stored one above the current value, so the next Awake reads the following
		// level.
		PlayerPrefs.SetInt("Player Level" , levelint+1);
		Debug.Log("Ok, im save");
		}
	//==========================

	//=======СИСТЕМА ЖИЗНИ В ИГРЕ осталось из старого проекта
	private int maxHealth = 100; //колличество здоровья
	private float Air = 70f; //колличество воздуха
	private float curHealth = 100f; //колличество здоровья на данный момент
	public int Rocket = 0; //колличество торпед на данный момент.
	private int healthstar = 3;//обьявление переменной колличества модулей брони в игре.
	public int Score = 0; //колличество очков в данный момент.
	private int ScoreAll = 0; //колличество очков набранных в данный момент за игру.
	public int massGunAmmo = 0;//колличество дополнительных мощных патронов которые прибавятся при выстреле
	private float attackTimerGun = 0.0f; //кулдаун на атаку, для того чтобы предотвратить масовый выстрел это пулемет патроны и торпеды.
	private float attackTimerRocket = 0.0f;
	private int RocketBonus = 0; //колличество добавочных торпед во время прокачки.
	private float cooldownGun = 0.3f; //уменьшение кулдауна только для пулемета.
	//==========================

	public bool pc;
	public bool cheatAir;
	private float cooldownRocket = 0.3f;
	private UIProgressBar health;
	private UIProgressBar airbar;
	private UIContinuousButton bulletButton;
	private UIContinuousButton torpedaButton; 
	private UIJoystick Joystick;
	private UIHorizontalLayout itemBox;
	private UIHorizontalLayout itemFalseBox;
	private UIHorizontalLayout buttonBox;
	private UIButton AButton;
	private UIButton AfalseButton;
	private UIButton BButton;
	private UIButton BfalseButton;
	private UIButton mallBButton;
	private UIButton CButton;
	private UIButton CfalseButton;
	private UISprite liveArmorZero;
	private UISprite liveArmorOne;
	private UISprite liveArmorTwo;
	private UISprite liveArmorThree;
	private UISprite liveArmorFour;
	private UISprite liveArmorFive;
	private UISprite mallbg;
	private UISprite scorebg;
	private UIButton pauseButton;
	private UISprite actionbg;
	public AudioClip pickUp;
	private UISprite uiTarget;
	private UIText text;
	private UITextInstance TxtScore, TxtTorped;
	private UITextInstance TxtItemScore, TxtItemArmor, TxtItemTorped, TxtItemSpeed;
	public UIToolkit GUIToolkit;
	public UIToolkit fontToolkit;
	public AudioClip clickSound;
	private Transform myTransform;
	public Transform targetSpawn;
	private float speedJump;
	private int levelint;
	private int scaleUImod;
	private int gamemod;
	private int stSound;
	private int priceArmor = 350;
	private int priceTorped = 250;
	private int priceSpeed = 850;
	private int priceMod = 2;
	private int sellArmor = 1;
	private int sellTorped = 1;
	private int sellSpeed = 1;
	private float speedController = 1f;
	private int crPriceArmor = 350;
	private int crPriceTorped = 250;
	private int crPriceSpeed = 550;
	private bool dinStratPoint = true;
	private bool warningSoundBool = true;
	public AudioClip warningSound;
				
	void Awake() //Подгрузка настроек параметров игрока из PlayerPrefs
	{
		myTransform = transform;
		// Any key missing from PlayerPrefs reads back as 0 or 0f, so every loaded value below
		// starts at zero on a first run.
		gamemod = PlayerPrefs.GetInt("Player Hardmod");
		Rocket = PlayerPrefs.GetInt("Player Torped");
		healthstar = PlayerPrefs.GetInt("Player Star");
		Score = PlayerPrefs.GetInt("Player Score");
		ScoreAll = PlayerPrefs.GetInt("Player ScoreAll");
		cooldownGun = PlayerPrefs.GetFloat("Player Speed");
		RocketBonus = PlayerPrefs.GetInt("Player BonusTor");
		sellArmor = PlayerPrefs.GetInt("Player sellArmor");
		sellSpeed = PlayerPrefs.GetInt("Player sellSpeed");
		sellTorped = PlayerPrefs.GetInt("Player sellTorped");
		levelint = PlayerPrefs.GetInt("Player Level");
		stSound = PlayerPrefs.GetInt("Player SoundOff");
		Debug.Log("LoadSave");
		Invoke("FadeOff",1f);
		// Shop price is base * times bought * priceMod + offset. With sellArmor 1 that is
		// 350*1*2+350 = 1050; torpedoes give 250*1*2+250 = 750; speed gives 850*1*2+550 = 2250.
		crPriceArmor = priceArmor * sellArmor * priceMod + 350;
		crPriceTorped = priceTorped * sellTorped * priceMod + 250;
		crPriceSpeed = priceSpeed * sellSpeed * priceMod + 550;

	}
	
	private void FadeOff()
	{
		gameObject.GetComponent<FadeCamera>().enabled = false;
	}
	
	// Use this for initialization
	void Start ()
	{
		//Инициализация баннеров МОБИКЛИКС.
		MobclixAndroid.hideBanner(true);
		
		// maxHealth is kept at 1 or more so the starting health is never zero.
		if (maxHealth < 1)
		{
			maxHealth = 1; //если ХП в ноль или меньше, присвоить ХП всегда 1
		}
		curHealth = maxHealth; //делаем максимальное коичество хп
		attackTimerGun = 0; // обнуляем кулдаун.
		
		// Screens narrower than 800 pixels use the small layout. Everything else uses sizes
		// doubled by scaleUImod = 2.
		if(Screen.width < 800)// смена UI для разных размеров экрана
		{
			  scaleUImod = 1;
		}else
		{
			 scaleUImod = 2;	
		}
		
		FadeCamera ReverFade = (FadeCamera)myTransform.GetComponent("FadeCamera");//Вызов эффекта эфекта плавно плавного затухания уровня.
		// Fades in from opaque black. FadeOff, invoked from Awake after one second, turns the fade
		// component off.
		ReverFade.ReversFade(new Color(0f, 0f, 0f, 1f), 5); //устанавливаем время к 5 секундам
		
		
		// A stored SoundOff value of 1 mutes all audio; any other value plays at full volume.
		if(stSound == 1)
		{
			AudioListener.volume = 0f; //выкл
		}else
		{
			AudioListener.volume = 1f; //вкл
		}
		
		uiTarget = UI.firstToolkit.addSprite("ui_target.png", 0, 0, 1);
		uiTarget.positionFromTopRight(0.06f, 0.035f);
		text = new UIText (fontToolkit, "crystal", "crystal.png");
		
		if(scaleUImod == 1)// устанавливать позицию текста в соответствии с размером экрана
		{
			// Positions are set for a 480x320 base and shifted by the real screen size. At width
			// 480 the score sits at x 380; at width 640 it sits at 540.
			TxtScore = text.addTextInstance("0", 380-(480-Screen.width), 2);
			TxtTorped = text.addTextInstance("0", 390-(480-Screen.width), 300-(320-Screen.height));
			
			TxtItemScore = text.addTextInstance("0", Screen.width/2-15, Screen.height/2-65);
			TxtItemArmor = text.addTextInstance("0", Screen.width/2-97, Screen.height/2+40);
			TxtItemTorped = text.addTextInstance("0", Screen.width/2-25, Screen.height/2+40);
			TxtItemSpeed = text.addTextInstance("0", Screen.width/2+45, Screen.height/2+40);
		}
		if(scaleUImod == 2)
		{
			// The large layout uses a 1280x800 base the same way. At width 1280 the score sits at
			// x 1125.
			TxtScore = text.addTextInstance("0", 1125-(1280-Screen.width), 4);
			TxtTorped = text.addTextInstance("0", 1110-(1280-Screen.width), 760-(800-Screen.height));
			
			TxtItemScore = text.addTextInstance("0", Screen.width/2-50, Screen.height/2-130);
			TxtItemArmor = text.addTextInstance("0", Screen.width/2-175, Screen.height/2+75);
			TxtItemTorped = text.addTextInstance("0", Screen.width/2-35, Screen.height/2+75);
			TxtItemSpeed = text.addTextInstance("0", Screen.width/2+110, Screen.height/2+75);
		}		
		
		UISprite paramsBG = UI.firstToolkit.addSprite("param_bg.png", 0, 0, 2);
		paramsBG.positionFromTopLeft(0,0);
		liveArmorZero = UI.firstToolkit.addSprite("param_armor_0.png", 0, 0, 2);//вывод статуса брони.
		liveArmorZero.positionFromTopLeft(0,0);
		liveArmorZero.hidden = true;
		liveArmorOne = UI.firstToolkit.addSprite("param_armor_1.png", 0, 0, 2);
		liveArmorOne.positionFromTopLeft(0,0);
		liveArmorOne.hidden = true;
		liveArmorTwo = UI.firstToolkit.addSprite("param_armor_2.png", 0, 0, 2);
		liveArmorTwo.positionFromTopLeft(0,0);
		liveArmorTwo.hidden = true;
		liveArmorThree = UI.firstToolkit.addSprite("param_armor_3.png", 0, 0, 2);
		liveArmorThree.positionFromTopLeft(0,0);
		liveArmorThree.hidden = true;
		liveArmorFour = UI.firstToolkit.addSprite("param_armor_4.png", 0, 0, 2);
		liveArmorFour.positionFromTopLeft(0,0);
		liveArmorFour.hidden = true;
		liveArmorFive = UI.firstToolkit.addSprite("param_armor_5.png", 0, 0, 2);
		liveArmorFive.positionFromTopLeft(0,0);
		liveArmorFive.hidden = true;
		scorebg = UI.firstToolkit.addSprite("score_bg.png", 0, 0, 2);//панелька очков.
		scorebg.positionFromTopRight(0f,0f);
		actionbg = UI.firstToolkit.addSprite("action_bg.png", 0, 0, 2);//ПАНЕЛЬКА КНОПОК
		actionbg.pixelsFromBottomRight(0,0);
		
		health = UIProgressBar.create("param_hp_full.png", "bg.png");//полоска состояния
		health.positionFromTopLeft(0f, 0f);
		health.resizeTextureOnChange = true; 
		
		airbar = UIProgressBar.create("param_air_full.png", "bg.png"); //полоска воздуха
		airbar.positionFromTopLeft(0f, 0f);
		airbar.resizeTextureOnChange = true; 
		
		torpedaButton = UIContinuousButton.create("bg.png", "bg.png");//кнопка выстрела ТОРПЕД
		torpedaButton.setSize(150*scaleUImod,48*scaleUImod);
		torpedaButton.positionFromBottomRight(0,0);
		bulletButton = UIContinuousButton.create("bg.png", "bg.png");//кнопка выстрела ПУЛЕМЕТОМ
		bulletButton.setSize(56*scaleUImod,108*scaleUImod);
		bulletButton.positionFromBottomRight(0,0);
			
		Joystick = UIJoystick.create("joy.png", new Rect(0,0,Screen.width/3,Screen.height), Screen.width/10, -Screen.height/1.2f);
		Joystick.setJoystickHighlightedFilename("joy_on.png");
			
		#region Кнопка стрельбы НЕ ТОРПЕДАМИ
			// The button fires every frame it is held. The cooldown limits it to one shot per
			// cooldownGun seconds, and each shot uses one powered round while any are left.
			bulletButton.onTouchIsDown += delegate(UIButton sender)
			{ //кнопка нажата
				if(attackTimerGun == 0){
					BroadcastMessage("AttackGun"); //вызываем вызов из PlayerAttack для пулемета
					if(massGunAmmo > 0)//Если мы прокачали усиленные патроны
					{ //то
						BroadcastMessage("AttackMassGun");// выстрелить усиленными патронами
						massGunAmmo--; // отнимает усиленные патроны
					}	
					
					attackTimerGun = cooldownGun; //при срабатывании делает выстрел только 1 раз 
					
				}	
			};
		#endregion
	
		#region кнопка стрелбы ТОРПЕДАМИ
			torpedaButton.onTouchIsDown += delegate(UIButton sender) 
			{ //кнопка нажата
				// A torpedo needs both at least one in stock and a finished cooldown.
				if(Rocket > 0 && attackTimerRocket == 0)
				{ // если у нас торпед 1 или больше тогда
					BroadcastMessage("AttackRocket"); //выстрелить, и отнять по одной торпеде за раз
					Rocket += -1;
					TxtTorped.text = ""+Rocket;
					attackTimerRocket = cooldownRocket; //при срабатывании 1 раз кулдаун.
				}	
			};
		#endregion

			pauseButton = UIButton.create("score_up.png", "score_down.png", 0, 0);
			pauseButton.positionFromTopRight(0f,0f);//Кнопка постановки на паузу и входа в меню стоимости
			pauseButton.highlightedTouchOffsets = new UIEdgeOffsets(10);
			// mallbg and the item boxes are created later in Start. The handler only runs on a
			// touch, after Start has finished.
			pauseButton.onTouchUpInside += delegate(UIButton sender){
			MobclixAndroid.getAd();
			MobclixAndroid.hideBanner(false);
			TxtItemScore.text = ""+Score; //обновляем стоимости товаров на экране Кнопки паузы
			TxtItemArmor.text = ""+crPriceArmor;
			TxtItemArmor.setColorForAllLetters(Color.yellow);
			TxtItemTorped.text = ""+crPriceTorped;
			TxtItemSpeed.text = ""+crPriceSpeed;
			
			if(cooldownGun <= 0.101)
			{
				TxtItemSpeed.text = "MAX";
				TxtItemSpeed.setColorForAllLetters(Color.red);		
			}
			
			if(healthstar == 5)
			{
				TxtItemArmor.text = "MAX";
				TxtItemArmor.setColorForAllLetters(Color.red);	
			}

			// Clearing the jump target here means a jump pull that is still running would have no
			// target to follow.
			targetSpawn = null;
         	Time.timeScale = 0f; //отключаем игру
			AudioListener.pause = true; //отключаем звук
			//делаем видимыми кнопки
   			mallbg.hidden = false;
			itemBox.hidden = false;
			itemFalseBox.hidden = false;
			buttonBox.hidden = false;
			//делаем невидимыми кнопки			
			Joystick.hidden = true;
			scorebg.hidden = true;
			pauseButton.hidden = true;
			bulletButton.hidden = true;
			torpedaButton.hidden = true;
			actionbg.hidden = true;
			//выключаем текст
			TxtScore.text = "";
			TxtTorped.text = "";
			};
		  pauseButton.touchDownSound = clickSound;
			
			//Кнопки меню СТОИМОСТИ
		  mallbg = UI.firstToolkit.addSprite("mall_bg.png",0,0, 2);
		  // The shop panel is centred by halving the screen size and then dividing by scaleUImod
		  // again.
		  mallbg.pixelsFromTopLeft(Screen.height/(2*scaleUImod)-95,Screen.width/(2*scaleUImod)-147);
		  mallbg.hidden = true;
		  AButton = UIButton.create("mall_armor.png", "mall_armor_up.png",0,0);	
		  AButton.highlightedTouchOffsets = new UIEdgeOffsets(5);
		  AButton.onTouchUpInside += delegate(UIButton sender){
			LiveBonus();
			};
		  AButton.touchDownSound = clickSound;
		  BButton = UIButton.create("mall_torpedo.png", "mall_torpedo_up.png",0,0);	
		  BButton.highlightedTouchOffsets = new UIEdgeOffsets(5);
		  BButton.onTouchUpInside += delegate(UIButton sender){
			TorpedBonus();
			};
		  BButton.touchDownSound = clickSound;
		  CButton = UIButton.create("mall_speed.png", "mall_speed_up.png",0,0);
		  CButton.highlightedTouchOffsets = new UIEdgeOffsets(5);
		  CButton.onTouchUpInside += delegate(UIButton sender){
			SpeedBonus();
			};
		  CButton.touchDownSound = clickSound;
			
			//неактивные кнопки менюю.
		  AfalseButton = UIButton.create("mall_armor_false.png", "mall_armor_false.png",0,0);	
		  AfalseButton.highlightedTouchOffsets = new UIEdgeOffsets(5);
		  AfalseButton.disabled = true;
		  BfalseButton = UIButton.create("mall_torpedo_false.png", "mall_torpedo_false.png",0,0);	
		  BfalseButton.highlightedTouchOffsets = new UIEdgeOffsets(5);
		  BfalseButton.disabled = true;
		  CfalseButton = UIButton.create("mall_speed_false.png", "mall_speed_false.png",0,0);	
		  CfalseButton.highlightedTouchOffsets = new UIEdgeOffsets(5);
		  CfalseButton.disabled = true;
			
		  UIButton leaveButton = UIButton.create("pause_leave.png", "pause_leave.png", 0, 0);
		  leaveButton.highlightedTouchOffsets = new UIEdgeOffsets(10);
		  leaveButton.normalTouchOffsets = new UIEdgeOffsets(5);
		  // The time scale and audio are restored before leaving, because both settings carry over
		  // into the loaded scene.
		  leaveButton.onTouchUpInside += delegate(UIButton sender){
			Time.timeScale = 1f; //включает
			AudioListener.pause = false;
			Application.LoadLevel("0_mainmenu");
			};
		  leaveButton.touchDownSound = clickSound;
		  UIButton resumeButton = UIButton.create("pause_resume.png", "pause_resume.png",0,0);
		  resumeButton.highlightedTouchOffsets = new UIEdgeOffsets(10);
		  resumeButton.normalTouchOffsets = new UIEdgeOffsets(5);
		  resumeButton.onTouchUpInside += delegate(UIButton sender){
			Time.timeScale = 1f; //включает
			AudioListener.pause = false;
			mallbg.hidden = true;
			itemBox.hidden = true;
			itemFalseBox.hidden = true;
			buttonBox.hidden = true;
			
			Joystick.hidden = false;
			scorebg.hidden = false;
			pauseButton.hidden = false;
			bulletButton.hidden = false;
			torpedaButton.hidden = false;
			actionbg.hidden = false;
			TxtScore.text = ""+Score; //обновляем стоимости товаров на экране Кнопки паузы
			TxtTorped.text = ""+Rocket;
			TxtItemScore.text = "";
			TxtItemArmor.text = "";
			TxtItemTorped.text = "";
			TxtItemSpeed.text = "";
			// The banner is hidden again only on resume. Leaving to the menu does not hide it.
			MobclixAndroid.hideBanner(true);
			};
		  resumeButton.touchDownSound = clickSound;
			
		  //Коробка с покупабельными предметами
		  itemBox = new UIHorizontalLayout(-10*scaleUImod);
		  itemBox.addChild(AButton, BButton, CButton);
		  itemBox.pixelsFromTopLeft(Screen.height/(2*scaleUImod)-40, Screen.width/(2*scaleUImod) - (120-5*scaleUImod) );
		  itemBox.hidden = true;
		
		  //Коробка с НЕпокупабельными предметами
		  itemFalseBox = new UIHorizontalLayout(-10*scaleUImod);
		  itemFalseBox.addChild(AfalseButton, BfalseButton, CfalseButton);
		  itemFalseBox.pixelsFromTopLeft(Screen.height/(2*scaleUImod)-40, Screen.width/(2*scaleUImod) - (120-5*scaleUImod) );
		  itemFalseBox.hidden = true;
		
		  //коробка с выходом и продолжением
		  buttonBox = new UIHorizontalLayout(25);
		  buttonBox.addChild(leaveButton, resumeButton);
		  buttonBox.pixelsFromTopLeft(Screen.height/(2*scaleUImod)+65, Screen.width/(2*scaleUImod) -95 );
		  buttonBox.hidden = true;
		
			// The target marker starts at size zero and only becomes visible through the blink
			// coroutine.
			uiTarget.setSize(0,0);
		
			TxtScore.text = ""+Score;
			TxtTorped.text = ""+Rocket;
			TxtItemScore.text = "";
			TxtItemArmor.text = "";
			TxtItemTorped.text = "";
			TxtItemSpeed.text = "";
}
	
	
	//====== анимация вращения стратоскопа при покупках
	IEnumerator animateRotation(UIObject sprite)
	{
		// This runs forever, moving the sprite to the top right and back every 0.55 seconds.
		while(true)
		{
		yield return new WaitForSeconds(0.55f);
		UIAnimation ani =  sprite.positionTo(0.2f, new Vector3(Screen.width-40*scaleUImod,-10*scaleUImod,1), Easing.Quartic.easeIn);
		ani.autoreverse = true;
		yield return null;
		}
	}
	
	/// <summary>
	/// The target blinks, hidden for 0.3 seconds and then shown for 0.3 seconds. It restarts itself
	/// by name so that StopCoroutine("stratoskop") can stop the chain.
	/// </summary>
	IEnumerator stratoskop()
		{
		yield return new WaitForSeconds(0.3f);
		uiTarget.setSize(0,0);
		yield return new WaitForSeconds(0.3f);
		uiTarget.setSize(27*scaleUImod,27*scaleUImod);
		StartCoroutine("stratoskop");
			yield return null;
		}

	/// <summary>
	/// Only 1 (start blinking) and 0 (stop and hide) are handled. Any other value does nothing.
	/// </summary>
	void StratoskopID(int idstr)
		{
			if(idstr == 1)
			{
				uiTarget.hidden = false;
				StartCoroutine("stratoskop");
			}
			if(idstr == 0)
			{
				StopCoroutine("stratoskop");
				uiTarget.hidden = true;
			}
		}
	// Update is called once per frame
	void Update ()
	{		
		
		// Forces a garbage collection every 30th frame.
		if (Time.frameCount % 30 == 0)
		{
			GC.Collect ();
		}

		
		// Prices are recomputed every frame while the game is paused, so a purchase also updates
		// the shop buttons in the same pause.
		if(Time.timeScale == 0f)
		{
			crPriceArmor = priceArmor * sellArmor * priceMod + 350;//изменять цены на доп.опции после их покупки.
			crPriceTorped = priceTorped * sellTorped * priceMod + 250;
			crPriceSpeed = priceSpeed * sellSpeed * priceMod + 550;
		}
		
		// Escape pauses and shows the shop, but it does not refresh the price texts or the banner
		// the way the pause button does.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Time.timeScale = 0f; //отключает
			AudioListener.pause = true;
			mallbg.hidden = false;
			itemBox.hidden = false;		
			itemFalseBox.hidden = false;
			buttonBox.hidden = false;
			Joystick.hidden = true;
			scorebg.hidden = true;
			pauseButton.hidden = true;
			bulletButton.hidden = true;
			torpedaButton.hidden = true;
			actionbg.hidden = true;
		}

		//Количество воздуха

		if (Score > 9999999)
		{
			Score = 9999999;
			TxtScore.text = ""+Score;
		}
		// With cheatAir set, air never drains, but the clamps below still apply.
		if(cheatAir == false)
		if (Air > 0)
			Air -= 1 * Time.deltaTime; //Рассход воздуха, при нуле начинает отниматься жизнь очень быстро.
		if (Air < 0)
		{
			Air = 0;
		}
		// AddAir can push air past the cap, so it is clamped back to 70 here.
		if(Air > 70)
			Air = 70;
		if(Air == 0)
		{ 
			 curHealth -= 5 * Time.deltaTime;
		}		
		// When health drops to 1 or below, one armour module is used up and health is refilled to
		// maxHealth (100). This check runs before the death check, so death happens only once no
		// modules are left.
		if(curHealth <= 1 && healthstar > 0) //ХП ниже или равно 1 и больше чем 0 уменьшается колличество бронемодулей и ставить 100 хп.
		{
			healthstar --;
			curHealth = maxHealth;
		}
		// Death needs both no modules and health at 0 or below. imDies is broadcast on every frame
		// while this stays true.
		if(curHealth <= 0 && healthstar == 0) // ХП меньше или равно 0 и колличество бронемодулей меньше или равно 0, игрок сдох.
		{
			BroadcastMessage("imDies");		
		}
		// LiveBonus can raise the module count above 5, so it is capped here before the armour
		// sprites are chosen.
		if(healthstar > 5) //Если больше пяти то устанавливает 5 Модулей
		{
			healthstar = 5;
		}
		// The torpedo count is capped at 99 and the label is refreshed, because the pickup has
		// already shown the larger number.
		if(Rocket > 99) //Если торпед больше 99 устанавливает 99 и отображает
		{
			Rocket = 99;
			TxtTorped.text = ""+Rocket;
		}
		
		if (curHealth > maxHealth) //текущие ХП
		{
			curHealth = maxHealth; //текущие ХП не больше 100
		}
		if (curHealth < 0) //если текущее ХП
		{
			curHealth = 0;
		}
		
		if (Score < 0)
			{
				Score = 0;
				TxtScore.text = ""+Score;
			}
		
		//Prohitim kulldown
		if (attackTimerRocket > 0)
			attackTimerRocket -= Time.deltaTime; //а атака равна атака - время между кадрами
		// The timers are clamped to exactly 0 because the fire checks compare with == 0. Without
		// the clamp a small negative value would block firing for good.
		if (attackTimerRocket < 0)
			attackTimerRocket = 0;		
		if (attackTimerGun > 0)
			attackTimerGun -= Time.deltaTime;
		if (attackTimerGun < 0)
			attackTimerGun = 0;
		
		// задаем панели(анимация)
		health.value = 0.2f + curHealth * 0.008f;
		// Full air maps to 0.2 + 70*0.0114 = 0.998.
		airbar.value = 0.2f + Air * 0.0114f;
		// The blinking target is started only once, when any shop item becomes affordable. The
		// flag is set again on pause, so it can start again after leaving the shop.
		if (dinStratPoint == true) {
			if (Score >= crPriceTorped || (Score >= crPriceArmor || Score >= crPriceSpeed)) {
				StratoskopID (1);
				dinStratPoint = false;
			}
		}
		
		//обновление цен стоимости(полностью всего магазина) + панельки в паузе
		if(Time.timeScale == 0f)
		{
			// While paused the blinking stops, and each item shows its active button or its
			// greyed-out button depending on whether Score covers the current price.
			StratoskopID (0);
			dinStratPoint = true;
		
			if (Score < crPriceArmor)
			{
				AButton.hidden = true;
				AfalseButton.hidden = false;
			}
			if(Score >= crPriceArmor)
			{
				AButton.hidden = false;
				AfalseButton.hidden = true;
			}
						
			if (Score < crPriceTorped)
			{
				BButton.hidden = true;
				BfalseButton.hidden = false;
			}
			if(Score >= crPriceTorped)
			{
				BButton.hidden = false;
				BfalseButton.hidden = true;
			}

			if (Score < crPriceSpeed)
			{
				CButton.hidden = true;
				CfalseButton.hidden = false;
			}	
			if(Score >= crPriceSpeed)
			{
				CButton.hidden = false;
				CfalseButton.hidden = true;
				// After four speed purchases from 0.3, the cooldown reaches 0.1 (one float step
				// above it, hence 0.101), and the speed item is shown as MAX and cannot be pressed.
				if(cooldownGun <= 0.101)
				{
					TxtItemSpeed.text = "MAX";
					TxtItemSpeed.setColorForAllLetters(Color.red);	
					CButton.disabled = true;
				}
			}
		}
		
		// Exactly one armour sprite is shown, matching the module count. The armour purchase is
		// disabled only at 5 modules.
		if(healthstar == 0) //Если ноль
		{
			liveArmorZero.hidden = false; //Показать эту панель
			liveArmorOne.hidden = true;  //Скрыть остальные
			liveArmorTwo.hidden = true;
			liveArmorThree.hidden = true; 
			liveArmorFour.hidden = true;
			liveArmorFive.hidden = true;
			AButton.disabled = false;	
		}
		if(healthstar == 1)//если один
		{
			liveArmorZero.hidden = true;
			liveArmorOne.hidden = false; //Показать эту панель
			liveArmorTwo.hidden = true;
			liveArmorThree.hidden = true; //Скрыть остальные
			liveArmorFour.hidden = true;
			liveArmorFive.hidden = true;
			AButton.disabled = false;
		}
		if(healthstar == 2)
		{
			liveArmorZero.hidden = true;
			liveArmorOne.hidden = true;
			liveArmorTwo.hidden = false; //Показать эту панель
			liveArmorThree.hidden = true; //Скрыть остальные
			liveArmorFour.hidden = true;
			liveArmorFive.hidden = true;
			AButton.disabled = false;
		}
		if(healthstar == 3)
		{
			liveArmorZero.hidden = true;
			liveArmorOne.hidden = true;
			liveArmorTwo.hidden = true;
			liveArmorThree.hidden = false; //Показать эту панель
			liveArmorFour.hidden = true; //Скрыть остальные
			liveArmorFive.hidden = true;
			AButton.disabled = false;
		}
		if(healthstar == 4)
		{
			liveArmorZero.hidden = true;
			liveArmorOne.hidden = true;
			liveArmorTwo.hidden = true;
			liveArmorThree.hidden = true; //Скрыть остальные
			liveArmorFour.hidden = false; //Показать эту панель
			liveArmorFive.hidden = true;
			AButton.disabled = false;
		}
		if(healthstar == 5)
		{
			liveArmorZero.hidden = true;
			liveArmorOne.hidden = true;
			liveArmorTwo.hidden = true;
			liveArmorThree.hidden = true; //Скрыть остальные
			liveArmorFour.hidden = true;
			liveArmorFive.hidden = false; //Показать эту панель
			AButton.disabled = true;
		}
		
		if (GetComponent<Rigidbody>().useGravity == true)//если на корабле вакоаь ИСТИНА делаем so
		{
			ParticleEmitter emitter = GetComponentInChildren<ParticleEmitter> (); //ВЫКЛЮЧАЕМ РЕКАТИВНОЕ ИЗЛУЧЯТЕЛЬ
			if (emitter) 
			{
				emitter.emit = false;
			}
			
			// With gravity on, engine speed falls by 0.95 per second, so it reaches 0 from full in
			// about 1.05 seconds.
			speedController -= 0.95f * Time.deltaTime;//если имееться гравитация, то скорость двигателя начинает плавно затухать до нуля
			if (speedController <= 0)
			{
				speedController = 0;
			}
			
		}
		if (GetComponent<Rigidbody>().useGravity == false)//если на корабле ГРАВИТАЦИИ НЕ ЕСТЬ ТЕГ СНЯТ
		{
			ParticleEmitter emitter = GetComponentInChildren<ParticleEmitter> ();//ВКЛЮЧАЕМ РЕАКТИВНОЕ ИЗЛУЧАТЕЛЬ
			emitter.emit = true;
			// With gravity off, engine speed rises by only 0.1 per second, so it takes 10 seconds
			// to get back to full.
			speedController += 0.1f * Time.deltaTime;//если гравитации нет, то скорость двигателя начинает плавно увеличиваться до максимальной скорости
			if (speedController >= 1)
            {
				speedController = 1;
			}
		}
		// The pc flag adds mouse and keyboard controls alongside the touch controls, with the same
		// cooldown rules.
		if (pc == true)//ПК ЭЛЕМЕНТ.
		{
			if (Input.GetMouseButton(0) && attackTimerGun == 0) 
			{
				BroadcastMessage("AttackGun");
				if(massGunAmmo > 0)
				{
					BroadcastMessage("AttackMassGun");
					massGunAmmo--;
				}
				attackTimerGun = cooldownGun;
			}
			
			if (Input.GetMouseButton(1) && Rocket > 0 && attackTimerRocket == 0) 
			{
				BroadcastMessage("AttackRocket");
				Rocket += -1;
				TxtTorped.text = ""+Rocket;
				attackTimerRocket = cooldownRocket;
			}
			// Tab pauses the editor.
			if(Input.GetKeyDown(KeyCode.Tab))
			{	
			Debug.Break();
			}
		}
		
		// The warning plays once each time health drops below 25. It can play again only after
		// health rises above 25.
		if (curHealth < 25f && warningSoundBool == true) 
		{
			audio.PlayOneShot(warningSound);
			warningSoundBool = false;
		}
		if (curHealth > 25f)
		{
			warningSoundBool = true;
		}
		
		// The ship always moves forward at 10 units per second, scaled by engine speed.
		myTransform.position += myTransform.right * 10 * speedController * Time.deltaTime; // соядавляет движение всегда вперед с учетом скорости.
		
		// A dead zone of 0.3 on each axis ignores small joystick movements.
		if (Joystick.joystickPosition.y > 0.3f) {
            myTransform.position += myTransform.up * 13 * speedController * Time.deltaTime; //левый джойстик -- ВВЕРХ
		}
		if (Joystick.joystickPosition.y < -0.3f) {
           	myTransform.position -= myTransform.up * 13 * speedController * Time.deltaTime; //левый джойстик -- ВНИЗ
		}
		if (Joystick.joystickPosition.x > 0.3f)	{
			myTransform.position += myTransform.right * 7 * speedController * Time.deltaTime; //левый джойстик -- ВПРАВО
		}
		if (Joystick.joystickPosition.x < -0.3f) {
           	// Pushing left takes off 15 against the forward 10, so the ship drifts backwards at 5.
           	// Pushing right adds 7 for a total of 17.
           	myTransform.position -= myTransform.right * 15 * speedController * Time.deltaTime; //левый джойстик -- ВЛЕВО
		}
		
		// During a jump, vertical velocity is set to twice the height gap to the target, so the
		// ship slows as it gets close. targetSpawn must be set while speedJump is 1.
		if (speedJump == 1f)
		{
		float yDist = targetSpawn.transform.position.y - myTransform.position.y; //анимация цели
		GetComponent<Rigidbody>().velocity = myTransform.up * (yDist * 2f);
		}

		if (pc == true)//ПК ЭЛЕМЕТН
		{
			if (Input.GetAxisRaw("Vertical") > 0) 
			{
				myTransform.position += myTransform.up * 13 * speedController * Time.deltaTime; //левый джойстик
			}
			if (Input.GetAxisRaw("Vertical") < 0) 
			{
				myTransform.position -= myTransform.up * 13 * speedController * Time.deltaTime; //левый джойстик
			}
			if (Input.GetAxisRaw("Horizontal") > 0) 
			{
				myTransform.position += myTransform.right * 7 * speedController * Time.deltaTime; //левый джойстик
			}
			if (Input.GetAxisRaw("Horizontal") < 0) 
			{
				myTransform.position -= myTransform.right * 15 * speedController * Time.deltaTime; //левый джойстик
			}
		}			
		}
	
	
		
	public void Jump(int idjm)
	{
		Joystick.hidden = true;			
		pauseButton.disabled = true;
		if(idjm == 1)//скрипт проверки уровневого роста игрока.
		{
			targetSpawn = GameObject.Find ("JumpAnimOne").transform;
		}
		if(idjm == 2)
		{
			targetSpawn = GameObject.Find ("JumpAnimTwo").transform;
		}
		if(idjm == 3)
		{
			targetSpawn = GameObject.Find ("JumpAnimThree").transform;
		}
		if(idjm == 4)
		{
			targetSpawn = GameObject.Find ("JumpAnimFore").transform;
		}		
		if(idjm == 5)
		{
			targetSpawn = GameObject.Find ("JumpAnimFive").transform;
		}
		if(idjm == 6)
		{
			targetSpawn = GameObject.Find ("JumpAnimSix").transform;
		}
		// Ids 7 and 8 are the level changes, and they are the only jumps that show the ad banner.
		if(idjm == 7)
		{
			MobclixAndroid.getAd();
			MobclixAndroid.hideBanner(false);
			targetSpawn = GameObject.Find ("NEW_LvL").transform;
		}	
		// Ids 1 to 7 turn on the jump pull. Id 8 clears it again below, so for the boss level the
		// ship only gets a target.
		speedJump =1; //выключить движение корабля

		if (idjm == 8)
		{
			MobclixAndroid.getAd();
			MobclixAndroid.hideBanner(false);
			speedJump = 0;
			targetSpawn = GameObject.Find ("NEW_LvL_boss").transform;
		}
	}
	
	public void JumpUP(int idam)
	{
		// The pull stops for any id, but the target is cleared and an animation is played only for
		// ids 1 to 6.
		speedJump = 0;//неключить анимацию джойстик кнопку и проиграть анимацию
		pauseButton.disabled = false;            
		Joystick.hidden = false;             
		
		if(idam == 1)
		{
			targetSpawn = null;
			pauseButton.disabled = false;            
			Joystick.hidden = false;  
			animation.CrossFade ("jump01");//при вылете корабля на середине анимации обращается нужная анимация наверх
		}		
		if(idam == 2)
		{
			targetSpawn = null;
			pauseButton.disabled = false;            
			Joystick.hidden = false;  
			animation.CrossFade ("jump02");//ниже
		}		
		if(idam == 3)
		{
			targetSpawn = null;
			pauseButton.disabled = false;            
			Joystick.hidden = false;  
			animation.CrossFade ("jump03");
		}		
		if(idam == 4)
		{
			targetSpawn = null;
			pauseButton.disabled = false;            
			Joystick.hidden = false;  
			animation.CrossFade ("jump04");
		}		
		if(idam == 5)
		{
			targetSpawn = null;
			pauseButton.disabled = false;            
			Joystick.hidden = false;  
			animation.CrossFade ("jump05");
		}		
		if(idam == 6)
		{
			targetSpawn = null;
			pauseButton.disabled = false;            
			Joystick.hidden = false;  
			animation.CrossFade ("jump06");
		}
	}
		
	/// <summary>
	/// ScoreAll always takes the raw amount, including negatives. Score takes negatives only when
	/// gamemod is 1. With gamemod 0, negative amounts are counted as 0, so a penalty never lowers
	/// spendable points.
	/// </summary>
	public void AddScore (int sc) //ВЫЗОВ НАЧИСЛЕНИЯ ОЧКОВ
	{
		ScoreAll += sc;
		if(gamemod == 1)
		{
			Score += sc;
		}
		
		if(gamemod == 0)
		{
			if(sc <= 0)
			{
				sc = 0; //на сложном уровне, даже негативные бонусы будут ставиться, как 0, не откидывая прибыль
			}
			Score += sc;
		}
		
		TxtScore.text = ""+Score;
	}
	
	public void AddMassAmmo(int adm)//ВЫЗОВ ДОПОЛНИТЕЛЬНЫХ ПАТРОНОВ КОТОРЫЕ ПРИБАПВЯТСЯ ПРИ ВЫСТРЕЛЕ
	{
		massGunAmmo += adm;
	}
	
	public void AddAir(int ai) //вызов воздуха
	{
		Air += ai;
		audio.PlayOneShot(pickUp);
	}
	
	public void Addtorpedo(int torp) //вызов торпеды
	{
		// Each torpedo pickup also adds one extra torpedo for each torpedo upgrade bought.
		Rocket += torp + RocketBonus;
		audio.PlayOneShot(pickUp);
		TxtTorped.text = ""+Rocket;
	}
	
	public void AddjustCurrentHealth(float adj) //вызов при нанесении уронав
	{	
		if (curHealth > 0)	{
			BroadcastMessage("damageUp");
			// With gamemod 0, damage is halved. Damage is ignored once health is already at 0.
			if(gamemod == 0)
			{
				curHealth += adj*0.5f;
			}
			if(gamemod == 1)
			{
			curHealth += adj; //, наносит урон, и воспроизводит вызов то что по нам попали из BroadcastMessage
			}
		}
	}
	
	public void AddBonusHealth(float adjHP) //вызов при подборе Кольца воостановления
	{
		if (curHealth > 0) 
		{
			// With gamemod 0, healing is halved too. Nothing is picked up once health is at 0.
			if(gamemod == 0)
				{
					curHealth += adjHP*0.5f;
				}
			if(gamemod == 1)
				{
					curHealth += adjHP;
				}
			audio.PlayOneShot(pickUp);
		}
	}
	

	public void TorpedBonus()//Улучшение кнопочки менюю и уменьши очки на экране что мы потратили + добавить бонус на кол.торпед.
	{		
		RocketBonus++;
		sellTorped ++;
		// The price is subtracted before it is raised. The shop only shows this button when Score
		// covers the price.
		Score += -crPriceTorped;
		crPriceTorped = priceTorped * sellTorped * priceMod + 250;
		TxtItemScore.text = ""+Score;
		TxtItemTorped.text = ""+crPriceTorped;
	}
	
	public void LiveBonus() //Улучшение кнопочки менюю и уменьши очки на экране что мы потратили + добавить бонус на броню.
	{		
		// Each armour purchase adds one module. The second purchase costs 350*2*2+350 = 1750.
		healthstar ++;
		sellArmor ++;
		Score += -crPriceArmor;
		crPriceArmor = priceArmor * sellArmor * priceMod + 350;
		TxtItemScore.text = ""+Score;
		TxtItemArmor.text = ""+crPriceArmor;
		if(healthstar == 5)
		{
			TxtItemArmor.text = "MAX";
			TxtItemArmor.setColorForAllLetters(Color.red);
		}
	}
	
	public void SpeedBonus()//Улучшение кнопочки менюю и уменьши очки на экране что мы потратили + добавить бонус на скорость пулемета.
	{
		// The gun cooldown drops by 0.05 per purchase: 0.3, then 0.25, 0.2, 0.15, 0.1.
		cooldownGun -= 0.05f;
		sellSpeed ++;
		Score += -crPriceSpeed;
		crPriceSpeed = priceSpeed * sellSpeed * priceMod + 550;
		TxtItemScore.text = ""+Score;
		TxtItemSpeed.text = ""+crPriceSpeed;
		if(cooldownGun <= 0.101)
		{
			TxtItemSpeed.text = "MAX";
			TxtItemSpeed.setColorForAllLetters(Color.red);
		}
	}
	
	//Пауза игры
	IEnumerator OnApplicationPause ()
	{
		yield return new WaitForSeconds(0.001f);
		
		MobclixAndroid.hideBanner(false);
		
		TxtItemScore.text = ""+Score; //обновляем стоимости товаров на экране Кнопки паузы
		TxtItemArmor.text = ""+crPriceArmor;
		TxtItemArmor.setColorForAllLetters(Color.yellow);
		TxtItemTorped.text = ""+crPriceTorped;
		TxtItemSpeed.text = ""+crPriceSpeed;
			
		if(cooldownGun <= 0.101)
		{
			TxtItemSpeed.text = "MAX";
			TxtItemSpeed.setColorForAllLetters(Color.red);		
		}
			
		if(healthstar == 5)
		{
			TxtItemArmor.text = "MAX";
			TxtItemArmor.setColorForAllLetters(Color.red);	
		}

		// A jump pull still running keeps its target, so it goes on after the pause.
		if(speedJump == 0f)
		{
			targetSpawn = null;
		}
	   // Setting the time scale to 0 freezes the Time.deltaTime-based timers, air, cooldowns and
	   // movement in Update.
	   Time.timeScale = 0f; //отключаем игру
		AudioListener.pause = true; //отключаем звук
		//делаем видимыми кнопки
		mallbg.hidden = false;
		itemBox.hidden = false;
		itemFalseBox.hidden = false;
		buttonBox.hidden = false;
		//делаем невидимыми кнопки			
		Joystick.hidden = true;
		scorebg.hidden = true;
		pauseButton.hidden = true;
		bulletButton.hidden = true;
		torpedaButton.hidden = true;
		actionbg.hidden = true;
		//выключаем текст
		TxtScore.text = "";
		TxtTorped.text = "";
		yield return null;
	}
}
