/*
 * Animates a sprite sheet by moving the material's texture offset over a grid of TotalFrames
 * columns and TotalAnimation rows. Start sizes the tiles and starts a repeating PlayAnimation
 * timer every aniSpeed seconds. That timer steps currentframe according to aniType. Update watches
 * for speed, row or fixed-frame changes, restarts or cancels the timer, and redraws the tile every
 * frame.
 */
using UnityEngine;

public class SpriteScript : MonoBehaviour {
	
	public string ooooooo;
public int TotalFrames = 1;
public int TotalAnimation = 1;
public int currentAni = 1;
public int aniFrame = 0;
public float aniSpeed = 0.1f;

public int aniType = 1;
//0 stop/standby
//1 once
//2 loop
//3 pingpong

public bool aniRewind = false;
float tilesizex, tilesizey, newSpeed;
int currentframe, newAniNum;

public bool pingpong = true;


	void Start () {
		currentframe = 0;
		// Only 1 to 5 or 8 frames set a tile width, and any other count leaves it at zero. The row
		// count below follows the same rule.
		if(TotalFrames == 1){ tilesizex = 1; }
		if(TotalFrames == 2){ tilesizex = 0.5f; }
        if(TotalFrames == 3){ tilesizex = 0.3333f; }
        if(TotalFrames == 4){ tilesizex = 0.25f; }
		if(TotalFrames == 5){ tilesizex = 0.2f; }
        if(TotalFrames == 8){ tilesizex = 0.125f; }
		
		if(TotalAnimation == 1){ tilesizey = 1; }
		if(TotalAnimation == 2){ tilesizey = 0.5f; }
        if(TotalAnimation == 3){ tilesizey = 0.3333f; }
        if(TotalAnimation == 4){ tilesizey = 0.25f; }
		if(TotalAnimation == 5){ tilesizey = 0.2f; }
        if(TotalAnimation == 8){ tilesizey = 0.125f; }
		
		renderer.material.mainTextureScale = new Vector2(tilesizex, tilesizey);

		if(currentAni == 1) { renderer.material.mainTextureOffset = new Vector2(0, 1-tilesizey); }
		// Rows count from the top, and row n starts at 1 - n*tilesizey, so with 4 rows (0.25) row
		// 2 starts at y 0.5.
		if(currentAni >= 2) { renderer.material.mainTextureOffset = new Vector2 (0, 1-tilesizey*currentAni); }
		
		newSpeed = aniSpeed; newAniNum = currentAni;
		InvokeRepeating("PlayAnimation", aniSpeed, aniSpeed);
	}
	
//--------------------------------------------------------------------
//--------------------------------------------------------------------
//-------------------         MAIN FUNC        -----------------------
//--------------------------------------------------------------------
//--------------------------------------------------------------------

	void Update () {
		
		
		if(aniFrame == 0){
		
			switch (currentAni)
			{
				case 1:
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, tilesizey*(TotalAnimation-1)); break;
				case 2:
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, tilesizey*(TotalAnimation-2)); break;
				case 3:
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, tilesizey*(TotalAnimation-3)); break;
				case 4:
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, tilesizey*(TotalAnimation-4)); break;
				case 5:
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, tilesizey*(TotalAnimation-5)); break;
				case 6:
				renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, 0); break;
			}

			// newSpeed holds the last applied speed. A speed of 0 stops the animation, and any
			// other speed restarts it from frame 0.
			if(aniSpeed != newSpeed)
			{
				if(aniSpeed == 0){
					CancelInvoke();
				} else {
					CancelInvoke();
					currentframe = 0;
					InvokeRepeating("PlayAnimation", aniSpeed, aniSpeed);
				}
				newSpeed = aniSpeed;
			}
			
			if(currentAni != newAniNum)
			{
				CancelInvoke();
				currentframe = 0;
				InvokeRepeating("PlayAnimation", aniSpeed, aniSpeed);
				newAniNum = currentAni;
			}
			
		} else {
			
			// aniFrame is 1-based, so 3 shows column 2. The timer is cancelled every frame here,
			// so leaving this mode needs Repeat or a change of aniSpeed or currentAni to start it
			// again.
			CancelInvoke();
			currentframe = aniFrame -1;
			
		}
		

		
		if(currentAni == 1) { renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, 1-tilesizey); }
		// With tilesizex 0.25 and 4 rows, frame 3 of row 2 maps to offset (0.75, 0.5).
		if(currentAni >= 2) { renderer.material.mainTextureOffset = new Vector2 (tilesizex*currentframe, 1-tilesizey*currentAni); }
		

			
		// Keeps the pingpong direction correct when currentframe is set from outside.
		if(currentframe <= 0) { pingpong = true; }
		if(currentframe >= TotalFrames-1) { pingpong = false;}
		
	}

	public void Repeat(){
		InvokeRepeating("PlayAnimation", aniSpeed, aniSpeed);
	}
//--------------------------------------------------------------------
//--------------------------------------------------------------------
//-------------------         ANIMATION        -----------------------
//--------------------------------------------------------------------
//--------------------------------------------------------------------
void PlayAnimation()
{
	
	// While the game is paused, or while GameManager.MoveOn is not 1, ticks leave the frame as it
	// is.
	if(Static.Pause == 0 && GameManager.MoveOn == 1){
	if(aniRewind == true) {
			
			if(currentframe > 0){
				currentframe -=1;
			}
			// Rewind steps back one frame per tick and hands control back to aniType once it
			// reaches frame 0.
			if(currentframe == 0){
				aniRewind = false;
			}
			
		} else {
			
			switch(aniType)
			{
				case 0:
				currentframe = 0; break;
				
				case 1:
				if(currentframe < TotalFrames){ currentframe +=1; }
				// A play-once run that reaches TotalFrames switches to type 0, so the next tick
				// resets it to frame 0 and it stays there.
				if(currentframe == TotalFrames){
					aniType = 0;
				}
				break;
				
				case 2:
				currentframe +=1;
				if(currentframe >= TotalFrames){ 
					currentframe = 0;
				}
				break;
				
				case 3:
				
				// Pingpong turns at both ends, so with 4 frames it runs 0, 1, 2, 3, 2, 1, 0.
				if(pingpong == true){ currentframe +=1; } else{ currentframe -=1; }
				
				if(currentframe <= 0){ pingpong = true; }
				if(currentframe >= TotalFrames-1){ pingpong = false;}
				
				break;
			}
		}
		
		if(currentAni == 1) { renderer.material.mainTextureOffset = new Vector2(tilesizex*currentframe, 1-tilesizey); }
		if(currentAni >= 2) { renderer.material.mainTextureOffset = new Vector2 (tilesizex*currentframe, 1-tilesizey*currentAni); }
	}
}

}
