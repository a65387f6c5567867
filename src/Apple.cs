/*
 * Moves a projectile each frame according to its Type. Once it passes a set x, it takes Damage
 * from the shared GameManager.CurrentHP and destroys itself. Type 4 flies straight, and Type 7
 * curves and leaves an mBomb instance behind. Other Type values get Damage 0 and never move.
 */
using UnityEngine;

public class Apple : MonoBehaviour
{
    public int Type;

    /// <summary>
    /// Set to 1 right before Destroy, which only takes effect at frame end, so HP is not subtracted
    /// twice.
    /// </summary>
    private int Once;
    private int Damage;

    public GameObject mBomb;   
	private void Start()
	{
        Once = 0;
        if (Type == 4)
        {
            Damage = 2;
        }
        if (Type == 7)
        {
            Damage = 10;
        }
    }		
	
	private void Update()
	{
        if (Once == 0)
        {
           if (Type == 4)
           {
               transform.Translate(Vector3.right * 16.0f * Time.smoothDeltaTime);

               if (gameObject.transform.position.x < -10.5f)
               {
                   GameManager.CurrentHP -= Damage;
                   Once = 1;
                   Destroy(gameObject);    
               }
           }
           if (Type == 7)
           {
               transform.Translate(Vector3.right * 22.0f * Time.smoothDeltaTime);
               // These drifts stack. At x 3 all three back moves apply, 22+12+6 = 40 units/s. From
               // -1 to -3 none applies, and below -6 both forward moves give 18 units/s.
               if (gameObject.transform.position.x > 2.0f)
               {
                   transform.Translate(Vector3.back * 22.0f * Time.smoothDeltaTime);
               }
               if (gameObject.transform.position.x > 0f)
               {
                   transform.Translate(Vector3.back * 12.0f * Time.smoothDeltaTime);
               }
               if (gameObject.transform.position.x > -1.0f)
               {
                   transform.Translate(Vector3.back * 6.0f * Time.smoothDeltaTime);
               }
               if (gameObject.transform.position.x < -3.0f)
               {
                   transform.Translate(Vector3.forward * 6.0f * Time.smoothDeltaTime);
               }
               if (gameObject.transform.position.x < -6.0f)
               {
                   transform.Translate(Vector3.forward * 12.0f * Time.smoothDeltaTime);
               }
               if (gameObject.transform.position.x < -9.0f)
               {
                   GameManager.CurrentHP -= Damage;
                   Once = 1;
                   Instantiate(mBomb, transform.position, Quaternion.Euler(0, 0, 0));                   
                   Destroy(gameObject);
               }
           }
        }
	}
}
