/*
 * Turret add-on that, each unpaused frame, takes a range from the slot's Static.Sub1 or Sub2
 * value, faces the nearest enemy inside it and fires Bullet from sbSpawn every Static.BRateS
 * seconds. Start picks the texture from the same value.
 */
using UnityEngine;

public class SubCanon : MonoBehaviour {
	
	public GameObject Bullet;
	public int SubNum;
	public int Type;
	public GameObject[] Enemys;
	public int On;
	
	public Texture2D CanonPoison;
	public Texture2D CanonSlow;
	public Texture2D CanonIce;
	public Texture2D CanonSniper;
	
	public Transform sbSpawn;
	public Transform posEnemy;
	
	float tmpFireTime;
	float tmpDist;
	float shortestDist;
	
	public Shader shader1;
	
	void Start () {
		
		shader1 = Shader.Find ("Unlit/Transparent");
		
		// SubNum picks which global slot value applies; a value of 0 removes this turret.
		if(SubNum==1)
		{
			if(Static.Sub1==0) {Destroy(gameObject);}
			if(Static.Sub1==1) {renderer.material.mainTexture = CanonPoison;}
			if(Static.Sub1==2) {renderer.material.mainTexture = CanonSlow;}
			if(Static.Sub1==3) {renderer.material.mainTexture = CanonIce;}
			if(Static.Sub1==4) {renderer.material.mainTexture = CanonSniper;}
		}
		if(SubNum==2)
		{
			if(Static.Sub2==0) {Destroy(gameObject);}
			if(Static.Sub2==1) {renderer.material.mainTexture = CanonPoison;}
			if(Static.Sub2==2) {renderer.material.mainTexture = CanonSlow;}
			if(Static.Sub2==3) {renderer.material.mainTexture = CanonIce;}
			if(Static.Sub2==4) {renderer.material.mainTexture = CanonSniper;}
		}
	}
	
	void Update () {
		
		if(Static.Pause==0)
		{
			
			// The range is reset every frame because the search below shrinks it.
			if(SubNum==1)
			{
				if(Static.Sub1==1) {shortestDist = 18;}
				if(Static.Sub1==2) {shortestDist = 24;}
				if(Static.Sub1==3) {shortestDist = 12;}
				if(Static.Sub1==4) {shortestDist = 28;}
			}
			if(SubNum==2)
			{
				if(Static.Sub2==1) {shortestDist = 18;}
				if(Static.Sub2==2) {shortestDist = 24;}
				if(Static.Sub2==3) {shortestDist = 12;}
				if(Static.Sub2==4) {shortestDist = 28;}
			}	
				
			posEnemy = null;
			Enemys = GameObject.FindGameObjectsWithTag("Enemy");
			
			foreach(GameObject x in Enemys)
			{
				tmpDist = Vector3.Distance(x.transform.position, transform.position);
				// Each closer enemy lowers shortestDist, so the final aim is at the nearest: with
				// range 24 and enemies at 20 then 10, both turn the turret, ending on 10.
				if(tmpDist<shortestDist)
				{
					posEnemy = x.gameObject.transform;
					transform.rotation = Quaternion.LookRotation(posEnemy.position - transform.position);
					transform.Rotate(new Vector3(0, transform.rotation.y,0));
					shortestDist = tmpDist;
				}
			}
			
			
			if(posEnemy!=null) {On=1;}
			else {On=0; tmpFireTime=Static.BRateS;}
			
			if(On==1)
			{
				if(tmpFireTime>=Static.BRateS)
				{				
					tmpFireTime = 0;
					Instantiate(Bullet, sbSpawn.position, Quaternion.identity);

					if(SoundManager.S6==0) {SoundManager.S6=1;}
				}
				else if(tmpFireTime<Static.BRateS)
				{				
					// Adds elapsed seconds until the BRateS interval is reached.
					tmpFireTime += 1*Time.deltaTime;
				}
			}
			
		}
	}
}
