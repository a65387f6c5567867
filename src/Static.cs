/*
 * Holds the player's progress in public static fields that any script can read and change, and
 * persists it through PlayerPrefs. Start either seeds first-run defaults or calls Load, depending
 * on the saved "On" flag. It then marks the save as existing and derives MaxHP, MaxMP and the two
 * fire intervals. Each frame, Update runs Billing, which turns purchase flags raised on the
 * InAppBilling component into Gold or Gem, then Gizmo, which mirrors and clamps the statics, then
 * Delete, which wipes the save when DeleteClear is set. Save, GameSave and FxSave each write a
 * different subset of keys.
 */
using UnityEngine;
using System;

public class Static : MonoBehaviour {

	/// <summary>
	/// Found by name in Start and read by Billing every frame, so an object named _InAppBilling
	/// with an InAppBilling component must exist in the scene for Update to run.
	/// </summary>
	GameObject _InAppBilling;
 	
	//캐릭터 상태
	static public int Lv;
	/// <summary>
	/// These are static, so every script and every scene shares one copy. Upgrade levels start at 1
	/// on a fresh save, and Gizmo raises any value at or below 0 back to 1.
	/// </summary>
	static public int Gold;
	static public int Gem;
	static public int Pow;
	static public int Knock;
	static public int Reward;
	static public int Spd;
	static public int Cri;
	static public int Multi;
	static public int SubPow;
	static public int SubSpd;
	static public int SubPoison;
	static public int SubSlow;
	static public int SubIce;
	static public int SubSniper;
	static public int HpMax;
	static public int MpMax;
	static public int HpRegen;
	static public int MpRegen;
	static public int FireRange;
	static public int IcedRange;
	static public int GrvDmg;
	static public int FireDmg;
	static public int IcedTime;
	static public int GrvTime;
	
	// 포션
	static public int Sub1;
	static public int Sub2;
	
	//퀘스트
	static public int QuestE;
	static public int QuestB;
	static public int QuestG;
	static public int QuestL;
	static public int QuestFire;
	static public int QuestIce;
	static public int QuestGrv;
	
	// Kill
	static public int KillE;
	static public int KillB;
	static public int FireHit;
	static public int IceHit;
	static public int GrvHit;
	
	//Start Gold
	static public int Ad;
	static public int AdCount;

	// 사운드
	static public int FxOff;

	// 게임 오버
	static public int Pause;

	// 게임 상태
	static public int uStat;
	static public int MaxHP;
	static public int MaxMP;

	// enemy 죽었는지 체크
	static public int EnemyDeadCheck;

	// 멀티
	static public int gOn;

	//무료 코인
	static public int fOn1;
	static public int fOn2;
	static public int fOn3;
	static public int fOn4;
	
	/// <summary>
	/// Year, month and day of the last free-gold claim, or of the first launch. They are stored in
	/// PlayerPrefs as ints and held here as floats, and Gizmo shows them as f3..f1 next to today's
	/// t3..t1.
	/// </summary>
	static public float F3;
	static public float F2;
	static public float F1;
	
	//포탑 쿨타임
	static public float BRate;
	static public float BRateS;
	
		//현재 상태
	public int lv;
	/// <summary>
	/// Instance mirrors of the statics, refreshed every frame by Gizmo. The copy runs only one way,
	/// so editing these fields never changes the statics.
	/// </summary>
	public int gold;
	public int gem;
	public int pow;
	public int knock;
	public int reward;
	public int spd;
	public int cri;
	public int multi;
	public int subpow;
	public int subspd;
	public int subpoison;
	public int subslow;
	public int subice;
	public int subsniper;
	public int hpmax;
	public int mpmax;
	public int hpregen;
	public int mpregen;
	public int firerange;
	public int firedmg;
	public int icerange;
	public int icetime;
	public int grvdmg;
	public int grvtime;
	public int sub1;
	public int sub2;
	public int queste;
	public int questb;
	public int questg;
	public int questl;
	public int questfire;
	public int questice;
	public int questgrv;
	public int kille;
	public int killb;
	public int firehit;
	public int icehit;
	public int grvhit;
	public float f3;
	public float f2;
	public float f1;
	
