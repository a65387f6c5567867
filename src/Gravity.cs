/*
 * Spins its object about the vertical axis, then destroys it after a lifetime set by
 * Static.GrvTime.
 */
using UnityEngine;

public class Gravity : MonoBehaviour
{
	public float GizmoGrvTime;

	private void Start()
	{
		// For example, GrvTime 5 gives 2 + 5 × 0.4 = 4 seconds.
		Destroy(gameObject, 2.0f + Static.GrvTime * 0.4f);
		GizmoGrvTime = 2.0f + Static.GrvTime * 0.4f;
	}

	private void Update()
	{
		// Turns 150 degrees per second, the negative sign picking the direction.
		transform.Rotate(new Vector3(0.0f, -150.0f * Time.deltaTime, 0.0f));
	}
}
