/*
 * Drives a boss that damages whatever it touches and shows its health as one of seven segment
 * sprites over a background. Start builds the sprites, and Update picks the segment from curHealth
 * and hides the bar while time is stopped. At zero health Update calls Kill and gives the player
 * 2500 points. Outside damage comes in through AddjustCurrentHealth, which clamps health and may
 * drop a health box.
 */
using UnityEngine;

public class dunkleoteousAI : MonoBehaviour {

	/// <summary>
	/// Reused by the attack methods and the death step to reach the component on whatever object is
	/// being hit.
	/// </summary>
	private Transform target;
	private UISprite BossHealth1;
	private UISprite BossHealth2;
	private UISprite BossHealth3;
	private UISprite BossHealth4;
	private UISprite BossHealth5;
	private UISprite BossHealth6;
	private UISprite BossHealth7;
	public int maxHealth = 100;
	public int curHealth = 100;
	public GameObject explosion;
	public GameObject LevelEnd;
	public GameObject hpbox;
	private UISprite bossHealthBg;
	public UIToolkit GUIToolkit;

	void Start ()
	{
	    // Any curHealth value set in the inspector is replaced, so the boss starts at full health.
	    curHealth=maxHealth;	
		
		bossHealthBg = UI.firstToolkit.addSprite("boss_bg.png", 0, 0, 3);
		bossHealthBg.positionFromTopRight(0f, 0f);
		
		// All seven segments sit at the same corner over the background, and Update decides which
		// single one is shown.
		BossHealth1 = UI.firstToolkit.addSprite("boss_hp_1.png", 0, 0, 0);
		BossHealth1.positionFromTopRight(0f, 0f);
			BossHealth2 = UI.firstToolkit.addSprite("boss_hp_2.png", 0, 0, 0);
		BossHealth2.positionFromTopRight(0f, 0f);
			BossHealth3 = UI.firstToolkit.addSprite("boss_hp_3.png", 0, 0, 0);
		BossHealth3.positionFromTopRight(0f, 0f);
			BossHealth4 = UI.firstToolkit.addSprite("boss_hp_4.png", 0, 0, 0);
		BossHealth4.positionFromTopRight(0f, 0f);
			BossHealth5 = UI.firstToolkit.addSprite("boss_hp_5.png", 0, 0, 0);
		BossHealth5.positionFromTopRight(0f, 0f);
			BossHealth6 = UI.firstToolkit.addSprite("boss_hp_6.png", 0, 0, 0);
		BossHealth6.positionFromTopRight(0f, 0f);
			BossHealth7 = UI.firstToolkit.addSprite("boss_hp_7.png", 0, 0, 0);
		BossHealth7.positionFromTopRight(0f, 0f);
	
	}
	
	void Update ()
	{
	
		// A deltaTime of zero means time is stopped, as with a time scale of 0, so the whole bar
		// is hidden.
		if (Time.deltaTime ==0) {
		BossHealth1.hidden = true;	
		BossHealth2.hidden = true;	
		BossHealth3.hidden = true;	
		BossHealth4.hidden = true;	
		BossHealth5.hidden = true;	
		BossHealth6.hidden = true;	
		BossHealth7.hidden = true;	
		bossHealthBg.hidden = true;	
		}
		else{
		// Only the background is shown here; the threshold block below picks which segment appears
		// with it.
		bossHealthBg.hidden = false;		
		}
		
    // The checks run from full to empty and each later match overrides the earlier, so the lowest
    // threshold reached wins. With maxHealth 100, 89 and up show segment 7, and the integer cuts
    // are 88, 86, 72, 58, 43, 29 and 15; for example 50 shows segment 3.
    if (Time.deltaTime !=0) {
		
			//Boss
			if(curHealth > maxHealth - (maxHealth*1/8)){
			BossHealth1.hidden = true;	
			BossHealth2.hidden = true;	
			BossHealth3.hidden = true;	
			BossHealth4.hidden = true;	
			BossHealth5.hidden = true;	
			BossHealth6.hidden = true;	
			BossHealth7.hidden = false;	
			}	
			if( curHealth <= maxHealth - (maxHealth*1/8)){
			BossHealth1.hidden = true;	
			BossHealth2.hidden = true;	
			BossHealth3.hidden = true;	
			BossHealth4.hidden = true;	
			BossHealth5.hidden = true;	
			BossHealth6.hidden = false;	
			BossHealth7.hidden = true;		
		}
			// The 1/8 check above and this 1/7 check both select segment 6, so with maxHealth 100,
			// values 87 and 88 also show it.
			if( curHealth <= maxHealth - (maxHealth*1/7)){
			BossHealth1.hidden = true;	
			BossHealth2.hidden = true;	
			BossHealth3.hidden = true;	
			BossHealth4.hidden = true;	
			BossHealth5.hidden = true;	
			BossHealth6.hidden = false;	
			BossHealth7.hidden = true;		
		}
			if( curHealth <= maxHealth - (maxHealth*2/7)){
			BossHealth1.hidden = true;	
			BossHealth2.hidden = true;	
			BossHealth3.hidden = true;	
			BossHealth4.hidden = true;	
			BossHealth5.hidden = false;	
			BossHealth6.hidden = true;	
			BossHealth7.hidden = true;		
		}
			if( curHealth <= maxHealth - (maxHealth*3/7)){
			BossHealth1.hidden = true;	
			BossHealth2.hidden = true;	
			BossHealth3.hidden = true;	
			BossHealth4.hidden = false;	
			BossHealth5.hidden = true;	
			BossHealth6.hidden = true;	
			BossHealth7.hidden = true;		
		}
			if( curHealth <= maxHealth - (maxHealth*4/7)){
			BossHealth1.hidden = true;	
			BossHealth2.hidden = true;	
			BossHealth3.hidden = false;	
			BossHealth4.hidden = true;	
			BossHealth5.hidden = true;	
			BossHealth6.hidden = true;	
			BossHealth7.hidden = true;		
		}
			if( curHealth <= maxHealth - (maxHealth*5/7)){
			BossHealth1.hidden = true;	
			BossHealth2.hidden = false;	
			BossHealth3.hidden = true;	
			BossHealth4.hidden = true;	
			BossHealth5.hidden = true;	
			BossHealth6.hidden = true;	
			BossHealth7.hidden = true;		
		}	
			
			if( curHealth <= maxHealth - (maxHealth*6/7)){
			BossHealth1.hidden = false;	
			BossHealth2.hidden = true;	
			BossHealth3.hidden = true;	
			BossHealth4.hidden = true;	
			BossHealth5.hidden = true;	
			BossHealth6.hidden = true;	
			BossHealth7.hidden = true;		
		}			
		// At zero every segment and the background are hidden.
		if( curHealth <= 0){
			bossHealthBg.hidden = true;
			BossHealth1.hidden = true;	
			BossHealth2.hidden = true;	
			BossHealth3.hidden = true;	
			BossHealth4.hidden = true;	
			BossHealth5.hidden = true;	
			BossHealth6.hidden = true;	
			BossHealth7.hidden = true;		
		}
		}
			
		//Boss Die	
		if( curHealth <= 0){
			Kill();
			GameObject go = GameObject.FindGameObjectWithTag("Player");
			// The player may already be gone, so the score is only added when one is found.
			if (go != null) {
			target = go.transform;
			Astrofish playerInfo = (Astrofish) target.GetComponent("Astrofish");
			playerInfo.AddScore(2500);
			}
	}
	
		   
	}
	