	/// <summary>
	/// Today's year, month and day, set by Gizmo each frame beside the stored f3..f1.
	/// </summary>
	public float t3;
	public float t2;
	public float t1;
	
	public float brate;
	public float brates;
	
	/// <summary>
	/// Equals 1 once a save exists. Start reads it from PlayerPrefs to choose between the defaults
	/// and Load.
	/// </summary>
	public int On;
	/// <summary>
	/// Setting this to 1 makes the next Delete call, which Update runs, zero and persist every
	/// stat. It then returns to 0, so the wipe happens once.
	/// </summary>
	public int DeleteClear; //저장정보 삭제
	public int pause;
	public int ustat;
	
	/// <summary>
	/// Awake runs before Start, so these intervals use whatever Spd and SubSpd the statics already
	/// hold. On the very first load those are 0, giving 0.86 and 2.2. Start recomputes both after
	/// loading.
	/// </summary>
	void Awake () {
		Pause = 0;
		// Each Spd level takes 0.04 off the turret interval: Spd 1 gives 0.82 and Spd 10 gives
		// 0.46. Above Spd 21 the result is negative.
		BRate = 0.86f-Spd*0.04f;
		// Each SubSpd level takes 0.08 off: SubSpd 1 gives 2.12 and SubSpd 10 gives 1.4.
		BRateS = 2.2f-SubSpd*0.08f;
		
	}
	
	void Start () {

		// Runs fixed 1280x800 fullscreen. vSync is turned off so that the 60 fps target takes
		// effect.
		Screen.SetResolution(1280, 800, true);
		QualitySettings.vSyncCount = 0;
   		Application.targetFrameRate = 60;
		
		_InAppBilling = GameObject.Find("_InAppBilling");
		
		// GetInt returns 0 for a missing key, so a first launch takes the defaults branch.
		On = PlayerPrefs.GetInt("On");
		
		// Time.timeScale persists across scene loads, so this undoes a pause left by a previous
		// scene.
		Time.timeScale = 1;
		if(On!=1)
		{
			// First run: only these stats get nonzero values, and all others keep their default of
			// 0. Gem starts at 2.
			Lv = 1;
			Gold = 0;
			Gem = 2;
			Pow = 1;
			Spd = 1;
			Multi = 1;
			SubPow = 1;
			SubSpd = 1;
			FireRange = 1;
			IcedRange = 1;
			GrvDmg = 1;
			FireDmg = 1;
			IcedTime = 1;
			GrvTime = 1;
			PlayerPrefs.SetInt("Lv",Lv);
			PlayerPrefs.SetInt("Gold",Gold);
			PlayerPrefs.SetInt("Gem",Gem);
			PlayerPrefs.SetInt("Pow",Pow);
			PlayerPrefs.SetInt("Spd",Spd);
			PlayerPrefs.SetInt("Multi",Multi);
			PlayerPrefs.SetInt("SubPow",SubPow);
			PlayerPrefs.SetInt("SubSpd",SubSpd);
			PlayerPrefs.SetInt("FireRange",FireRange);
			PlayerPrefs.SetInt("FireDmg",FireDmg);
			PlayerPrefs.SetInt("IcedRange",IcedRange);
			PlayerPrefs.SetInt("IcedTime",IcedTime);
			PlayerPrefs.SetInt("GrvDmg",GrvDmg);
			PlayerPrefs.SetInt("GrvTime",GrvTime);
			// The first-launch date is saved as the last free-gold date, then read back so F3..F1
			// match the stored ints.
			PlayerPrefs.SetInt("F3",DateTime.Now.Year);
			PlayerPrefs.SetInt("F2",DateTime.Now.Month);
			PlayerPrefs.SetInt("F1",DateTime.Now.Day);
			F3 = PlayerPrefs.GetInt("F3");
			F2 = PlayerPrefs.GetInt("F2");
			F1 = PlayerPrefs.GetInt("F1");
		}
		else if(On==1)
		{
			Load();
		}
	
	
		// Set after either branch, so every later launch calls Load.
		On=1;
		PlayerPrefs.SetInt("On",On);
		
		// Each HpMax level adds 20 and each MpMax level adds 10 to a base of 20: HpMax 3 gives 80,
		// and MpMax 3 gives 50.
		MaxHP = 20+HpMax*20;
		MaxMP = 20+MpMax*10;
		
		BRate = 0.86f-Spd*0.04f;
		BRateS = 2.2f-SubSpd*0.08f;
	}
	
