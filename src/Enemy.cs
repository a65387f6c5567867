/*
 * Runs one enemy. Start scales HP by Static.Lv and sets HP bar offsets per Type. Each unpaused
 * frame with GameManager.MoveOn at 1, it walks toward a per-type stop x and then attacks. Bullets
 * and trigger zones raise integer flags, and Update turns a flag set to 1 into a visible effect,
 * moves it to 2 and starts a coroutine that clears it after a delay. Freeze flags and a gravity
 * zone block both Move and Attack. Damage from shots, zones and poison goes through Hit, which
 * runs the death bookkeeping once and updates GameManager and Static counters.
 */
using System.Collections;
using UnityEngine;

public class Enemy : MonoBehaviour
{

    /// <summary>
    /// Per-weapon hit gates set by Type 11 and Type 12 shots; while a gate is 1, those shots skip
    /// this enemy.
    /// </summary>
    public int HitOn1;
    public int HitOn2;
    public int AttackOn;
    public int CriOn;
    /// <summary>
    /// KnuckOn is 0 for none, 1 for a push by Static.Knock, or 2 for a push by Static.SubSniper.
    /// KnuckTime must be 1 for any push to run.
    /// </summary>
    public int KnuckOn;
    public int KnuckTime = 1;
    /// <summary>
    /// Iced, Slowed and Poisoned use 0 for off, 1 when requested by a bullet, and 2 when active
    /// with a reset coroutine running.
    /// </summary>
    public int Iced;
    public int Slowed;
    public int Poisoned;
    /// <summary>
    /// Set by OnTriggerEnter: MFireOn for 0.6 s after a fire hit, MIcedOn while an ice zone freezes
    /// the enemy. Either one halts Move, Attack and knockback, and MIcedOn also halts gravity
    /// drift.
    /// </summary>
    public int MFireOn;
    public int MIcedOn;

    public int BaseHP;
    public int HP;
    public int Damage;

    public int Type;

    private int MaxHP;
    private int Once;
    private float Spd;
    
    public GameObject mBullet;
    public GameObject mBomb;
    
    /// <summary>
    /// The gravity zone holding this enemy, set on entering a GrvZone trigger. Unity compares it
    /// equal to null again once that zone object is destroyed.
    /// </summary>
    public GameObject Grv;

    public GameObject HpBar;
    /// <summary>
    /// Per-type offsets of the HP bar from its parent; types outside 1 to 7 keep 0.
    /// </summary>
    private float xpos;
    private float zpos;
    private float Gage;
    private float hp;
    private float maxhp;

    public GameObject pCritical;
    private float tmpCri;

    public GameObject pFrozen;

    public GameObject pLime;

    public GameObject pPoison;
    private float tmpPoison;
  
    private float tmpGrv;

    public GameObject DeadFX;
    public GameObject HitFX;

    private void Start()
    {
        // Example: BaseHP 50 at Static.Lv 3 gives 150, which also becomes MaxHP and the float
        // maxhp used for the bar ratio.
        HP = BaseHP * Static.Lv;
        MaxHP = HP;
        maxhp = HP;

        pFrozen.gameObject.SetActiveRecursively(false);
        pLime.gameObject.SetActiveRecursively(false);
        pPoison.gameObject.SetActiveRecursively(false);

        if (Type == 1)
        {
            xpos = 0.06f;
            zpos = -0.36f;
        }
        if (Type == 2)
        {
            xpos = -0.18f;
            zpos = -0.96f;
        }
        if (Type == 3)
        {
            xpos = -0.18f;
            zpos = -1.8f;
        }
        if (Type == 4)
        {
            xpos = -0.24f;
            zpos = -0.6f;
        }
        if (Type == 5)
        {
            xpos = -0.24f;
            zpos = -0.36f;
        }
        if (Type == 6)
        {
            xpos = -0.0f;
            zpos = -2.856f;
        }
        if (Type == 7)
        {
            xpos = -0.96f;
            zpos = -2.16f;
        }
    }
		
