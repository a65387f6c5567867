using UnityEngine;

/// <summary>
/// Plays what the other scripts ask for. An effect is asked for by setting its flag to 1; the next
/// Update plays its clip once and puts the flag back to 0, silently while FxOff is 1. A1 and A2 are 1
/// while music track 1 (title and main menu) or track 2 (the level) plays in this scene.
/// </summary>
public class SoundManager : MonoBehaviour {

	static public int S1, S2, S3, S5, S6, S7, S8, S11, S12;
	static public int A1, A2;

	public AudioClip[] Fx;		// Fx[n] is the clip of Sn
	public AudioClip Music1;
	public AudioClip Music2;
	public int Track;			// the track this scene plays

	void Awake () {
		// Each scene starts with a new, silent source.
		A1 = 0;
		A2 = 0;
	}

	void Update () {
		if(Track == 1 && A1 == 0){Music(Music1); A1 = 1; A2 = 0;}
		if(Track == 2 && A2 == 0){Music(Music2); A2 = 1; A1 = 0;}

		S1 = Play(S1, 1);
		S2 = Play(S2, 2);
		S3 = Play(S3, 3);
		S5 = Play(S5, 5);
		S6 = Play(S6, 6);
		S7 = Play(S7, 7);
		S8 = Play(S8, 8);
		S11 = Play(S11, 11);
		S12 = Play(S12, 12);
	}

	int Play (int flag, int n) {
		if(flag == 1 && Static.FxOff != 1){audio.PlayOneShot(Fx[n]);}
		return 0;
	}

	void Music (AudioClip clip) {
		audio.clip = clip;
		audio.loop = true;
		audio.Play();
	}
}
