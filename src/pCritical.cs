/*
 * Moves its object backward at 8 units per second and destroys it after Sec seconds.
 */
using UnityEngine;

public class pCritical : MonoBehaviour {

	public float Sec;

	void Start () {
		Destroy (gameObject,Sec);
	}
	
	void Update () {
		transform.Translate(Vector3.back *8* Time.smoothDeltaTime);
	}
}