	void Update () {
		
		// Billing runs first, so purchase grants land before Gizmo mirrors and clamps them. Delete
		// runs last, so its zeros are clamped only on the next frame, when Lv 0 becomes 1.
		Billing();
		
		Gizmo();
		
		Delete();
		
	}
	
	void Billing () {
		
		// Each product flag is consumed once. The grant is added, Gold or Gem and Ad are written
		// to PlayerPrefs at once, and the flag is cleared so the next frame does not grant it
		// again. The ehs flags add Gold and the wpa flags add Gem.
		if(_InAppBilling.GetComponent<InAppBilling>().ehs1==true)
		{
			Gold += 20000;
			// Any purchase sets Ad to 1 and saves it, and Load reads it back.
			Ad=1;
			PlayerPrefs.SetInt("Gold",Gold);
			PlayerPrefs.SetInt("Ad",Ad);
			
			_InAppBilling.GetComponent<InAppBilling>().ehs1=false;
		}
		if(_InAppBilling.GetComponent<InAppBilling>().ehs2==true)
		{
			Gold += 80000;
			Ad=1;
			PlayerPrefs.SetInt("Gold",Gold);
			PlayerPrefs.SetInt("Ad",Ad);
			
			_InAppBilling.GetComponent<InAppBilling>().ehs2=false;
		}
		if(_InAppBilling.GetComponent<InAppBilling>().ehs3==true)
		{
			Gold += 160000;
			Ad=1;
			PlayerPrefs.SetInt("Gold",Gold);
			PlayerPrefs.SetInt("Ad",Ad);
			
			_InAppBilling.GetComponent<InAppBilling>().ehs3=false;
		}
		
		
		if(_InAppBilling.GetComponent<InAppBilling>().wpa1==true)
		{
			Gem += 30;
			Ad=1;
			PlayerPrefs.SetInt("Gem",Gem);
			PlayerPrefs.SetInt("Ad",Ad);
			
			_InAppBilling.GetComponent<InAppBilling>().wpa1=false;
		}
		if(_InAppBilling.GetComponent<InAppBilling>().wpa2==true)
		{
			Gem += 120;
			Ad=1;
			PlayerPrefs.SetInt("Gem",Gem);
			PlayerPrefs.SetInt("Ad",Ad);
			
			_InAppBilling.GetComponent<InAppBilling>().wpa2=false;
		}
		if(_InAppBilling.GetComponent<InAppBilling>().wpa3==true)
		{
			Gem += 400;
			Ad=1;
			PlayerPrefs.SetInt("Gem",Gem);
			PlayerPrefs.SetInt("Ad",Ad);
			
			_InAppBilling.GetComponent<InAppBilling>().wpa3=false;
		}
		
	}
	/// <summary>
	/// The grant depends on the level band: Lv 49 gets 2000, Lv 50 to 99 gets 10000, and Lv 100 and
	/// above gets 50000. Today is then stored as the claim date and read back into F3..F1.
	/// </summary>
	public void GoldGet()
	{
		if(Lv<50){Gold += 2000;}
		if(Lv>=50 && Lv<100){Gold += 10000;}
		if(Lv>=100){Gold += 50000;}
		
		PlayerPrefs.SetInt("Gold",Gold);
		PlayerPrefs.SetInt("F3",DateTime.Now.Year);
		PlayerPrefs.SetInt("F2",DateTime.Now.Month);
		PlayerPrefs.SetInt("F1",DateTime.Now.Day);
		F3 = PlayerPrefs.GetInt("F3");
		F2 = PlayerPrefs.GetInt("F2");
		F1 = PlayerPrefs.GetInt("F1");
		
	}
	
