/*
 * Drives a fired shot. Start aims it at a named scene marker chosen by Type, and for Types 11 and
 * 12 it picks a texture and scale from Static.Sub1 or Static.Sub2. Update flies it forward at 40
 * units/s while Static.Pause is 0 and removes it outside a fixed box. OnCollisionEnter applies
 * damage and status flags to the Enemy it touches. Main shots (Type 10 or less) deal Static.Pow *
 * 4, knock back, roll a critical and vanish. Types 11 and 12 deal Static.SubPow * 4 plus an effect
 * picked by the matching Sub value, and they are not destroyed on contact; the Enemy's own Update
 * turns these flags into timed effects.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    /// <summary>
    /// Set to 1 in Start and cleared on a main shot's first enemy hit, so a second collision
    /// callback before the deferred Destroy deals nothing.
    /// </summary>
    private int On;
    public int Type;
    public int Effect;
    public GameObject BulletTexture;
    public Texture2D Ice;
    public Texture2D Poison;
    public Texture2D Slow;
    public Texture2D Sniper;


    private Transform bPos1;
    private Transform bPos2;
    private Transform bPos3;
    private Transform bPos4;
    private Transform bPos5;

    private Transform sbPos1;
    private Transform sbPos2;

    public Shader shader1;

    private void Start()
	{

        On = 1;

        shader1 = Shader.Find("Mobile/Particles/Alpha Blended");

        // Each of Types 1 to 5 faces a marker named bPos plus the type number. If that object is
        // absent, GameObject.Find returns null and .transform then throws.
        if (Type == 1)
        {
            bPos1 = GameObject.Find("bPos1").transform;
            transform.rotation = Quaternion.LookRotation(bPos1.position - transform.position);
        }
        if (Type == 2)
        {
            bPos2 = GameObject.Find("bPos2").transform;
            transform.rotation = Quaternion.LookRotation(bPos2.position - transform.position);
        }
        if (Type == 3)
        {
            bPos3 = GameObject.Find("bPos3").transform;
            transform.rotation = Quaternion.LookRotation(bPos3.position - transform.position);
        }
        if (Type == 4)
        {
            bPos4 = GameObject.Find("bPos4").transform;
            transform.rotation = Quaternion.LookRotation(bPos4.position - transform.position);
        }
        if (Type == 5)
        {
            bPos5 = GameObject.Find("bPos5").transform;
            transform.rotation = Quaternion.LookRotation(bPos5.position - transform.position);
        }


        // A Sub value of 1 to 4 selects the poison, slow, ice or sniper look, matching the hit
        // effect applied later. Ice resets scale to 1, and sniper stretches it to 1.4 by 1.6. Any
        // other value keeps the prefab's texture and scale.
        if (Type == 11)
        {
            sbPos1 = GameObject.Find("sbPos1").transform;
            transform.rotation = Quaternion.LookRotation(sbPos1.position - transform.position);

            if (Static.Sub1 == 1)
            {
                BulletTexture.renderer.material.mainTexture = Poison;
            }
            if (Static.Sub1 == 2)
            {
                BulletTexture.renderer.material.mainTexture = Slow;
            }
            if (Static.Sub1 == 3)
            {
                BulletTexture.renderer.material.mainTexture = Ice;
                gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }
            if (Static.Sub1 == 4)
            {
                BulletTexture.renderer.material.mainTexture = Sniper;
                gameObject.transform.localScale = new Vector3(1.4f, 1.0f, 1.6f);
            }
        }
        // Same as Type 11, but aimed at sbPos2 and driven by Static.Sub2.
        if (Type == 12)
        {
            sbPos2 = GameObject.Find("sbPos2").transform;
            transform.rotation = Quaternion.LookRotation(sbPos2.position - transform.position);

            if (Static.Sub2 == 1)
            {
                BulletTexture.renderer.material.mainTexture = Poison;
            }
            if (Static.Sub2 == 2)
            {
                BulletTexture.renderer.material.mainTexture = Slow;
            }
            if (Static.Sub2 == 3)
            {
                BulletTexture.renderer.material.mainTexture = Ice;
                gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }
            if (Static.Sub2 == 4)
            {
                BulletTexture.renderer.material.mainTexture = Sniper;
                gameObject.transform.localScale = new Vector3(1.4f, 1.0f, 1.6f);
            }
        }

        // A one-off nudge of one frame's worth of 10 units/s along local right, applied before the
        // first Update.
        if (Type == 91)
        {
            transform.Translate(Vector3.right * 10.0f * Time.smoothDeltaTime);
        }

    }
		
	private void Update()
	{
        if (Static.Pause == 0)
        {
            // Forward is local, so the heading set in Start fixes the whole path. Pausing freezes
            // both movement and the bounds check.
            transform.Translate(Vector3.forward * 40.0f * Time.smoothDeltaTime);

            // Pins the shot to the y = 0 plane, whatever pitch LookRotation gave it.
            transform.position = new Vector3(transform.position.x, 0f, transform.position.z);

            // The keep-alive box is x from -20 to 20 and z from -25 to 5.
            if (gameObject.transform.position.x > 20.0f)
            {
                Destroy(gameObject);
            }
            if (gameObject.transform.position.x < -20.0f)
            {
                Destroy(gameObject);
            }
            if (gameObject.transform.position.z > 5.0f)
            {
                Destroy(gameObject);
            }
            if (gameObject.transform.position.z < -25.0f)
            {
                Destroy(gameObject);
            }
        }
	}

    private void OnCollisionEnter(Collision other)
    {
        if (On == 1)
        {
            if (other.gameObject.tag == "Enemy")
            {
                if (gameObject.transform.position.x < 20.0f)
                {
                    // Main shot: base damage, knockback mode 1, and a chance of the same damage
                    // again through Critical, after which the shot is consumed.
                    if (Type <= 10)
                    {
                        other.gameObject.GetComponent<Enemy>().Hit(Static.Pow * 4);
                        other.gameObject.GetComponent<Enemy>().KnuckOn = 1;
                        other.gameObject.GetComponent<Enemy>().Critical();

                        On = 0;
                        Destroy(gameObject);
                    }
                    else if (Type == 11)
                    {
                        // HitOn1 stops repeat hits from Type 11 shots on this enemy until the
                        // enemy clears it about 0.2 s later. Type 12 uses HitOn2, so the two sub
                        // weapons do not block each other.
                        if (other.gameObject.GetComponent<Enemy>().HitOn1 == 0)
                        {
                            other.gameObject.GetComponent<Enemy>().HitOn1 = 1;
                            other.gameObject.GetComponent<Enemy>().Hit(Static.SubPow * 4);

                            // Effect flags are only raised from 0 to 1. While the enemy is already
                            // in state 2, a new hit neither restarts nor extends the effect.
                            if (Static.Sub1 == 1)
                            {
                                if (other.gameObject.GetComponent<Enemy>().Poisoned == 0)
                                {
                                    other.gameObject.GetComponent<Enemy>().Poisoned = 1;
                                }
                            }
                            // Slow also rolls SlowCritical, which on success adds the main damage
                            // Static.Pow * 4 rather than the sub damage.
                            if (Static.Sub1 == 2)
                            {
                                other.gameObject.GetComponent<Enemy>().SlowCritical();

                                if (other.gameObject.GetComponent<Enemy>().Slowed == 0)
                                {
                                    other.gameObject.GetComponent<Enemy>().Slowed = 1;
                                }
                            }
                            if (Static.Sub1 == 3)
                            {
                                if (other.gameObject.GetComponent<Enemy>().Iced == 0)
                                {
                                    other.gameObject.GetComponent<Enemy>().Iced = 1;
                                }
                            }

                            // Sniper sets knockback mode 2, which Enemy pushes by Static.SubSniper
                            // instead of Static.Knock, and always adds one critical hit.
                            if (Static.Sub1 == 4)
                            {
                                other.gameObject.GetComponent<Enemy>().KnuckOn = 2;

                                other.gameObject.GetComponent<Enemy>().SniperCritical();
                            }
                        }
                    }

                    else if (Type == 12)
                    {
                        // Mirror of the Type 11 branch, keyed on HitOn2 and Static.Sub2. Its
                        // sniper case runs the critical before setting the knockback flag.
                        if (other.gameObject.GetComponent<Enemy>().HitOn2 == 0)
                        {
                            other.gameObject.GetComponent<Enemy>().HitOn2 = 1;
                            other.gameObject.GetComponent<Enemy>().Hit(Static.SubPow * 4);

                            if (Static.Sub2 == 1)
                            {
                                if (other.gameObject.GetComponent<Enemy>().Poisoned == 0)
                                {
                                    other.gameObject.GetComponent<Enemy>().Poisoned = 1;
                                }
                            }
                            if (Static.Sub2 == 2)
                            {
                                other.gameObject.GetComponent<Enemy>().SlowCritical();

                                if (other.gameObject.GetComponent<Enemy>().Slowed == 0)
                                {
                                    other.gameObject.GetComponent<Enemy>().Slowed = 1;
                                }
                            }
                            if (Static.Sub2 == 3)
                            {
                                if (other.gameObject.GetComponent<Enemy>().Iced == 0)
                                {
                                    other.gameObject.GetComponent<Enemy>().Iced = 1;
                                }
                            }

                            if (Static.Sub2 == 4)
                            {
                                other.gameObject.GetComponent<Enemy>().SniperCritical();
                                other.gameObject.GetComponent<Enemy>().KnuckOn = 2;
                            }
                        }


                    }
                }
            }
        }
    }
}
