/*
 * Aims the cannon at the held mouse position and fires one to five bullets at a fixed rate, chosen
 * by the global Static.Multi level. Update moves the Position marker, turns toward it and runs the
 * fire timer, and BulletSetting spawns bullets at the spawn points that Start looks up by name.
 */
using UnityEngine;

public class PlayerCanon : MonoBehaviour {
	
	public GameObject Position;
	public GameObject Bullet1, Bullet2, Bullet3, Bullet4, Bullet5;
	
	/// <summary>
	/// Counts the seconds since the last shot, and grows only while the button is held.
	/// </summary>
	private float tmpFireTime, tmpTexUpdateTime;
	
	private Transform bSpawn1, bSpawn2, bSpawn3, bSpawn4, bSpawn5, Pos;
	private Vector3 dir, lookDir, tempVector, tempVector2;
	void Start (){
		// Starting at the full rate lets the first click fire at once.
		tmpFireTime = Static.BRate;
		
		Pos = GameObject.Find("Position").transform;
		bSpawn1 = GameObject.Find("bSpawn1").transform;
		bSpawn2 = GameObject.Find("bSpawn2").transform;
		bSpawn3 = GameObject.Find("bSpawn3").transform;
		bSpawn4 = GameObject.Find("bSpawn4").transform;
		bSpawn5 = GameObject.Find("bSpawn5").transform;
		
	}
	

	
	void Update (){
		if(Static.Pause == 0 && Input.GetMouseButton(0) ){
			Position.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Pins the aim marker to the plane y = -7 and keeps the converted x and z.
			Position.transform.position = new Vector3(Position.transform.position.x,-7,Position.transform.position.z);
			transform.rotation = Quaternion.LookRotation(Pos.position - transform.position);
			
			// With BRate 0.2, the next shot needs about 0.2 s more of held, unpaused time, and
			// releasing the button stops the count.
			if(tmpFireTime >= Static.BRate){
				tmpFireTime = 0;
				BulletSetting ();
				if(SoundManager.S5 == 0){
					SoundManager.S5 = 1;
				}
			}
			else if(tmpFireTime < Static.BRate){
				tmpFireTime += 1*Time.deltaTime;
			}
		}	
	}
	

	void BulletSetting() {
		if (Static.Pause == 0)
		{
			// Spawn points run 1 to 5 across, and each level uses a symmetric set, such as 2 and 4
			// for two cannons. Any other Multi value spawns nothing.
			if (Static.Multi == 1)		  //1connon
			{
				Instantiate(Bullet3, bSpawn3.position, Quaternion.identity);
			}
			if (Static.Multi == 2)		 //2connon
			{
				Instantiate(Bullet2, bSpawn2.position, Quaternion.identity);
				Instantiate(Bullet4, bSpawn4.position, Quaternion.identity);
			}
			if (Static.Multi == 3)		//3connon
			{
				Instantiate(Bullet2, bSpawn2.position, Quaternion.identity);
				Instantiate(Bullet3, bSpawn3.position, Quaternion.identity);
				Instantiate(Bullet4, bSpawn4.position, Quaternion.identity);
			}
			if (Static.Multi == 4)		 //4connon
			{
				Instantiate(Bullet1, bSpawn1.position, Quaternion.identity);
				Instantiate(Bullet2, bSpawn2.position, Quaternion.identity);
				Instantiate(Bullet4, bSpawn4.position, Quaternion.identity);
				Instantiate(Bullet5, bSpawn5.position, Quaternion.identity);
			}
			if (Static.Multi == 5)		//5connon
			{
				Instantiate(Bullet1, bSpawn1.position, Quaternion.identity);
				Instantiate(Bullet2, bSpawn2.position, Quaternion.identity);
				Instantiate(Bullet3, bSpawn3.position, Quaternion.identity);
				Instantiate(Bullet4, bSpawn4.position, Quaternion.identity);
				Instantiate(Bullet5, bSpawn5.position, Quaternion.identity);
			}
		}
	}
}
