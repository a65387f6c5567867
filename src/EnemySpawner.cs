/*
 * Spawns enemies in timed waves across seven lanes. Start reads the level in Static.Lv once,
 * through LevelSetting, which sets how many normal enemy kinds can appear (EnemyEA) and the roll
 * range GE..GA for lane patterns. Update turns elapsed seconds into ticks on the Normal, Special1
 * and Special2 counters, and calls EnemySetting every frame. EnemySetting puts a prefab in
 * EnemyTag and calls EnemyGroup or SpecialGroup. Those methods choose an EnemyPos whose decimal
 * digits are lane numbers, and EnemyCycle spawns one copy per digit, so EnemyTag and EnemyPos must
 * both be set before EnemyCycle runs.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {

    public GameObject EnemyTag;
    public GameObject Dog;
    public GameObject Gua;
    public GameObject Turt;
    public GameObject Peng;
    public GameObject Monk;
    public GameObject Croco;
    public GameObject Boss;
    public GameObject Dragon;

    /// <summary>
    /// EnemyCycle indexes this array by lane digit 1 to 7, so element 0 is never read and the array
    /// needs at least eight entries.
    /// </summary>
    public Transform[] spawnPosition;   // EnemySpawnPosition, lanes 1 to 7

    /// <summary>
    /// Normal, Special1 and Special2 count ticks; EnemySetting resets each one when it reaches 4,
    /// 23 or 30. GE and GA bound the pattern roll in EnemyGroup, with GA exclusive. EnemyEA is the
    /// exclusive upper bound of the enemy-kind roll. EnemyPos stores lanes as decimal digits.
    /// </summary>
    public int Normal, Special1, Special2, EnemyEA, GE, GA, EnemyPos;

    /// <summary>
    /// Time.time of the last counter tick; Update measures elapsed time against it.
    /// </summary>
    public float timePrev = 0;

    void Start()
    {
        timePrev = Time.time;
        // At a time scale of zero Time.time stops, and Update would never tick the counters.
        Time.timeScale = 1.0f;
        // Runs only once, so a change to Static.Lv after Start does not change this spawner's
        // ranges.
        LevelSetting();
    }

    void Update()
    {
        // Only one tick is counted per frame, and timePrev is set to the current time rather than
        // advanced by exactly one second, so each tick lasts a little over a second, by up to one
        // frame.
        if (Time.time - timePrev > 1)
        {

            timePrev = Time.time;

            Normal = Normal + 1;
            Special1 = Special1 + 1;
            Special2 = Special2 + 1;
        }
        // Runs every frame, but each spawn branch resets the counter it checks, so a counter can
        // trigger at most one spawn per threshold crossing.
        EnemySetting();
    }

    void LevelSetting()
    {
        // Five allows all four normal kinds; only levels 0 to 10 lower it. A level below 0 matches
        // no band and leaves GE and GA at their previous values.
        EnemyEA = 5;
        //01-03레벨
        if (Static.Lv >= 0 && Static.Lv <= 3)
        {
            // GA is exclusive in Random.Range, so GE 1 and GA 8 roll 1..7, which are single lanes
            // only.
            GE = 1;
            GA = 8;
            EnemyEA = 2;

        }
        //04-06레벨
        if (Static.Lv >= 4 && Static.Lv <= 6)
        {
            // Rolls 1..13, so adjacent lane pairs (8..13) can appear.
            GE = 1;
            GA = 14;
            EnemyEA = 3;
        }
        //7-10레벨
        if (Static.Lv >= 7 && Static.Lv <= 10)
        {
            // Rolls 1..19, still only single lanes and pairs.
            GE = 1;
            GA = 20;
            EnemyEA = 4;
        }
        //11-20레벨
        if (Static.Lv >= 11 && Static.Lv <= 20)
        {
            GE = 1;
            // Rolls 1..24, which adds three-lane groups (20..24); EnemyEA stays at 5 from this
            // level up.
            GA = 25;

        }
        //20-40
        if (Static.Lv >= 21 && Static.Lv <= 40)
        {
            // A GE of 8 drops the first block of single lanes, so rolls start at pairs.
            GE = 8;
            GA = 38;
        }
        //41-60
        if (Static.Lv >= 41 && Static.Lv <= 60)
        {
            GE = 8;
            GA = 43;
        }
        //61-80
        if (Static.Lv >= 61 && Static.Lv <= 80)
        {
            GE = 8;
            GA = 47;
        }

        //81-100
        if (Static.Lv >= 81 && Static.Lv <= 100)
        {

            GE = 8;
            GA = 50;

        }
        if (Static.Lv >= 101 && Static.Lv <= 120)
        {
            GE = 8;
            GA = 51;
        }
        if (Static.Lv >= 121 && Static.Lv <= 140)
        {
            // GE rises from here. At 25 the roll begins at the second block of single lanes, and
            // every higher band keeps GE at 25 while GA creeps up.
            GE = 14;
            GA = 51;
        }
        if (Static.Lv >= 141 && Static.Lv <= 160)
        {
            GE = 20;
            GA = 51;
        }
        if (Static.Lv >= 161 && Static.Lv <= 180)
        {
            GE = 25;
            GA = 51;
        }
        if (Static.Lv >= 181 && Static.Lv <= 200)
        {
            GE = 25;
            GA = 51;
        }
        if (Static.Lv >= 201 && Static.Lv <= 220)
        {
            GE = 25;
            GA = 52;
        }
        if (Static.Lv >= 221 && Static.Lv <= 240)
        {
            GE = 25;
            GA = 52;
        }
        if (Static.Lv >= 241 && Static.Lv <= 260)
        {
            GE = 25;
            GA = 52;
        }
        if (Static.Lv >= 261 && Static.Lv <= 280)
        {
            GE = 25;
            GA = 52;
        }
        if (Static.Lv >= 281 && Static.Lv <= 300)
        {
            GE = 25;
            GA = 52;
        }
        if (Static.Lv >= 301 && Static.Lv <= 320)
        {
            GE = 25;
            GA = 52;
        }
        if (Static.Lv >= 321 && Static.Lv <= 340)
        {
            GE = 25;
            GA = 52;
        }
        if (Static.Lv >= 341 && Static.Lv <= 360)
        {
            GE = 25;
            GA = 52;
        }
        if (Static.Lv >= 361 && Static.Lv <= 380)
        {
            GE = 25;
            GA = 52;
        }
        if (Static.Lv >= 381 && Static.Lv <= 400)
        {
            GE = 25;
            GA = 52;
        }
        if (Static.Lv >= 401 && Static.Lv <= 450)
        {
            GE = 25;
            GA = 53;
        }
        if (Static.Lv >= 451 && Static.Lv <= 500)
        {
            GE = 25;
            GA = 53;
        }
        if (Static.Lv >= 501 && Static.Lv <= 550)
        {
            GE = 25;
            GA = 53;
        }
        if (Static.Lv >= 551 && Static.Lv <= 600)
        {
            GE = 25;
            GA = 53;
        }
        if (Static.Lv >= 601 && Static.Lv <= 650)
        {
            GE = 25;
            GA = 54;
        }
        if (Static.Lv >= 651 && Static.Lv <= 700)
        {
            GE = 25;
            GA = 54;
        }
        if (Static.Lv >= 701 && Static.Lv <= 750)
        {
            GE = 25;
            GA = 54;
        }
        if (Static.Lv >= 751 && Static.Lv <= 800)
        {
            GE = 25;
            GA = 54;
        }
        if (Static.Lv >= 801 && Static.Lv <= 850)
        {
            GE = 25;
            GA = 55;
        }
        if (Static.Lv >= 851 && Static.Lv <= 900)
        {
            GE = 25;
            GA = 55;
        }
        if (Static.Lv >= 901 && Static.Lv <= 950)
        {
            GE = 25;
            GA = 55;
        }
        if (Static.Lv >= 951 && Static.Lv <= 1000)
        {
            GE = 25;
            GA = 55;
        }
        if (Static.Lv >= 1001 && Static.Lv <= 1100)
        {
            GE = 25;
            GA = 56;
        }
        if (Static.Lv >= 1101 && Static.Lv <= 1200)
        {
            GE = 25;
            GA = 56;
        }
        if (Static.Lv >= 1201 && Static.Lv <= 1300)
        {
            GE = 25;
            GA = 57;
        }
        if (Static.Lv >= 1301 && Static.Lv <= 1400)
        {
            GE = 25;
            GA = 57;
        }
        if (Static.Lv >= 1401 && Static.Lv <= 1500)
        {
            GE = 25;
            GA = 58;
        }
        if (Static.Lv >= 1501 && Static.Lv <= 1600)
        {
            GE = 25;
            GA = 58;
        }
        if (Static.Lv >= 1601 && Static.Lv <= 1700)
        {
            GE = 25;
            GA = 59;
        }
        if (Static.Lv >= 1701 && Static.Lv <= 1800)
        {
            GE = 25;
            GA = 59;
        }
        if (Static.Lv >= 1801 && Static.Lv <= 1900)
        {
            GE = 25;
            GA = 60;
        }
        if (Static.Lv >= 1901 && Static.Lv <= 2000)
        {
            GE = 25;
            GA = 60;
        }
        if (Static.Lv >= 2001 && Static.Lv <= 3000)
        {
            GE = 25;
            GA = 61;
        }
        // No upper level limit. GA 62 lets rolls 50..61 all reach the full seven-lane row.
        if (Static.Lv >= 3001)
        {
            GE = 25;
            GA = 62;
        }
    }

    void EnemySetting()
    {
        if (Normal >= 4)
        {
            // Integer Random.Range excludes the max, so EnemyEA 2 always gives 1 (Dog), 3 gives
            // 1..2, 4 gives 1..3, and 5 gives 1..4.
            int rand = Random.Range(1, EnemyEA);

            switch (rand)
            {
                case 1:
                    EnemyTag = Dog;
                    EnemyGroup();


                    break;
                case 2:
                    EnemyTag = Gua;
                    EnemyGroup();

                    break;
                case 3:

                    EnemyTag = Turt;
                    EnemyGroup();

                    break;
                case 4:

                    EnemyTag = Monk;
                    EnemyGroup();


                    break;
            }
            // Reset after every normal wave, so a normal group spawns every fourth tick.
            Normal = 0;

        }

        // Below level 41 the special counters keep rising, but nothing reads them.
        if (Static.Lv >= 41)
        {
            if (Special1 >= 23)
            {
                EnemyTag = Peng;
                SpecialGroup();

                Special1 = 0;
            }

            // Croco needs level 61 and thirty ticks. Its counter is separate from Peng's, so both
            // can spawn in the same frame.
            if (Static.Lv >= 61 && Special2 >= 30)
            {
                EnemyTag = Croco;
                SpecialGroup();

                Special2 = 0;
            }
        }

    }


    void EnemyGroup()
    {
        // GA is exclusive. The table maps each roll to lanes written as digits: 1..7 single lanes,
        // 8..13 and 14..19 adjacent pairs, 20..24 adjacent triples, 25..42 singles, pairs and
        // triples again, 43..46 four lanes, 47..49 five lanes, and 50 or more all seven. For
        // example, GE 8 and GA 38 (levels 21..40) roll 8..37. A roll with no entry, such as 0,
        // leaves EnemyPos unchanged.
        int rand = Random.Range(GE, GA);

        if (rand == 1)
        {
            EnemyPos = 1;
        }

        if (rand == 2)
        {
            EnemyPos = 2;
        }

        if (rand == 3)
        {
            EnemyPos = 3;
        }
        if (rand == 4)
        {
            EnemyPos = 4;
        }

        if (rand == 5)
        {
            EnemyPos = 5;
        }

        if (rand == 6)
        {
            EnemyPos = 6;

        }

        if (rand == 7)
        {
            EnemyPos = 7;

        }

        if (rand == 8)
        {

            EnemyPos = 12;
        }

        if (rand == 9)
        {

            EnemyPos = 23;
        }

        if (rand == 10)
        {
            EnemyPos = 34;
        }

        if (rand == 11)
        {
            EnemyPos = 45;
        }

        if (rand == 12)
        {
            EnemyPos = 56;
        }

        if (rand == 13)
        {
            EnemyPos = 67;
        }
        if (rand == 14)
        {
            EnemyPos = 12;
        }

        if (rand == 15)
        {
            EnemyPos = 23;
        }

        if (rand == 16)
        {
            EnemyPos = 34;
        }

        if (rand == 17)
        {
            EnemyPos = 45;
        }

        if (rand == 18)
        {
            EnemyPos = 56;
        }

        if (rand == 19)
        {
            EnemyPos = 67;
        }
        if (rand == 20)
        {
            EnemyPos = 123;
        }

        if (rand == 21)
        {
            EnemyPos = 234;
        }

        if (rand == 22)
        {
            EnemyPos = 345;
        }

        if (rand == 23)
        {
            EnemyPos = 456;
        }

        if (rand == 24)
        {
            EnemyPos = 567;
        }

        if (rand == 25)
        {
            EnemyPos = 1;

        }

        if (rand == 26)
        {
            EnemyPos = 2;

        }
        if (rand == 27)
        {
            EnemyPos = 3;
        }

        if (rand == 28)
        {
            EnemyPos = 4;
        }

        if (rand == 29)
        {
            EnemyPos = 5;

        }

        if (rand == 30)
        {
            EnemyPos = 6;
        }

        if (rand == 31)
        {
            EnemyPos = 7;
        }

        if (rand == 32)
        {
            EnemyPos = 12;
        }

        if (rand == 33)
        {
            EnemyPos = 23;
        }

        if (rand == 34)
        {
            EnemyPos = 34;
        }

        if (rand == 35)
        {
            EnemyPos = 45;
        }

        if (rand == 36)
        {
            EnemyPos = 56;

        }

        if (rand == 37)
        {
            EnemyPos = 67;
        }

        if (rand == 38)
        {
            EnemyPos = 123;
        }

        if (rand == 39)
        {
            EnemyPos = 234;
        }

        if (rand == 40)
        {
            EnemyPos = 345;
        }

        if (rand == 41)
        {
            EnemyPos = 456;
        }

        if (rand == 42)
        {
            EnemyPos = 567;
        }

        if (rand == 43)
        {
            EnemyPos = 1234;
        }

        if (rand == 44)
        {
            EnemyPos = 2345;
        }

        if (rand == 45)
        {
            EnemyPos = 3456;
        }

        if (rand == 46)
        {
            EnemyPos = 4567;
        }

        if (rand == 47)
        {
            EnemyPos = 12345;
        }

        if (rand == 48)
        {
            EnemyPos = 23456;
        }

        if (rand == 49)
        {
            EnemyPos = 34567;
        }

        // Every roll from 50 upward lands here, so raising GA above 51 only makes the full row
        // more likely. For example, GA 62 gives it 12 of the 37 possible rolls.
        if (rand >= 50)
        {
            EnemyPos = 1234567;
        }

        EnemyCycle();
    }

    void EnemyCycle()
    {
        // Reads EnemyPos one decimal digit at a time from the right, so 234 spawns in lanes 4, 3
        // and then 2. An EnemyPos of 0 spawns nothing.
        for (int pos = EnemyPos; pos > 0; pos /= 10)
        {
            // Each copy is rotated 180 degrees about Y at its lane's spawn point.
            Instantiate(EnemyTag, spawnPosition[pos % 10].position, Quaternion.Euler(0.0f, 180, 0.0f));
            // Both game-wide counters rise once per enemy spawned, so a seven-lane row adds seven
            // to each.
            GameManager.SpawnMob += 1;
            GameManager.CurrentMob += 1;
        }
    }

    void SpecialGroup()
    {
        // Integer Random.Range excludes 8, so a special enemy always spawns alone in one lane from
        // 1 to 7.
        EnemyPos = Random.Range(1, 8);
        EnemyCycle();
    }
}
