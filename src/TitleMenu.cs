/*
 * Runs the title screen by raycasting from the mouse each frame and acting on the ButtonId under
 * the cursor when the left button is pressed. Clicks toggle the info panel, show or hide the exit
 * prompt, quit, open store pages or start the game.
 */
using UnityEngine;

public class TitleMenu : MonoBehaviour {
		
	public ButtonId Button;
	public GameObject InfoPack;
	public GameObject ExitPack;

	RaycastHit hit;

	void Start () {
		SoundManager.A1 = 0;
		SoundManager.A2 = 0;
		InfoPack.gameObject.SetActiveRecursively (false);
		ExitPack.gameObject.SetActiveRecursively (false);
	}
	
	void Update () {
		
		Ray Ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(Ray, out hit))
		{
			// Only colliders with a ButtonId react. When the ray hits nothing, Button keeps the
			// last button hovered.
			if(hit.collider.gameObject.GetComponent<ButtonId>())
			{
	   			Button = hit.collider.gameObject.GetComponent<ButtonId>();

				if (Input.GetMouseButtonDown(0))
		  		{
	    			if(Button.id == "TitleLogo")
		 			{
		 				SoundManager.S3 = 1;
		 			}
		 			if(Button.id == "Info")
		 			{
		 				InfoPack.gameObject.SetActiveRecursively (!InfoPack.active);
		 			}
		 			if(Button.id == "Exit")
		 			{
		 				ExitPack.gameObject.SetActiveRecursively (true);
		 			}
		 			if(Button.id == "Yes")
		 			{
						Application.Quit();
		 			}
		 			if(Button.id == "No")
		 			{
		 				ExitPack.gameObject.SetActiveRecursively (false);
		 			}
					
					if(Button.id == "MoreGames")
		 			{
						Application.OpenURL("https://play.google.com/store/apps/developer?id=melteza+Games");
		 			}
		 			if(Button.id == "Review")
		 			{
		 				Application.OpenURL("https://play.google.com/store/apps/details?id=com.gartatogames.DefenderR");
		 			}
		 			if(Button.id == "Start")
		 			{
		 				SoundManager.S3 = 1;
		 				// GameStart loads MainMenu 0.2 seconds after the click-sound flag is set.
		 				Invoke ("GameStart", 0.2f);
		 			}
		  		}
			}
		}
	}

	void GameStart()
	{
		Application.LoadLevel("MainMenu");
	}
}
