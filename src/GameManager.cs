/*
 * Runs one play session of a wave-based defense level. Start reads the level and upgrade values
 * from the static Static class. Update then spawns enemies on timers, keeps player HP/MP in range,
 * decides clear or failure and scrolls the gauge textures, and after that calls MagicEffect for
 * the three charged spells and GetKey for button clicks; both raycast from the pointer onto
 * objects carrying a ButtonId. Static.Pause gates most of this: 2 is the ready screen, 0 is live
 * play and 1 is paused or finished. On a result, a coroutine sets Result and steps GuiCount from 1
 * to 4, while OnGUI pays gold once and reveals the reward labels stage by stage.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
/// <summary>
/// Found by name in Start; its Static component's GameSave is called after each gold payout.
/// </summary>
private GameObject _StaticManager;
	/// <summary>
	/// Set the first time AdFull runs, so this session adds to Static.AdCount only once even if
	/// AdFull is called again.
	/// </summary>
	public  int aonce;
	/// <summary>
	/// Keeps the face texture and result sound from being set twice when more than one result
	/// coroutine reaches that step.
	/// </summary>
	public  int ronce;				// GameResult
	/// <summary>
	/// Guards every gold payout, in OnGUI and in the pause menu: once set, OnGUI running several
	/// times a frame, or leaving through the pause menu after a result, pays nothing more.
	/// </summary>
	public  int conce;
	/// <summary>
	/// Set to 1 just before SpawnEnemy is called and cleared inside it; SpawnEnemy does nothing
	/// unless it is 1.
	/// </summary>
	public  int sonce;

	/// <summary>
	/// Same once-per-call guard as sonce, for SpawnWave1 and SpawnWave2.
	/// </summary>
	public int wonce1;
	public int wonce2;
	/// <summary>
	/// Armed (set to 1) by SpawnEnemy's roll; SpawnWave1 clears it once the wave has spawned CRange
	/// groups.
	/// </summary>
	public  int WaveOn1;			//WaveSpawnerOn1
	public  int WaveOn2;			//WaveSpawnerOn2
	/// <summary>
	/// numeOn1 is shared by the clear and failure checks, so only one of GameClear and GameFailed
	/// is started; numeOn2 guards GameClearB.
	/// </summary>
	public  int numeOn1;
	public  int numeOn2;
	/// <summary>
	/// Groups spawned so far by the armed wave; reaching CRange disarms it on the next call.
	/// </summary>
	public  int Counter1;			//EnemyWave1Counter
	public  int Counter2;			//EnemyWave2Counter
	/// <summary>
	/// Wave type rolled by SpawnEnemy, from 1 to 15; it picks the enemy prefab and group size.
	/// </summary>
	public int W1;
	public int W2;
	/// <summary>
	/// Static.Lv capped at 100; widens SpawnEnemy's roll so higher levels reach stronger enemies
	/// and the wave bands.
	/// </summary>
	public int ERange;				//WaveRange1
	/// <summary>
	/// Groups per wave: 1 + Lv/100 in integer math, capped at 10; Lv 250 gives 3.
	/// </summary>
	public  int CRange;				//WaveCounter2
	/// <summary>
	/// Spell being aimed: 0 none, 1, 2 and 3 for the MagicFire, MagicIce and MagicGrv buttons.
	/// </summary>
	public int mOn;
	/// <summary>
	/// Static so any script can read it; set to 0 when the ice spell fires and back to 1 by
	/// FreezeReset 0.6 seconds later.
	/// </summary>
	public static int MoveOn;
	
	/// <summary>
	/// Static so any script can change it; Update clamps it into 0..Static.MaxHP every frame, and 0
	/// or less triggers failure.
	/// </summary>
	public static int CurrentHP;			// PlayerHP
	public static int CurrentMP;			// PlayerMP
	
	/// <summary>
	/// Enemies counted as spawned this level; spawning stops once it reaches MaxMob, and both clear
	/// checks need it there.
	/// </summary>
	public static int SpawnMob;
	/// <summary>
	/// Float copies of the static values, refreshed in Update so the gauge divisions are done in
	/// floating point.
	/// </summary>
	public  float currentHP;
	public  float currentMP;
	public float spawnmob;
	/// <summary>
	/// 9 + Lv, capped at 900 in Start.
	/// </summary>
	public static int MaxMob;
	public float maxmob;
	/// <summary>
	/// Enemies counted as alive; spawning pauses at 100, GameClear needs 0 and GameClearB fewer
	/// than 4.
	/// </summary>
	public static int CurrentMob;
	public float currentmob;
	
	/// <summary>
	/// 0 while playing, 1 cleared, 2 failed; any nonzero value makes Update force Static.Pause to 1
	/// each frame.
	/// </summary>
	public  static int Result;			//GameClear, GameOver
	/// <summary>
	/// Reveal stage 0 to 4, stepped by the result coroutines; result labels appear per stage and
	/// the result buttons only respond at 4.
	/// </summary>
	public  static int GuiCount;		// Deley...
	/// <summary>
	/// Base and bonus gold of the last payout, kept for the result labels.
	/// </summary>
	public  static int Result2;
	public  static int Result3;
	/// <summary>
	/// Zeroed in Start; every payout weights killB by 100 and killE by 20 on a clear or 10
	/// otherwise.
	/// </summary>
	public  static int killE;
	public  static int killB;
	private float sec;
	/// <summary>
	/// Seconds between single spawns; both wave spawners use twice this interval.
	/// </summary>
	private  float Spawn;
	/// <summary>
	/// Accumulated seconds toward the next single spawn and the two wave spawns; each is reset to 0
	/// when it fires.
	/// </summary>
	private  float tmpSpawn;			// EnemySpawnSpeed Initialize
	private float tmpWave1;			// EnemyWaveSpawnSpeed1 Initialize
	private float tmpWave2;			// EnemyWaveSpawnSpeed2 Initialize
	
	/// <summary>
	/// Shared by Update and MagicEffect: whichever sees more than one second since it resets it to
	/// Time.time.
	/// </summary>
	private  float timePrev;
	/// <summary>
	/// Texture offsets from 0 to 0.5 that slide each gauge texture to show its fill.
	/// </summary>
	private float mobGage;
	private float hpGage;
	private float mpGage;
	/// <summary>
	/// Seconds spent below max HP or MP; each 5 seconds grants a regen tick.
	/// </summary>
	private float hCount;
	private float mCount;
	/// <summary>
	/// Charge time in seconds for the three spells, capped at 6, 12 and 16.
	/// </summary>
	private float m1Gage;
	private float m2Gage;
	private float m3Gage;
	
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public GameObject Enemy7;
	public GameObject Sub1Canon;
	public GameObject Sub2Canon;
	
	public GameObject MFire;
	public GameObject MIce;
	public GameObject MGrv;
	public GameObject BtnPack;
	public GameObject Breaker;
	
	public GameObject EGuide1;
	public GameObject EGuide2;
	public GameObject EGuide3;
	public GameObject EGuideX;
	
	public GameObject MobGage;
	public GameObject HPGage;
	public GameObject MPGage;
	public GameObject M1Gage;
	public GameObject M2Gage;
	public GameObject M3Gage;
	
	public GameObject ResultPack;
	public GameObject Face;
	public GameObject Pannel;
	public GameObject Cri;
	public GameObject Boom;
	public GameObject Freeze;
	
	/// <summary>
	/// EFire and EIced are indexed by Static.FireRange and Static.IcedRange, so each needs at least
	/// that index plus one entries; only EGrv[0] is used.
	/// </summary>
	public GameObject[] EFire;		// ParticleManager
	public GameObject[] EIced;
	public GameObject[] EGrv;
	
	/// <summary>
	/// Single spawns pick index 1 to 7 and waves use 1 to 7 and 11 to 14, so at least 15 entries
	/// are needed; index 0 is never used.
	/// </summary>
	public Transform[] spawnPosition;	// EnemySpawnPosition

	public  GUISkin gui42Right;		// GameScoreText
	public  GUISkin gui42;			// CancleText
	public  GUISkin gui60;			// Result

	/// <summary>
	/// The ButtonId last hit by the pointer ray, written by both MagicEffect and GetKey.
	/// </summary>
	public ButtonId Button;
	RaycastHit hit;
	
	// Use this for initialization
	void Start () {
		
		// Ready state: OnGUI shows "Tap to Start", and play begins when GetKey sees the Break
		// button set Pause to 0.
		Static.Pause = 2;		// GameOver
		CurrentHP = Static.MaxHP;
		CurrentMP = Static.MaxMP;
		killE = 0;
		killB = 0;
		Result = 0;
		GuiCount = 0;

		MoveOn = 1;
		numeOn1 = 0;
		numeOn2 = 0;
		

		BtnPack.gameObject.SetActiveRecursively (false);
		ResultPack.gameObject.SetActiveRecursively (false);
		Freeze.gameObject.SetActiveRecursively(false);

		AdMobAndroid.hideBanner(true);

		SpawnMob = 0;
		CurrentMob = 0;
		// Example: Lv 5 gives 14 enemies to spawn before a clear is possible.
		MaxMob = 9 + Static.Lv;
		if(MaxMob > 900){MaxMob = 900;}
		m1Gage = 0;
		m2Gage = 0;
		m3Gage =0;
		mOn = 0;

		_StaticManager = GameObject.Find("_StaticManager");

		// Lv/20f is float division; Lv 20 gives 3 seconds, and the 0.8 floor is reached at Lv 64
		// (4 - 3.2).
		Spawn = 4f - (Static.Lv / 20f);
		if(Spawn < 0.8f){Spawn = 0.8f;}

		ERange = Static.Lv;
		if(ERange > 100){ERange = 100;}
		// Integer division: Lv 0 to 99 give 1 group per wave, Lv 100 to 199 give 2.
		CRange = 1 + (Static.Lv / 100);
		if(CRange > 10){CRange = 10;}

		// Side cannons stay as placed in the scene unless their upgrade level is at least 1.
		if(Static.Sub1 >= 1){Sub1Canon.gameObject.SetActiveRecursively (true);}
		if(Static.Sub2 >= 1){Sub2Canon.gameObject.SetActiveRecursively (true);}

		// Range levels 1 to 4 size the aiming guide to 9, 12, 14 or 16; any other value leaves its
		// scale unchanged.
		if(Static.FireRange == 1){EGuide1.gameObject.transform.localScale = new Vector3 (9, 1, 9);}
		if(Static.FireRange == 2){EGuide1.gameObject.transform.localScale = new Vector3 (12, 1, 12);}
		if(Static.FireRange == 3){EGuide1.gameObject.transform.localScale = new Vector3 (14, 1, 14);}
		if(Static.FireRange == 4){EGuide1.gameObject.transform.localScale = new Vector3 (16, 1, 16);}

		if(Static.IcedRange == 1){EGuide2.gameObject.transform.localScale = new Vector3 (9, 1, 9);}
		if(Static.IcedRange == 2){EGuide2.gameObject.transform.localScale = new Vector3 (12, 1, 12);}
		if(Static.IcedRange == 3){EGuide2.gameObject.transform.localScale = new Vector3 (14, 1, 14);}
		if(Static.IcedRange == 4){EGuide2.gameObject.transform.localScale = new Vector3 (16, 1, 16);}
	}
	
	// Update is called once per frame
	void Update () {
	// The float copies are taken before the clamp below, so the gauges use the values as they
	// stood at the start of the frame.
	currentHP = CurrentHP;
	currentMP = CurrentMP;

	// Regen and other changes can push HP/MP outside range, so they are clamped here every frame.
	if(CurrentHP > Static.MaxHP){CurrentHP = Static.MaxHP;}
	if(CurrentHP < 0){CurrentHP = 0;}
	if(CurrentMP > Static.MaxMP){CurrentMP = Static.MaxMP;}
	if(CurrentMP < 0){CurrentMP = 0;}
	
	spawnmob = SpawnMob;
	maxmob = MaxMob;
	currentmob = CurrentMob;

	// = PauseButton =
		if(Input.GetKeyDown(KeyCode.Escape)){

			// Unlike the Pause button in GetKey, Escape does not set Time.timeScale to 0 or show
			// the banner.
			SoundManager.S2 = 1;
			Static.Pause = 1;

			BtnPack.gameObject.SetActiveRecursively (true);
		}

		// Spawning only runs in live play, with fewer than 100 alive and the spawn total not yet
		// reached; a whole wave group can still push SpawnMob past MaxMob.
		if(Static.Pause == 0 && CurrentMob < 100 && SpawnMob < MaxMob)
		{
			// Once a second, Static.EnemyDeadCheck is reset to 0.
			if(Time.time - timePrev > 1)
			{
				timePrev = Time.time;
				Static.EnemyDeadCheck = 0;
			}
        // = EnemyOneSpawn =
			if(tmpSpawn > Spawn){
			tmpSpawn = 0;	
			sonce = 1;
			SpawnEnemy();
			}
			
        // = EnemyWaveSpawnerOne =
			if(tmpWave1 > Spawn * 2){
			tmpWave1 = 0;
			wonce1 = 1;
			SpawnWave1();
			}
			
        // = EnemyWaveSpawnerTwo =  
			if(tmpWave2 > Spawn * 2){
			tmpWave2 = 0;
			wonce2 = 1;
			SpawnWave2();  
			}
			
        // = AddTimer =
			else{
			tmpSpawn += 1 * Time.deltaTime;
			tmpWave1 += 1 * Time.deltaTime;
			tmpWave2 += 1 * Time.deltaTime;
			}
		}
		
		if(Static.Pause == 0) {

			// = GameClear =
			if(CurrentMob == 0 && SpawnMob >= MaxMob && numeOn1 == 0) {
				StartCoroutine("GameClear");
				numeOn1 = 1;
			}
			// Fallback clear: with fewer than 4 alive after spawning ends, GameClearB grants the
			// clear after 20 seconds unless a result came first.
			if(CurrentMob < 4 && SpawnMob >= MaxMob && numeOn2 == 0) {
				StartCoroutine("GameClearB");
				numeOn2 = 1;
			}
			// = GameFailed =
			if(CurrentHP <= 0 && numeOn1 == 0) {
				StartCoroutine("GameFailed");
				numeOn1 = 1;
			}
			
		}
			
		if(Result > 0) {
			// Holding Pause at 1 stops spawning, the end checks and MagicEffect after a result.
			Static.Pause = 1;
		}

	// = GageHPMPCanvase =
		mobGage = spawnmob/maxmob/2;
		if(mobGage > 0.5f){mobGage = 0.5f;}
		MobGage.gameObject.renderer.material.mainTextureOffset = new Vector2 (mobGage, 0);
		
		// Full HP gives offset 0 and empty gives 0.5; 30 of 100 HP gives 0.15 and offset 0.35.
		hpGage = currentHP/Static.MaxHP/2;
		HPGage.gameObject.renderer.material.mainTextureOffset = new Vector2 (0.5f - hpGage, 0);
		mpGage = currentMP/Static.MaxMP/2;
		MPGage.gameObject.renderer.material.mainTextureOffset = new Vector2 (0.5f - mpGage, 0);

		// MagicEffect runs first so a spell click is handled before GetKey reads the same hit.
		MagicEffect();
		GetKey();
	}
	
    /// <summary>
    /// Unity can call OnGUI several times per frame, so the payouts below rely on conce to run
    /// once.
    /// </summary>
    void OnGUI() {
		
	//= GameReadyGUI =	
		if(Static.Pause == 2){
			GUI.skin = gui60;
			GUI.contentColor = Color.grey;
			GUI.Label(new Rect (522, 302, 500, 80), "Tap to Start");
			GUI.contentColor = Color.white;
			GUI.Label(new Rect (520, 300, 500, 80), "Tap to Start");
		}
	// = LevelGUI =		
		if(Result == 0){
			GUI.skin = gui42Right;
			GUI.contentColor = Color.white;
			GUI.Label(new Rect (700, 7, 200, 80), "Lv. " +Static.Lv);
		}
	// = ResultGUI =	
			GUI.skin = gui60;
			if(Result == 1){
				if(conce == 0){
					// Lv is raised before the payout, so the new level is used. Example: Lv 5
					// becomes 6, 10 killE and 1 killB: 120 + 200 + 100 = 420 base; bonus is 420 /
					// 10 = 42 times Static.Reward; plus 2 gems.
					Static.Lv += 1;
					Static.Gold += ( (Static.Lv *20) + (killE * 20) + (killB * 100));
					Static.Gold += ( ( (Static.Lv * 20) + (killE * 20) + (killB * 100) ) / 10 * Static.Reward );
					Static.Gem += 2;
					_StaticManager.GetComponent<Static>().GameSave();
					AdMobAndroid.hideBanner(false);
				conce = 1;
				// Result2 and Result3 recompute the same two amounts for the labels, after Lv has
				// already been raised.
				Result2 = ( (Static.Lv *20) + (killE * 20) + (killB * 100));
				Result3 = ( ( (Static.Lv * 20) + (killE * 20) + (killB * 100) ) / 10 * Static.Reward );
				}
			
			}
			if(Result == 2){
				if(conce == 0){
					// SpawnMob / 100 is integer division, so under 100 spawned the level term is
					// 0. Example: Lv 30, 250 spawned, 5 killE, no killB: 60 + 50 = 110 base, bonus
					// 11 times Static.Reward.
					Static.Gold += ( (Static.Lv * (SpawnMob /100) ) + (killE * 10) + (killB * 100));
					Static.Gold += ( ( ( Static.Lv * (SpawnMob /100) ) + (killE * 10) + (killB * 100) ) / 10 * Static.Reward );
					_StaticManager.GetComponent<Static>().GameSave();
					AdMobAndroid.hideBanner(false);
				conce = 1;
				Result2 = ( (Static.Lv * (SpawnMob /100) ) + (killE * 10) + (killB * 100));
				Result3 = ( ( ( Static.Lv * (SpawnMob /100) ) + (killE * 10) + (killB * 100) ) / 10 * Static.Reward );
				}
			
			}
			if(Result == 1 || Result == 2){
				// Stage 1 shows the level part and kill part of the base gold, stage 2 the base
				// total, stage 3 the bonus and stage 4 the gem count.
				if(GuiCount >=1){
				if(Result == 1){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect (602, 287, 400, 80), "" + Static.Lv * 20);
				GUI.contentColor = Color.yellow;
				GUI.Label(new Rect (600, 285, 400, 80), "" + Static.Lv * 20);

				GUI.contentColor = Color.grey;
				GUI.Label(new Rect (602, 372, 400, 80), "" + ((killE * 20) + (killB*100) ));
				GUI.contentColor = Color.yellow;
				GUI.Label(new Rect (600, 370, 400, 80), "" + ((killE * 20) + (killB*100) ));
				}
				if(Result == 2){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect (602, 287, 400, 80), "" + Static.Lv * (SpawnMob /100));
				GUI.contentColor = Color.yellow;
				GUI.Label(new Rect (600, 285, 400, 80), "" + Static.Lv * (SpawnMob /100));

				GUI.contentColor = Color.grey;
				GUI.Label(new Rect (602, 372, 400, 80), "" + ((killE * 10) + (killB*100) ));
				GUI.contentColor = Color.yellow;
				GUI.Label(new Rect (600, 370, 400, 80), "" + ((killE * 10) + (killB*100) ));
				}
				}
				
				if(GuiCount >= 2){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect (472, 467, 400, 80), "" + Result2);
				GUI.contentColor = Color.yellow;
				GUI.Label(new Rect (470, 465, 400, 80), "" + Result2);
				}
				
				if(GuiCount >= 3){
				GUI.contentColor = Color.grey;
				GUI.Label(new Rect (642, 572, 400, 80), "" + Result3);
				GUI.contentColor = Color.yellow;
				GUI.Label(new Rect (640, 570, 400, 80), "" + Result3);
				}
				
				if(GuiCount >= 4){
				GUI.contentColor = Color.grey;
				// The 2 and 0 match the gems granted: 2 on a clear, none on failure.
				if(Result == 1){GUI.Label(new Rect (842, 472, 400, 80), "2");}
				if(Result == 2){GUI.Label(new Rect (842, 472, 400, 80), "0");}
				GUI.contentColor = Color.cyan;
				if(Result == 1){GUI.Label(new Rect (840, 470, 400, 80), "2");}
				if(Result == 2){GUI.Label(new Rect (840, 470, 400, 80), "0");}
				}
			
			}
			
			
	// = CancleGUI =	
			if(mOn > 0){
			GUI.skin = gui42;
			GUI.contentColor = Color.white;
			GUI.Label(new Rect (580, 752, 200, 80), "Cancle (X)");
		}		
	}
	
	/// <summary>
	/// Waits 1.2 seconds, declares the clear, shows the result panel and runs the ad step, then
	/// reveals the result labels over the next 2.1 seconds.
	/// </summary>
	IEnumerator GameClear(){
		yield return new WaitForSeconds(1.2f);

		Result = 1;
		ResultPack.gameObject.SetActiveRecursively (true);
		AdFull();
		if(ronce == 0){
			// Random.Range with ints excludes the max, so R is 1 to 4 and the face offset is 0.2
			// to 0.8; row 0.5 is used on a clear and row 0 on failure.
			int R = Random.Range (1, 5);
			Face.gameObject.renderer.material.mainTextureOffset = new Vector2 (R * 0.2f, 0.5f);
		SoundManager.S11 = 1;
		ronce = 1;
		}
		yield return new WaitForSeconds(1.2f);
		GuiCount = 1;
		yield return new WaitForSeconds(0.3f);
		GuiCount = 2;
		yield return new WaitForSeconds(0.3f);
		GuiCount = 3;
		yield return new WaitForSeconds(0.3f);
		GuiCount = 4;
	}
	
	/// <summary>
	/// Delayed clear started when fewer than 4 enemies remain: after 20 seconds it only acts if no
	/// result was set meanwhile, then runs the same reveal as GameClear.
	/// </summary>
	IEnumerator GameClearB(){
		yield return new WaitForSeconds(20f);
		if(Result == 0){
		Result = 1;
		ResultPack.gameObject.SetActiveRecursively (true);
		AdFull();
		if(ronce == 0){
			int R = Random.Range (1, 5);
			Face.gameObject.renderer.material.mainTextureOffset = new Vector2 (R * 0.2f, 0.5f);
		SoundManager.S11 = 1;
		ronce = 1;
		}
		yield return new WaitForSeconds(1.2f);
		GuiCount = 1;
		yield return new WaitForSeconds(0.3f);
		GuiCount = 2;
		yield return new WaitForSeconds(0.3f);
		GuiCount = 3;
		yield return new WaitForSeconds(0.3f);
		GuiCount = 4;
		}
	}

	/// <summary>
	/// Same sequence as GameClear but sets Result 2, uses the other face row and sound flag, and
	/// also slides Pannel's texture to 0.5.
	/// </summary>
	IEnumerator GameFailed() {
		yield return new WaitForSeconds(1.2f);

		Result = 2;
		ResultPack.gameObject.SetActiveRecursively (true);
		AdFull();
		if(ronce == 0){
			int R = Random.Range (1, 5);
			Face.gameObject.renderer.material.mainTextureOffset = new Vector2 (R * 0.2f, 0);
		SoundManager.S12 = 1;
		ronce = 1;
		}
		Pannel.gameObject.renderer.material.mainTextureOffset = new Vector2 (0.5f, 0);
		yield return new WaitForSeconds(1.2f);
		GuiCount = 1;
		yield return new WaitForSeconds(0.3f);
		GuiCount = 2;
		yield return new WaitForSeconds(0.3f);
		GuiCount = 3;
		yield return new WaitForSeconds(0.3f);
		GuiCount = 4;
	}

	/// <summary>
	/// Counts each session once in Static.AdCount. Trace: count 1 requests an interstitial, count 2
	/// displays it, count 3 does nothing and count 4 resets to 0, so the cycle repeats every four
	/// sessions.
	/// </summary>
	void AdFull(){
		if(aonce == 0){
		Static.AdCount += 1;
		aonce = 1;
		}
		if(Static.AdCount <= 1){
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		AdMobAndroid.isInterstitalReady();
		}
		if(Static.AdCount == 2){
		AdMobAndroid.displayInterstital();
		}
		if(Static.AdCount >= 4){
		Static.AdCount = 0;
		}
	}

	/// <summary>
	/// Live play only: charges spell gauges and regen, lights ready spell buttons, turns a press
	/// and release on a spell button into a cast at the aiming guide, and moves the guides with the
	/// pointer.
	/// </summary>
	void MagicEffect() {

/////////////////// Base Count ///////////////////////////////
		if(Static.Pause == 0) {
		// In frames where this resets timePrev nothing is charged; when Update's spawn block
		// already reset it this frame, the elapsed time is 0 and charging goes on.
		if(Time.time - timePrev > 1)
			{
				timePrev = Time.time;
			}
			else{m1Gage += 1 * Time.deltaTime;
				// The ice and gravity gauges only charge when max MP can pay their 40 and 60 MP
				// costs.
				if(Static.MaxMP >= 40){m2Gage += 1 * Time.deltaTime;}
				if(Static.MaxMP >= 60){m3Gage += 1 * Time.deltaTime;}
				if(CurrentHP < Static.MaxHP){hCount += 1 * Time.deltaTime;}
				if(CurrentMP < Static.MaxMP){mCount += 1 * Time.deltaTime;}}
		
			// Every 5 seconds below max adds twice the regen stat; Update clamps any overshoot
			// next frame.
			if(hCount >= 5){CurrentHP += Static.HpRegen * 2; hCount = 0;}
			if(mCount >= 5){CurrentMP += Static.MpRegen * 2; mCount = 0;}
			
//////////////////// Button Effect //////////////////////////

	// = MagicFireButton =	
			float m1GageEnd = m1Gage/6/2;
			if(m1Gage > 6){m1Gage = 6;}
			M1Gage.gameObject.renderer.material.mainTextureOffset = new Vector2 (0.5f - m1GageEnd, 0);
			// A ready button (full gauge and enough MP) shows the 0.5 half of its texture,
			// otherwise the 0 half.
			if(m1Gage >= 6 && CurrentMP >= 20){
			MFire.gameObject.renderer.material.mainTextureOffset = new Vector2 (0.5f, 0);
			}
			else{
			MFire.gameObject.renderer.material.mainTextureOffset = new Vector2 (0, 0);
			}
			
	// = MagicIceButton =
			float m2GageEnd = m2Gage/12/2;
			if(m2Gage > 12){m2Gage = 12;}
			M2Gage.gameObject.renderer.material.mainTextureOffset = new Vector2 (0.5f - m2GageEnd, 0);
			if(m2Gage >= 12 && CurrentMP >= 40){
			MIce.gameObject.renderer.material.mainTextureOffset = new Vector2 (0.5f, 0);
			}
			else{
			MIce.gameObject.renderer.material.mainTextureOffset = new Vector2 (0, 0);
			}
			
	// = MagicGrvButton =
			float m3GageEnd = m3Gage/16/2;
			if(m3Gage > 16){m3Gage = 16;}
			M3Gage.gameObject.renderer.material.mainTextureOffset = new Vector2 (0.5f - m3GageEnd, 0);
			if(m3Gage >= 16 && CurrentMP >= 60){
			MGrv.gameObject.renderer.material.mainTextureOffset = new Vector2 (0.5f, 0);
			}
			else{
			MGrv.gameObject.renderer.material.mainTextureOffset = new Vector2 (0, 0);
			}
			
			
			Ray ray = Camera.mainCamera.ScreenPointToRay (Input.mousePosition);
   				if(Physics.Raycast(ray, out hit)){
				
					if(hit.collider.gameObject.GetComponent<ButtonId>()){
					Button = hit.collider.gameObject.GetComponent<ButtonId>();
					if(Input.GetMouseButtonDown(0)){
					// Exact equality holds because the caps above pin a full gauge to exactly 6,
					// 12 or 16.
					if(m1Gage == 6 && CurrentMP >= 20 && Button.id == "MagicFire"){
						mOn = 1;
					}
					if(m2Gage == 12 && CurrentMP >= 40 && Button.id == "MagicIce"){
						mOn = 2;
					}
					if(m3Gage == 16 && CurrentMP >= 60 && Button.id == "MagicGrv"){
						mOn = 3;
					}
					}
					}
					
					// The release check sits inside the raycast hit, so a spell fires only if the
					// pointer is over some collider on release; it uses the guide position set in
					// an earlier frame.
					if(Input.GetMouseButtonUp(0)){
					if(mOn == 1){
						// The fire effect prefab is chosen by range level, matching the guide size
						// set in Start.
						Instantiate (EFire[Static.FireRange], EGuide1.gameObject.transform.position, Quaternion.Euler(0, 0, 0));
						SoundManager.S7 = 1;
				
						m1Gage = 0;
						mOn = 0;
						CurrentMP -= 20;
						Static.FireHit += 1;
					}
					
					if(mOn == 2){
						Instantiate (EIced[Static.IcedRange], EGuide2.gameObject.transform.position, Quaternion.Euler(0, 0, 0));
						// Ice also shows the freeze overlay and sets MoveOn to 0 until FreezeReset
						// runs.
						Freeze.gameObject.SetActiveRecursively(true);
						MoveOn = 0;
						StartCoroutine("FreezeReset");
						
						SoundManager.S8 = 1;

						m2Gage = 0;
						mOn = 0;
						CurrentMP -= 40;
						Static.IceHit += 1;
					}
					
					if(mOn == 3){
						Instantiate (EGrv[0], EGuide3.gameObject.transform.position, Quaternion.Euler(0, 0, 0));
						
						m3Gage = 0;
						mOn = 0;
						CurrentMP -= 60;
						Static.GrvHit += 1;
					}
				}
			}
			

			// While aiming, the guide follows the pointer on the ground plane (y -7) and EGuideX
			// is placed at z -19.5.
			if(mOn == 1){

				EGuideX.gameObject.transform.position = new Vector3 (0, -7.2f, -19.5f);
				EGuide1.gameObject.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				EGuide1.gameObject.transform.position = new Vector3(EGuide1.gameObject.transform.position.x, -7, EGuide1.gameObject.transform.position.z);
			}
			
			if(mOn == 2){

				EGuideX.gameObject.transform.position = new Vector3 (0, -7.2f, -19.5f);
				EGuide2.gameObject.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				EGuide2.gameObject.transform.position = new Vector3(EGuide2.gameObject.transform.position.x, -7, EGuide2.gameObject.transform.position.z);
			}
			
			if(mOn == 3){

				EGuideX.gameObject.transform.position = new Vector3 (0, -7.2f, -19.5f);
				EGuide3.gameObject.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				EGuide3.gameObject.transform.position = new Vector3(EGuide3.gameObject.transform.position.x, -7, EGuide3.gameObject.transform.position.z);
			}
			
			
			// With no spell aimed, all guides are parked at x 40.
			if(mOn == 0) {
				EGuide1.gameObject.transform.position = new Vector3 (40, -7, 0);
				EGuide2.gameObject.transform.position = new Vector3 (40, -7, 0);
				EGuide3.gameObject.transform.position = new Vector3 (40, -7, 0);
				EGuideX.gameObject.transform.position = new Vector3 (40, -7.2f, -19.5f);
			}
			
			
			
			// Dragging a guide below z -19.2 cancels the aim without spending the gauge or MP.
			if(EGuide1.gameObject.transform.position.z < -19.2f){mOn = 0;}
			if(EGuide2.gameObject.transform.position.z < -19.2f){mOn = 0;}
			if(EGuide3.gameObject.transform.position.z < -19.2f){mOn = 0;}
			
		} // Pause Controll
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so the freeze lasts longer if the game is paused with
	/// timeScale 0.
	/// </summary>
	IEnumerator FreezeReset(){
		yield return new WaitForSeconds(0.6f);
		Freeze.gameObject.SetActiveRecursively(false);
		MoveOn = 1;
	}
	
	/// <summary>
	/// Handles clicks on ButtonId objects in every Pause state, so the ready, pause and result
	/// buttons work while play is stopped.
	/// </summary>
	void GetKey() {
	Ray ray = Camera.mainCamera.ScreenPointToRay (Input.mousePosition);
   		if(Physics.Raycast(ray, out hit)){
		if(hit.collider.gameObject.GetComponent<ButtonId>()){
		Button = hit.collider.gameObject.GetComponent<ButtonId>();
			if(Input.GetMouseButtonDown(0)){
				// Starts play from the ready state and hides the Breaker object.
				if(Button.id == "Break"){Static.Pause = 0; Breaker.gameObject.SetActiveRecursively (false);}
				// timeScale 0 also stops the deltaTime timers and WaitForSeconds coroutines until
				// Resume or a menu choice restores it.
				if(Button.id == "Pause"){Time.timeScale = 0; SoundManager.S2 = 1; Static.Pause = 1; BtnPack.gameObject.SetActiveRecursively (true); AdMobAndroid.hideBanner(false);}
				
				// Time.timeScale is global and survives scene loads, so it is reset to 1 before
				// leaving; kill gold is paid only if no payout happened yet.
				if(Button.id == "PauseMenu"){
					Time.timeScale = 1;
					if(conce == 0){
					Static.Gold += ((killE * 10) + (killB * 100));
					Static.Gold += ( ((killE * 10) + (killB * 100) ) / 10 * Static.Reward );
					_StaticManager.GetComponent<Static>().GameSave();
					conce = 1;
					}
					SoundManager.S2 = 1; Application.LoadLevel("MainMenu");}
				if(Button.id == "PauseRetry"){
					Time.timeScale = 1;
					if(conce == 0){
					Static.Gold += ((killE * 10) + (killB * 100));
					Static.Gold += ( ((killE * 10) + (killB * 100) ) / 10 * Static.Reward );
					_StaticManager.GetComponent<Static>().GameSave();
					conce = 1;
					}
					SoundManager.S1 = 1; Application.LoadLevel("GameScene");}
				
				if(Button.id == "Resume"){Time.timeScale = 1;SoundManager.S1 = 1; Static.Pause = 0; BtnPack.gameObject.SetActiveRecursively (false); AdMobAndroid.hideBanner(true);}
				
				// Result buttons respond only after the reveal has reached stage 4.
				if(GuiCount >= 4){
				if(Button.id == "Menu"){
					if(Result == 1){
					SoundManager.S2 = 1;
					Static.uStat = 1;	// GameClear
					Application.LoadLevel("MainMenu");}
					if(Result == 2){
					SoundManager.S2 = 1;
					Application.LoadLevel("MainMenu");}}
				
				// Retry and Next both reload GameScene; after a clear Lv has already been raised,
				// so either starts the higher level.
				if(Button.id == "Retry"){SoundManager.S1 = 1; Application.LoadLevel("GameScene");}
				if(Button.id == "Next"){SoundManager.S1 = 1; Application.LoadLevel("GameScene");}}
	}
			}}}
		
	
	/// <summary>
	/// Rolls EnemyRange from 1 to 4 + ERange (Lv 1 gives 1 to 5, Lv 100 gives 1 to 104): 1 to 40
	/// spawn and count one enemy at a random point 1 to 7, higher bands may arm a wave.
	/// </summary>
	void SpawnEnemy() {
	if(sonce == 1){
		sonce = 0;
		int EnemyRange = Random.Range(1, 5 + ERange);
		int SpawnPoint = Random.Range(1, 8);
		// Only rolls 1 to 40 spawn a single enemy; Lv 1 can only roll Enemy1 (1 to 3) or Enemy2 (4
		// and 5).
		if(EnemyRange >= 1 && EnemyRange <= 40){SpawnMob += 1; CurrentMob += 1;}
		
		if(EnemyRange == 1){
			Instantiate (Enemy1, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 2){
			Instantiate (Enemy1, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 3){
			Instantiate (Enemy1, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 4){
			Instantiate (Enemy2, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 5){
			Instantiate (Enemy2, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 6){
			Instantiate (Enemy3, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 7){
			Instantiate (Enemy3, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 8){
			Instantiate (Enemy4, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 9){
			Instantiate (Enemy4, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 10){
			Instantiate (Enemy5, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		
		if(EnemyRange == 11){
			Instantiate (Enemy1, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 12){
			Instantiate (Enemy1, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 13){
			Instantiate (Enemy2, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 14){
			Instantiate (Enemy3, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 15){
			Instantiate (Enemy4, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 16){
			Instantiate (Enemy5, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		
		if(EnemyRange == 17){
			Instantiate (Enemy1, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 18){
			Instantiate (Enemy1, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 19){
			Instantiate (Enemy2, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 20){
			Instantiate (Enemy3, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 21){
			Instantiate (Enemy4, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 22){
			Instantiate (Enemy5, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 23){
			Instantiate (Enemy1, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 24){
			Instantiate (Enemy6, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 25){
			Instantiate (Enemy6, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}

		if(EnemyRange == 26){
			Instantiate (Enemy1, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 27){
			Instantiate (Enemy2, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 28){
			Instantiate (Enemy3, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 29){
			Instantiate (Enemy4, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 30){
			Instantiate (Enemy5, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 31){
			Instantiate (Enemy2, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 32){
			Instantiate (Enemy3, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 33){
			Instantiate (Enemy4, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 34){
			Instantiate (Enemy7, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 35){
			Instantiate (Enemy7, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		
		if(EnemyRange == 36){
			Instantiate (Enemy2, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 37){
			Instantiate (Enemy3, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 38){
			Instantiate (Enemy4, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 39){
			Instantiate (Enemy5, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		if(EnemyRange == 40){
			Instantiate (Enemy6, spawnPosition[SpawnPoint].position, Quaternion.Euler(0.0f, 180, 0.0f));
		}
		
		
		// Wave bands: 44 to 63 and 74 to 99 arm wave one, 83 and 93 arm wave two, only when not
		// already armed; 41 to 43, 64 to 73 and 100 up spawn nothing.
		if(EnemyRange >= 44 && EnemyRange < 54 && WaveOn1 == 0){W1 = Random.Range(1, 10); WaveOn1 = 1;}
		
		if(EnemyRange >= 54 && EnemyRange < 64 && WaveOn1 == 0){W1 = Random.Range(10, 14); WaveOn1 = 1;}
		
		if(EnemyRange >= 74 && EnemyRange < 83 && WaveOn1 == 0){W1 = Random.Range(1, 16); WaveOn1 = 1;}
		if(EnemyRange == 83 && WaveOn2 == 0){W2 = Random.Range(1, 16); WaveOn2 = 1;}
		
		if(EnemyRange >= 84 && EnemyRange < 93 && WaveOn1 == 0){W1 = Random.Range(1, 16); WaveOn1 = 1;}
		if(EnemyRange == 93 && WaveOn2 == 0){W2 = Random.Range(1, 16); WaveOn2 = 1;}
		
		if(EnemyRange >= 94 && EnemyRange < 100 && WaveOn1 == 0){W1 = Random.Range(14, 16); WaveOn1 = 1;}
		
		
		
		sonce = 0; }
	}
	
		/// <summary>
		/// Each call while armed spawns one group chosen by W1 and counts it; once Counter1 reaches
		/// CRange the next call spawns nothing, disarms and resets the counter. Example: CRange 1
		/// gives one group, then disarm.
		/// </summary>
		void SpawnWave1() { 
		if(WaveOn1 == 1) {
			if(Counter1 < CRange) {
				if(wonce1 == 1){
					wonce1 = 0;
					if(W1 == 1 || W1 == 2 || W1 == 3){
			      SpawnMob += 7; CurrentMob += 7;
					Instantiate (Enemy1, spawnPosition[1].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[2].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[3].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[4].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[5].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[6].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[7].position, Quaternion.Euler(0.0f, 180, 0.0f));
					}
					if(W1 == 4 || W1 == 5 || W1 == 6){
			      SpawnMob += 8; CurrentMob += 8;
					Instantiate (Enemy2, spawnPosition[1].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[2].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[3].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[4].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[11].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[12].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[13].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[14].position, Quaternion.Euler(0.0f, 180, 0.0f));
					}
					if(W1 == 7 || W1 == 8 || W1 == 9){
			      SpawnMob += 4; CurrentMob += 4;
					Instantiate (Enemy3, spawnPosition[1].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy3, spawnPosition[2].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy3, spawnPosition[3].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy3, spawnPosition[4].position, Quaternion.Euler(0.0f, 180, 0.0f));
					}
					if(W1 == 10 || W1 == 11 || W1 == 12){
			      SpawnMob += 7; CurrentMob += 7;
					Instantiate (Enemy4, spawnPosition[1].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[2].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[3].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[4].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[5].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[6].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[7].position, Quaternion.Euler(0.0f, 180, 0.0f));
					}
					if(W1 == 13){
			      SpawnMob += 4; CurrentMob += 4;
					Instantiate (Enemy5, spawnPosition[1].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy5, spawnPosition[2].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy5, spawnPosition[3].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy5, spawnPosition[4].position, Quaternion.Euler(0.0f, 180, 0.0f));
					}
					if(W1 == 14){
			      // These groups add nine to SpawnMob but three to CurrentMob, so three enemies
			      // advance the spawn total by nine.
			      SpawnMob += 9; CurrentMob += 3;
					Instantiate (Enemy6, spawnPosition[5].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy6, spawnPosition[6].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy6, spawnPosition[7].position, Quaternion.Euler(0.0f, 180, 0.0f));
					// Adding 100 puts Counter1 past any CRange (at most 10), so this wave spawns
					// one group then disarms.
					Counter1 += 100;
					}
					if(W1 == 15){
			      SpawnMob += 9; CurrentMob += 3;
					Instantiate (Enemy7, spawnPosition[5].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy7, spawnPosition[6].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy7, spawnPosition[7].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Counter1 += 100;
					}
					Counter1 += 1;
					wonce1 = 0;}
			} else { WaveOn1 = 0; Counter1 = 0;}
		}
	}
	
	/// <summary>
	/// Same logic as SpawnWave1 using W2, Counter2 and WaveOn2, which only SpawnEnemy's rolls of 83
	/// and 93 arm.
	/// </summary>
	void SpawnWave2() {

	if(WaveOn2 >= 1){
		if(Counter2 < CRange) {
			if(wonce2 == 1){
				wonce2 = 0;
				if(W2 == 1 || W2 == 2 || W2 == 3){
			    SpawnMob += 7; CurrentMob += 7;
					Instantiate (Enemy1, spawnPosition[1].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[2].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[3].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[4].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[5].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[6].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy1, spawnPosition[7].position, Quaternion.Euler(0.0f, 180, 0.0f));
				}
					if(W2 == 4 || W2 == 5 || W2 == 6){
			      SpawnMob += 8; CurrentMob += 8;
					Instantiate (Enemy2, spawnPosition[1].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[2].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[3].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[4].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[11].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[12].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[13].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy2, spawnPosition[14].position, Quaternion.Euler(0.0f, 180, 0.0f));
					}
					if(W2 == 7 || W2 == 8 || W2 == 9){
			      SpawnMob += 4; CurrentMob += 4;
					Instantiate (Enemy3, spawnPosition[1].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy3, spawnPosition[2].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy3, spawnPosition[3].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy3, spawnPosition[4].position, Quaternion.Euler(0.0f, 180, 0.0f));
					}
					if(W2 == 10 || W2 == 11 || W2 == 12){
			      SpawnMob += 7; CurrentMob += 7;
					Instantiate (Enemy4, spawnPosition[1].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[2].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[3].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[4].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[5].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[6].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy4, spawnPosition[7].position, Quaternion.Euler(0.0f, 180, 0.0f));
					}
					if(W2 == 13){
			      SpawnMob += 4; CurrentMob += 4;
					Instantiate (Enemy5, spawnPosition[1].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy5, spawnPosition[2].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy5, spawnPosition[3].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy5, spawnPosition[4].position, Quaternion.Euler(0.0f, 180, 0.0f));
					}
					if(W2 == 14){
			      SpawnMob += 9; CurrentMob += 3;
					Instantiate (Enemy6, spawnPosition[5].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy6, spawnPosition[6].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy6, spawnPosition[7].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Counter2 += 100;
					}
					if(W2 == 15){
			      SpawnMob += 9; CurrentMob += 3;
					Instantiate (Enemy7, spawnPosition[5].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy7, spawnPosition[6].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Instantiate (Enemy7, spawnPosition[7].position, Quaternion.Euler(0.0f, 180, 0.0f));
					Counter2 += 100;
					}
				Counter2 += 1;
				wonce2 = 0;}
		} else { WaveOn2 = 0; Counter2 = 0;}
		
		}
	}
}