	void OnCollisionEnter (Collision collision)
	
	{
		if (collision.gameObject.tag == "Player")
		{
			
			// Only the first contact point is used; the boss is turned so that its up axis points
			// along that contact's normal.
			ContactPoint contact = collision.contacts[0];
			    transform.rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Attack();
		}
		
		if (collision.gameObject.tag == "RangeEnemy")
		{
			ContactPoint contact = collision.contacts[0];
			    transform.rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			AttackNPCRangeEnemy(collision.gameObject);
		}
		
		if (collision.gameObject.tag == "Fish")
		{
			ContactPoint contact = collision.contacts[0];
			    transform.rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			AttackNPCEnemy(collision.gameObject);
		}
	}
	
	public void bossDamageUp()
    {
        // Flashes the boss red, and Invoke restores white 0.1 seconds later.
        renderer.material.color = Color.red;
        Invoke("bossDamageDown", 0.1f);
    }

    public void bossDamageDown()
    {
        renderer.material.color = Color.white;
    }

    public void AddjustCurrentHealth(int adj)
    {
        curHealth += adj;

        // Health is clamped to 0..maxHealth; for example, 30 with adj -50 gives 0, and 95 with +20
        // gives 100.
        if (curHealth < 0)
            curHealth = 0;

        if (curHealth > maxHealth)
            curHealth = maxHealth;

		// AddItem runs on every adjustment, heals included, so each call has a chance to spawn a
		// health box.
		AddItem();
    }
	
	/// <summary>
	/// The player is found by tag; the enemy attacks below damage the object touched.
	/// </summary>
	private void Attack()
	{
		// Deal damage
		GameObject go = GameObject.FindGameObjectWithTag("Player");
		target = go.transform;
		Astrofish playerInfo = (Astrofish) target.GetComponent("Astrofish");
		// Each player touch costs 80 health and 50 points.
		playerInfo.AddjustCurrentHealth(-80f);
	    playerInfo.AddScore(-50);
	}
	
	private void AttackNPCEnemy(GameObject go)
	{
		// Deal damage
		target = go.transform;
		EnemyMeleeAI enemyInfo = (EnemyMeleeAI) target.GetComponent("EnemyMeleeAI");
		enemyInfo.AddjustCurrentHealth(-80);
	}
	
	private void AttackNPCRangeEnemy(GameObject go)
	{
		// Deal damage
		target = go.transform;
		RangeMeleeAI enemyInfo = (RangeMeleeAI) target.GetComponent("RangeMeleeAI");
		enemyInfo.AddjustCurrentHealth(-80);
	}
	
	private void AddItem()
	{
		// The int overload excludes the upper bound, so rand is 1 to 19 and a box drops with a
		// chance of 1 in 19.
		int rand = UnityEngine.Random.Range(1,20);
		
		if (rand ==2){
		Instantiate(hpbox, transform.position, transform.rotation);
		}
		
		
	}
	
	void Kill()
    {
        // The explosion and the LevelEnd object both spawn at the boss's final position and
        // rotation before it is removed.
        Instantiate(explosion, transform.position, transform.rotation);
		Instantiate(LevelEnd, transform.position, transform.rotation);
       
		Destroy(gameObject);
    }
	
	
}