	//로딩
	public void Load()
	{
		// Reads every persisted key back into the statics. Missing keys read as 0, which Gizmo
		// then raises to 1 for the floored upgrade stats. Ad, On and FxOff are read only here.
		Ad = PlayerPrefs.GetInt("Ad");
		On = PlayerPrefs.GetInt("On");
		FxOff = PlayerPrefs.GetInt("FxOff");
		Lv = PlayerPrefs.GetInt("Lv");
		Gold = PlayerPrefs.GetInt("Gold");
		Gem = PlayerPrefs.GetInt("Gem");
		Pow = PlayerPrefs.GetInt("Pow");
		Knock = PlayerPrefs.GetInt("Knock");
		Reward = PlayerPrefs.GetInt("Reward");
		Spd = PlayerPrefs.GetInt("Spd");
		Cri = PlayerPrefs.GetInt("Cri");
		Multi = PlayerPrefs.GetInt("Multi");
		SubPow = PlayerPrefs.GetInt("SubPow");
		SubSpd = PlayerPrefs.GetInt("SubSpd");
		SubPoison = PlayerPrefs.GetInt("SubPoison");
		SubSlow = PlayerPrefs.GetInt("SubSlow");
		SubIce = PlayerPrefs.GetInt("SubIce");
		SubSniper = PlayerPrefs.GetInt("SubSniper");
		HpMax = PlayerPrefs.GetInt("HpMax");
		MpMax = PlayerPrefs.GetInt("MpMax");
		HpRegen = PlayerPrefs.GetInt("HpRegen");
		MpRegen = PlayerPrefs.GetInt("MpRegen");
		FireRange = PlayerPrefs.GetInt("FireRange");
		FireDmg = PlayerPrefs.GetInt("FireDmg");
		IcedRange = PlayerPrefs.GetInt("IcedRange");
		IcedTime = PlayerPrefs.GetInt("IcedTime");
		GrvDmg = PlayerPrefs.GetInt("GrvDmg");
		GrvTime = PlayerPrefs.GetInt("GrvTime");
		Sub1 = PlayerPrefs.GetInt("Sub1");
		Sub2 = PlayerPrefs.GetInt("Sub2");
		QuestE = PlayerPrefs.GetInt("QuestE");
		QuestB = PlayerPrefs.GetInt("QuestB");
		QuestG = PlayerPrefs.GetInt("QuestG");
		QuestL = PlayerPrefs.GetInt("QuestL");
		QuestFire = PlayerPrefs.GetInt("QuestFire");
		QuestIce = PlayerPrefs.GetInt("QuestIce");
		QuestGrv = PlayerPrefs.GetInt("QuestGrv");
		KillE = PlayerPrefs.GetInt("KillE");
		KillB = PlayerPrefs.GetInt("KillB");
		FireHit = PlayerPrefs.GetInt("FireHit");
		IceHit = PlayerPrefs.GetInt("IceHit");
		GrvHit = PlayerPrefs.GetInt("GrvHit");
		gOn = PlayerPrefs.GetInt("gOn");
		fOn1 = PlayerPrefs.GetInt("fOn1");
		fOn2 = PlayerPrefs.GetInt("fOn2");
		fOn3 = PlayerPrefs.GetInt("fOn3");
		fOn4 = PlayerPrefs.GetInt("fOn4");
		
		F3 = PlayerPrefs.GetInt("F3");
		F2 = PlayerPrefs.GetInt("F2");
		F1 = PlayerPrefs.GetInt("F1");
	}
	