	private void Update()
	{
        if (Static.Pause == 0)
        {

            // Each type moves at its own Spd until it reaches its stop x, then attacks from there
            // on. The stop x is -9.8 for most types, 0 for Type 4 and 6 for Type 7. The check uses
            // world x, while movement runs along local right.
            if (GameManager.MoveOn == 1)
            {
                if (Type == 1)
                {
                    if (gameObject.transform.position.x > -9.8f)
                    {
                        Spd = 4.0f;
                        Move();
                    }
                    else
                    {
                        Attack();
                    }
                }
                if (Type == 2)
                {
                    if (gameObject.transform.position.x > -9.8f)
                    {
                        Spd = 8.0f;
                        Move();
                    }
                    else
                    {
                        Attack();
                    }
                }
                if (Type == 3)
                {
                    if (gameObject.transform.position.x > -9.8f)
                    {
                        Spd = 3.0f;
                        Move();
                    }
                    else
                    {
                        Attack();
                    }
                }
                if (Type == 4)
                {
                    if (gameObject.transform.position.x > 0f)
                    {
                        Spd = 4.0f;
                        Move();
                    }
                    else
                    {
                        Attack();
                    }
                }
                if (Type == 5)
                {
                    if (gameObject.transform.position.x > -9.8f)
                    {
                        Spd = 8.0f;
                        Move();
                    }
                    else
                    {
                        Attack();
                    }
                }
                if (Type == 6)
                {
                    if (gameObject.transform.position.x > -9.8f)
                    {
                        Spd = 4.0f;
                        Move();
                    }
                    else
                    {
                        Attack();
                    }
                }
                if (Type == 7)
                {
                    if (gameObject.transform.position.x > 6.0f)
                    {
                        Spd = 2.0f;
                        Move();
                    }
                    else
                    {
                        Attack();
                    }
                }


                // tmpCri only advances when CriOn is cleared. After a quiet spell CriOn drops to 0
                // on the next frame, but within 0.6 s of the last clear it stays 1 and Critical
                // cannot fire.
                if (CriOn == 1 && Time.time - tmpCri > 0.6f)
                {
                    CriOn = 0;
                    tmpCri = Time.time;
                }
                
                // While the gate is 1, a new coroutine starts every frame, and the first to finish
                // clears it about 0.2 s after the hit.
                if (HitOn1 == 1)
                {
                    StartCoroutine("HitReset1");
                }

                if (HitOn2 == 1)
                {
                    StartCoroutine("HitReset2");
                }

                // Pushes along local left each frame. KnuckReset clears KnuckOn and KnuckTime
                // after 0.1 s, and KnuckReset2 restores KnuckTime from 0.2 s on, so each push
                // lasts about 0.1 s and no new push starts in the gap. Iced, MIcedOn, MFireOn or a
                // gravity zone cancel knockback.
                if (KnuckOn == 1 && KnuckTime == 1 && MFireOn == 0 && MIcedOn == 0 && Iced == 0 && Grv == null)
                {
                    transform.Translate(Vector3.left * Static.Knock * Time.smoothDeltaTime);
                    StartCoroutine("KnuckReset");
                    StartCoroutine("KnuckReset2");
                }

                if (KnuckOn == 2 && KnuckTime == 1 && MFireOn == 0 && MIcedOn == 0 && Iced == 0 && Grv == null)
                {
                    transform.Translate(Vector3.left * Static.SubSniper * Time.smoothDeltaTime);                    
                    StartCoroutine("KnuckReset");
                    StartCoroutine("KnuckReset2");
                }

                // Moving to 2 in the same frame keeps the reset coroutine from being started again
                // next frame.
                if (Iced == 1)
                {
                    pFrozen.gameObject.SetActiveRecursively(true);
                    Iced = 2;
                    StartCoroutine("IcedReset");
                }

                if (Slowed == 1)
                {
                    pLime.gameObject.SetActiveRecursively(true);
                    Slowed = 2;
                    StartCoroutine("SlowedReset");
                }

                if (Poisoned == 1)
                {
                    pPoison.gameObject.SetActiveRecursively(true); 
                    Poisoned = 2;
                    StartCoroutine("PoisonedReset");
                }

                // Ticks once per second while poisoned, for SubPoison percent of MaxHP.
                if (Poisoned == 2 && Time.time - tmpPoison > 1.0f)
                {
                    // Integer math: MaxHP 300 with SubPoison 5 ticks 15, while MaxHP 10 with
                    // SubPoison 5 gives 50 / 100 = 0, so low-HP enemies take no poison damage.
                    Hit(MaxHP * Static.SubPoison / 100);
                    tmpPoison = Time.time;

                }

                // A gravity zone deals Static.GrvDmg * 50 once per second. It also drags the enemy
                // toward the zone's x and z at 1 unit/s per axis, along local axes. Either ice
                // freeze pauses both.
                if (MIcedOn == 0 && Iced == 0 && Grv != null)
                {

                    if (Time.time - tmpGrv > 1.0f)
                    {
                        Hit(Static.GrvDmg * 50);
                        tmpGrv = Time.time;
                    }

                    if (Grv.gameObject.transform.position.x < transform.position.x)
                    {
                        transform.Translate(Vector3.right * 1f * Time.smoothDeltaTime);
                    }
                    if (Grv.gameObject.transform.position.x > transform.position.x)
                    {
                        transform.Translate(Vector3.left * 1f * Time.smoothDeltaTime);
                    }

                    if (Grv.gameObject.transform.position.z < transform.position.z)
                    {
                        transform.Translate(Vector3.forward * 1f * Time.smoothDeltaTime);
                    }
                    if (Grv.gameObject.transform.position.z > transform.position.z)
                    {
                        transform.Translate(Vector3.back * 1f * Time.smoothDeltaTime);
                    }
                }

                // Gage is the HP fraction times 0.3 (0.39 for Type 7), computed in floats to avoid
                // integer division. At full HP every offset cancels to 0; for Type 7, -1.56 + 0.39
                // * 4 = 0. At half HP, Types 1-5 get scale 0.15 and offset -0.45.
                if (Type < 6)
                {
                    hp = HP;
                    Gage = (hp / maxhp) / 10.0f * 3.0f;

                    HpBar.transform.localScale = new Vector3(Gage, 1, 0.03f);
                    HpBar.transform.position = new Vector3(HpBar.transform.parent.position.x + xpos + (-0.9f + Gage * 3.0f), HpBar.transform.parent.position.y - 0.0012f, HpBar.transform.parent.position.z - zpos);
                }
                if (Type == 6)
                {
                    hp = HP;
                    Gage = (hp / maxhp) / 10.0f * 3.0f;

                    HpBar.transform.localScale = new Vector3(Gage, 1, 0.03f);
                    HpBar.transform.position = new Vector3(HpBar.transform.parent.position.x + xpos + (-1.0f + Gage * 10.0f / 3.0f), HpBar.transform.parent.position.y - 0.0012f, HpBar.transform.parent.position.z - zpos);

                }
                if (Type == 7)
                {
                    hp = HP;
                    Gage = (hp / maxhp) / 10.0f * 3.9f;

                    HpBar.transform.localScale = new Vector3(Gage, 1, 0.03f);
                    HpBar.transform.position = new Vector3(HpBar.transform.parent.position.x + xpos + (-1.56f + Gage * 4.0f), HpBar.transform.parent.position.y - 0.0012f, HpBar.transform.parent.position.z - zpos);
                }
            }
        }
		
	}

