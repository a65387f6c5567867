using UnityEngine;

/// <summary>
/// Destroys its object Sec seconds after spawn.
/// </summary>
public class AutoDestroy : MonoBehaviour
{

    public float Sec;
    
    private void Start()
    {
        Destroy(gameObject, Sec);
    }

    private void Update()
    {
        // Only long-lived objects (Sec over 6) spin, at 150°/s.
        if (Sec > 6.0f)
        {
            transform.Rotate(new Vector3(0, -150.0f * Time.deltaTime, 0));
        }
    }

} 