	// 옵션에서의 사운드 세이브
	public void FxSave()
	{
		// Writes only the sound setting, independently of Save.
		PlayerPrefs.SetInt("FxOff",FxOff);
	}
			
	// 저장
	public void GameSave()
	{
		// Writes only the level, the currencies and the kill and hit counters; upgrade stats,
		// quests and flags need Save. It ends by reading F3..F1 back from PlayerPrefs without
		// writing them.
		PlayerPrefs.SetInt("Lv",Lv);
		PlayerPrefs.SetInt("Gold",Gold);
		PlayerPrefs.SetInt("Gem",Gem);
		
		PlayerPrefs.SetInt("KillE",KillE);
		PlayerPrefs.SetInt("KillB",KillB);
		PlayerPrefs.SetInt("FireHit",FireHit);
		PlayerPrefs.SetInt("IceHit",IceHit);
		PlayerPrefs.SetInt("GrvHit",GrvHit);
		
		F3 = PlayerPrefs.GetInt("F3");
		F2 = PlayerPrefs.GetInt("F2");
		F1 = PlayerPrefs.GetInt("F1");
	}
	
	public void Save()
	{
		// Writes stats, potions, quests and flags, and marks the save as existing. It does not
		// write the kill and hit counters, Ad or the date keys; those are written by GameSave,
		// Billing and GoldGet.
		On=1;
		PlayerPrefs.SetInt("On",On);
		PlayerPrefs.SetInt("Lv",Lv);
		PlayerPrefs.SetInt("Gold",Gold);
		PlayerPrefs.SetInt("Gem",Gem);
		
		PlayerPrefs.SetInt("Pow",Pow);
		PlayerPrefs.SetInt("Knock",Knock);
		PlayerPrefs.SetInt("Reward",Reward);
		PlayerPrefs.SetInt("Spd",Spd);
		PlayerPrefs.SetInt("Cri",Cri);
		PlayerPrefs.SetInt("Multi",Multi);
		PlayerPrefs.SetInt("SubPow",SubPow);
		PlayerPrefs.SetInt("SubSpd",SubSpd);
		PlayerPrefs.SetInt("SubPoison",SubPoison);
		PlayerPrefs.SetInt("SubSlow",SubSlow);
		PlayerPrefs.SetInt("SubIce",SubIce);
		PlayerPrefs.SetInt("SubSniper",SubSniper);
		PlayerPrefs.SetInt("HpMax",HpMax);
		PlayerPrefs.SetInt("MpMax",MpMax);
		PlayerPrefs.SetInt("HpRegen",HpRegen);
		PlayerPrefs.SetInt("MpRegen",MpRegen);
		PlayerPrefs.SetInt("FireRange",FireRange);
		PlayerPrefs.SetInt("IcedRange",IcedRange);
		PlayerPrefs.SetInt("GrvDmg",GrvDmg);
		PlayerPrefs.SetInt("FireDmg",FireDmg);
		PlayerPrefs.SetInt("IcedTime",IcedTime);
		PlayerPrefs.SetInt("GrvTime",GrvTime);
		PlayerPrefs.SetInt("Sub1",Sub1);
		PlayerPrefs.SetInt("Sub2",Sub2);
		PlayerPrefs.SetInt("QuestE",QuestE);
		PlayerPrefs.SetInt("QuestB",QuestB);
		PlayerPrefs.SetInt("QuestG",QuestG);
		PlayerPrefs.SetInt("QuestL",QuestL);
		PlayerPrefs.SetInt("QuestFire",QuestFire);
		PlayerPrefs.SetInt("QuestIce",QuestIce);
		PlayerPrefs.SetInt("QuestGrv",QuestGrv);
		PlayerPrefs.SetInt("gOn",gOn);
		
		PlayerPrefs.SetInt("fOn1",fOn1);
		PlayerPrefs.SetInt("fOn2",fOn2);
		PlayerPrefs.SetInt("fOn3",fOn3);
		PlayerPrefs.SetInt("fOn4",fOn4);
	}
	