    IEnumerator HitReset1()
    {
        yield return new WaitForSeconds(0.2f);
        HitOn1 = 0;
    }

    IEnumerator HitReset2()
    {
        yield return new WaitForSeconds(0.2f);
        HitOn2 = 0;
    }

    IEnumerator KnuckReset()
    {
        yield return new WaitForSeconds(0.1f);
        KnuckOn = 0;
        KnuckTime = 0;
    }

    IEnumerator KnuckReset2()
    {
        yield return new WaitForSeconds(0.2f);
        KnuckTime = 1;
    }

    /// <summary>
    /// Freeze length comes from Static.SubIce. The frost visual is shared with the ice zone, so it
    /// stays on while MIcedOn is 1.
    /// </summary>
    IEnumerator IcedReset()
    {
        yield return new WaitForSeconds(Static.SubIce);
        Iced = 0;

        if (MIcedOn == 0)
        {
            pFrozen.gameObject.SetActiveRecursively(false);
        }
    }

    IEnumerator SlowedReset()
    {
        yield return new WaitForSeconds(4.0f);
        Slowed = 0;

        pLime.gameObject.SetActiveRecursively(false);
    }

    IEnumerator PoisonedReset()
    {
        yield return new WaitForSeconds(4.0f);
        Poisoned = 0;

        pPoison.gameObject.SetActiveRecursively(false);
    }
    