	// 저장정보 삭제
	public void Delete()
	{
		// Zeroes the statics and persists the zeros, including On = 0, so the next launch takes
		// Start's first-run defaults. Ad, FxOff, AdCount and the date keys are left as they are.
		if(DeleteClear == 1)
		{
			On = 0;
			Lv = 0;
			Gold = 0;
			Gem = 0;
			Pow = 0;
			Knock = 0;
			Reward = 0;
			Spd = 0;
			Cri = 0;
			Multi = 0;
			SubPow = 0;
			SubSpd = 0;
			SubPoison = 0;
			SubSlow = 0;
			SubIce = 0;
			SubSniper = 0;
			HpMax = 0;
			MpMax = 0;
			HpRegen = 0;
			MpRegen = 0;
			FireRange = 0;
			FireDmg = 0;
			IcedRange = 0;
			IcedTime = 0;
			GrvDmg = 0;
			GrvTime = 0;
			Sub1 = 0;
			Sub2 = 0;
			QuestE = 0;
			QuestB = 0;
			QuestG = 0;
			QuestL = 0;
			QuestFire = 0;
			QuestIce = 0;
			QuestGrv = 0;
			KillE = 0;
			KillB = 0;
			FireHit = 0;
			IceHit = 0;
			GrvHit = 0;
			
			gOn = 0;
        	fOn1 = 0;
        	fOn2 = 0;
        	fOn3 = 0;
        	fOn4 = 0;
			
			PlayerPrefs.SetInt("On",On);
			PlayerPrefs.SetInt("Lv",Lv);
			PlayerPrefs.SetInt("Gold",Gold);
			PlayerPrefs.SetInt("Gem",Gem);
			PlayerPrefs.SetInt("Pow",Pow);
			PlayerPrefs.SetInt("Knock",Knock);
			PlayerPrefs.SetInt("Reward",Reward);
			PlayerPrefs.SetInt("Spd",Spd);
			PlayerPrefs.SetInt("Cri",Cri);
			PlayerPrefs.SetInt("Multi",Multi);
			PlayerPrefs.SetInt("SubPow",SubPow);
			PlayerPrefs.SetInt("SubSpd",SubSpd);
			PlayerPrefs.SetInt("SubPoison",SubPoison);
			PlayerPrefs.SetInt("SubSlow",SubSlow);
			PlayerPrefs.SetInt("SubIce",SubIce);
			PlayerPrefs.SetInt("SubSniper",SubSniper);
			PlayerPrefs.SetInt("HpMax",HpMax);
			PlayerPrefs.SetInt("MpMax",MpMax);
			PlayerPrefs.SetInt("HpRegen",HpRegen);
			PlayerPrefs.SetInt("MpRegen",MpRegen);
			PlayerPrefs.SetInt("FireRange",FireRange);
			PlayerPrefs.SetInt("FireDmg",FireDmg);
			PlayerPrefs.SetInt("IcedRange",IcedRange);
			PlayerPrefs.SetInt("IcedTime",IcedTime);
			PlayerPrefs.SetInt("GrvDmg",GrvDmg);
			PlayerPrefs.SetInt("GrvTime",GrvTime);
			PlayerPrefs.SetInt("Sub1",Sub1);
			PlayerPrefs.SetInt("Sub2",Sub2);
			PlayerPrefs.SetInt("QuestE",QuestE);
			PlayerPrefs.SetInt("QuestB",QuestB);
			PlayerPrefs.SetInt("QuestG",QuestG);
			PlayerPrefs.SetInt("QuestL",QuestL);
			PlayerPrefs.SetInt("QuestFire",QuestFire);
			PlayerPrefs.SetInt("QuestIce",QuestIce);
			PlayerPrefs.SetInt("QuestGrv",QuestGrv);
			PlayerPrefs.SetInt("KillE",KillE);
			PlayerPrefs.SetInt("KillB",KillB);
			PlayerPrefs.SetInt("FireHit",FireHit);
			PlayerPrefs.SetInt("IceHit",IceHit);
			PlayerPrefs.SetInt("GrvHit",GrvHit);
			
			PlayerPrefs.SetInt("gOn",gOn);
			
			PlayerPrefs.SetInt("fOn1",fOn1);
			PlayerPrefs.SetInt("fOn2",fOn2);
			PlayerPrefs.SetInt("fOn3",fOn3);
			PlayerPrefs.SetInt("fOn4",fOn4);
			
			// Cleared so the wipe runs once per request, not every frame.
			DeleteClear=0;
		}
		
		
	}
	