    /// <summary>
    /// Ends the fire lock, letting the enemy move, attack and take fire damage again.
    /// </summary>
    IEnumerator MFireOnReset()
    {
        yield return new WaitForSeconds(0.6f);
        MFireOn = 0;
    }

    /// <summary>
    /// Example: Static.IcedTime 5 gives 2 + 1 = 3 s frozen. The visual stays on if a bullet freeze
    /// is still active.
    /// </summary>
    IEnumerator MIcedOnReset()
    {
        yield return new WaitForSeconds(2.0f + Static.IcedTime * 0.2f);
        MIcedOn = 0;

        if (Iced == 0)
        {
            pFrozen.gameObject.SetActiveRecursively(false);
        }
    }

    private void Move()
    {
        // Slowed 2 cuts speed by a tenth per Static.SubSlow level, so Spd 8 with SubSlow 3 moves
        // at 8 - 0.8 * 3 = 5.6 units/s. While Slowed is 1, neither branch runs and the enemy holds
        // still until Update moves it to 2.
        if (KnuckOn == 0 && MFireOn == 0 && MIcedOn == 0 && Iced == 0 && Grv == null)
        {
            if (Slowed == 0)
            {
                transform.Translate(Vector3.right * Spd * Time.smoothDeltaTime);
            }
            if (Slowed == 2)
            {
                transform.Translate(Vector3.right * ((Spd - (Spd / 10.0f) * Static.SubSlow)) * Time.smoothDeltaTime);
            }
        }
    }

    private void Attack()
    {
        // AttackOn blocks repeats until the type's reset clears it: after 1.2 s for Types 1-3, 2.5
        // s for Types 4 and 6, and 7 s for Type 7.
        if (AttackOn == 0 && MFireOn == 0 && MIcedOn == 0 && Iced == 0 && Grv == null)
        {
            if (Type == 1)
            {
                GameManager.CurrentHP -= Damage;
                StartCoroutine("AttackReset1");
            }
            if (Type == 2)
            {
                GameManager.CurrentHP -= Damage;
                StartCoroutine("AttackReset1");
            }
            if (Type == 3)
            {
                GameManager.CurrentHP -= Damage;
                StartCoroutine("AttackReset1");
            }
            if (Type == 4)
            {
                Instantiate(mBullet, transform.position, Quaternion.Euler(0, 180, 0));
                StartCoroutine("AttackReset4");
            }
            // Type 5 explodes on arrival. It damages GameManager.CurrentHP, leaves a bomb and
            // removes itself without going through Hit, so it is not added to KillE or KillB.
            if (Type == 5)
            {               
                GameManager.CurrentHP -= Damage;
                GameManager.CurrentMob--;
                Static.EnemyDeadCheck++;
                if (Static.EnemyDeadCheck <= 4)
                {
                    Instantiate(DeadFX, transform.position, Quaternion.identity);
                }
                Instantiate(mBomb, transform.position, Quaternion.Euler(0, 0, 0));      
                Instantiate(HitFX, transform.position, Quaternion.identity);
                Once = 1;
                Destroy(gameObject);        
            }
            if (Type == 6)
            {
                GameManager.CurrentHP -= Damage;
                StartCoroutine("AttackReset4");
            }
            if (Type == 7)
            {
                Instantiate(mBullet, transform.position, Quaternion.Euler(0, 180, 0));
                StartCoroutine("AttackReset7");
            }
            AttackOn = 1;
            
        }
    }

    IEnumerator AttackReset1()
    {
        yield return new WaitForSeconds(1.2f);
        AttackOn = 0;
    }

    IEnumerator AttackReset4()
    {
        yield return new WaitForSeconds(2.5f);
        AttackOn = 0;
    }

    IEnumerator AttackReset7()
    {
        yield return new WaitForSeconds(7.0f);
        AttackOn = 0;
    }

    public void Hit(int _Damage)
    {

        // HP has no lower bound. Only the first drop to 0 or below runs the death block, because
        // Once is then 1 until the deferred Destroy.
        HP -= _Damage;

        if (Once == 0 && HP <= 0)
        {
            GameManager.CurrentMob--;
            Static.EnemyDeadCheck++;
            // DeadFX spawns only while the shared Static.EnemyDeadCheck is 4 or less, but HitFX
            // spawns on every death.
            if (Static.EnemyDeadCheck <= 4)
            {
                Instantiate(DeadFX, transform.position, Quaternion.identity);
            }
            Instantiate(HitFX, transform.position, Quaternion.identity);

            // Types 1-5 count under KillE and Types 6 and 7 under KillB, both in Static and in
            // GameManager.
            if (Type >= 1 && Type <= 5)
            {
                Static.KillE++;
                GameManager.killE++;
            }
            if (Type == 6 || Type == 7)
            {
                Static.KillB++;
                GameManager.killB++;
            }
            
            Once = 1;
            Destroy(gameObject);
        }
        
        
    }

    public void Critical()
    {
        // Random.Range with ints excludes the max, so the roll is 1 to 50 and the chance is
        // Static.Cri / 50. For example, Cri 10 gives 20%, and 50 or more always succeeds. A
        // success repeats the main damage Static.Pow * 4.
        int rnd_Cri = Random.Range(1, 51);

        if (Static.Cri >= rnd_Cri && CriOn == 0)
        {
            Instantiate(this.pCritical, gameObject.transform.position, Quaternion.Euler(0, 180, 0));
            Hit(Static.Pow * 4);
        }
    }

    public void SlowCritical()
    {
        // Roll is 1 to 5, and 3, 4 or 5 succeed, giving a 60% chance of extra Static.Pow * 4.
        int rnd_Cri = Random.Range(1, 6);

        if (rnd_Cri >= 3)
        {
            Instantiate(this.pCritical, gameObject.transform.position, Quaternion.Euler(0, 180, 0));
            Hit(Static.Pow * 4);
        }
    }
    
    public void SniperCritical()
    {
        // Always fires, with no roll and no CriOn check.
        Instantiate(this.pCritical, gameObject.transform.position, Quaternion.Euler(0, 180, 0));
        Hit(Static.Pow * 4);
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Bullet")
        {
            CriOn = 1;
        }
    }
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.gameObject.tag == "GrvZone")
        {
            Grv = other.transform.gameObject;
        }

        // Fire and ice zones act only at x below 18. A fire hit deals Static.FireDmg * 80 and
        // locks out further fire hits, movement and attacks for 0.6 s.
        if (MFireOn == 0 && other.transform.gameObject.tag == "FireZone")
        {
            if (gameObject.transform.position.x < 18.0f)
            {
                Hit(Static.FireDmg * 80);
                MFireOn = 1;
                StartCoroutine("MFireOnReset");
            }
        }

        // MIcedOn at 1 blocks re-entry, so overlapping ice zones do not restart the freeze.
        if (MIcedOn == 0 && other.transform.gameObject.tag == "IcedZone")
        {
            if (gameObject.transform.position.x < 18.0f)
            {
                pFrozen.gameObject.SetActiveRecursively(true);
                MIcedOn = 1;
                StartCoroutine("MIcedOnReset");
            }
        }
    }

}