	void Gizmo()
	{
		// Copies the statics into the instance fields first and enforces floors and caps after. A
		// mirror can therefore show a value for one frame before it is clamped.
		pause = Pause;
		ustat = uStat;
		
		f3 = F3;
		f2 = F2;
		f1 = F1;
		
		t3 = DateTime.Now.Year;
		t2 = DateTime.Now.Month;
		t1 = DateTime.Now.Day;
		
		lv = Lv;
		gold = Gold;
		gem = Gem;
		pow = Pow;
		spd = Spd;
		knock = Knock;
		cri = Cri;
		reward = Reward;
		multi = Multi;
		subpow = SubPow;
		subspd = SubSpd;
		subpoison = SubPoison;
		subslow = SubSlow;
		subice = SubIce;
		subsniper = SubSniper;
		hpmax = HpMax;
		mpmax = MpMax;
		hpregen = HpRegen;
		mpregen = MpRegen;
		firerange = FireRange;
		firedmg = FireDmg;
		icerange = IcedRange;
		icetime = IcedTime;
		grvdmg = GrvDmg;
		grvtime = GrvTime;
		sub1 = Sub1;
		sub2 = Sub2;
		queste = QuestE;
		questb = QuestB;
		questg = QuestG;
		questl = QuestL;
		questfire = QuestFire;
		questice = QuestIce;
		questgrv = QuestGrv;
		kille = KillE;
		killb = KillB;
		firehit = FireHit;
		icehit = IceHit;
		grvhit = GrvHit;
		
		brate = BRate;
		brates = BRateS;
		
		// Currencies floor at 0. Upgrade levels floor at 1, to match the first-run defaults, so a
		// zeroed or missing stat acts as level 1.
		if(Gold<=0) {Gold=0;}
		if(Gem<=0) {Gem=0;}	
		if(Lv<=0) {Lv=1;}
		if(Pow<=0) {Pow=1;}
		if(Spd<=0) {Spd=1;}
		if(Multi<=0) {Multi=1;}
		if(SubPow<=0) {SubPow=1;}	
		if(SubSpd<=0) {SubSpd=1;}	
		if(FireRange<=0) {FireRange=1;}
		if(IcedRange<=0) {IcedRange=1;}
		if(GrvDmg<=0) {GrvDmg=1;}
		if(FireDmg<=0) {FireDmg=1;}	
		if(IcedTime<=0) {IcedTime=1;}	
		if(GrvTime<=0) {GrvTime=1;}
		
		// Quest progress caps: QuestE at 40, QuestB at 20 and the three element quests at 9.
		// QuestG and QuestL have no cap here.
		if(QuestE>40) {QuestE=40;}
		if(QuestB>20) {QuestB=20;}
		
		if(QuestFire>9) {QuestFire=9;}
		if(QuestIce>9) {QuestIce=9;}
		if(QuestGrv>9) {QuestGrv=9;}
		
	}
	
}
