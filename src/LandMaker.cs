/*
 * Sets up each level of the game scene from values kept in PlayerPrefs and acts as the scene's hub
 * for sounds and the hurt flash. Start lays a row of bricks, spawns crates and saucers scaled by
 * the stored level, draws the heart HUD, places a body with the stored leg count and removes
 * missing equipment. Update polls request flags that other scripts raise, plays the matching sound
 * and clears each flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LandMaker : MonoBehaviour {
	public Transform brick;
	public Transform heart;
	public Transform TwoLegs;
	public Transform OneLeg;
	public Transform NoLegs;
	public Transform Saucer;
	public Transform Crate;
	public AudioSource BoomSound;
	public AudioSource OuchSound;
	public AudioSource ShotSound;
	public AudioSource ShotPuffSound;
	public AudioSource JetSound;
	public AudioSource CheeseSound;
	public AudioSource Duh1Sound;
	public AudioSource Duh2Sound;
	public AudioSource Duh3Sound;
	public AudioSource BombSound;
	public AudioSource AlienHitSound;
	public AudioSource Thump;
	public Color ocol;
	public float coltimer;

	// Use this for initialization
	void Start () {
		Cursor.lockState = CursorLockMode.Confined;
		
		// The outer loop runs only for y = -4, so this is one row; x steps by 0.3 from -12 to 10,
		// about 74 bricks, each jittered up to 0.1 and tilted up to 45 degrees.
		for (float y = -4.0f; y < -3.0f; y++) {
			for (float x = -12.0f; x < 10.0f; x += 0.3f) {
				float brickx = x + Random.Range (-0.1f, 0.1f);
				Transform newcube = Instantiate(brick, new Vector3(brickx, y, 0.0f), Quaternion.identity);
				newcube.Rotate(new Vector3(0.0f,0.0f, Random.Range (-45,45)));
			}
		}

		// A fresh game must reset the stored values before Level and the rest are read below;
		// clearing the flag keeps later loads on the carried-over progress.
		if (PlayerPrefs.GetInt("JustStarting") == 1) {
			InitiateGame();
			PlayerPrefs.SetInt("JustStarting", 0);
		}
		int level = PlayerPrefs.GetInt("Level");
		bool[] ocpos = new bool[8];
		for (int i = 0; i < 8; i++) {
			ocpos[i] = false;
		}
		int numcrates = 0;
		// Crates fill the 8 slots while their count is below level * 0.75, so level 2 gets 2
		// crates and level 5 gets 4; from level 11 on, all 8 slots are filled.
		while (numcrates < level * 0.75f && numcrates < 8) {
			// An occupied slot just retries; the cap of 8 stops endless looping. Slot 0 sits at x
			// = 5.25 and slot 7 at x = -5.25, 1.5 apart.
			int whichpos = Random.Range(0, 8);
			if (ocpos[whichpos] == true) {
				continue;
			}
			else {
				ocpos[whichpos] = true;
				Instantiate(Crate, new Vector3(-1.5f * (whichpos - 3.5f), -3.33f, -2.9f + 0.1f*whichpos), Quaternion.identity);
				++numcrates;
			}
		}
		// One saucer per level along y = 3; level 3 puts them at x = 0, 2 and 4.
		for (int i = 0; i < level; i++) {
			Instantiate(Saucer, new Vector3(i*2, 3, -2), Quaternion.identity);
		}
			
		// Health and fuel as the level begins, kept under separate keys from the live values.
		PlayerPrefs.SetInt("LevelStartHealth", PlayerPrefs.GetInt("Health"));
		PlayerPrefs.SetInt("LevelStartFuel", PlayerPrefs.GetInt("Fuel"));
		DoHealth();
		// Saved so the red hurt flash in Update can be undone.
		ocol = GetComponent<SpriteRenderer>().color;
		int nlegs = PlayerPrefs.GetInt("NumLegs");
		// A leg count other than 0, 1 or 2 spawns no body.
		switch (nlegs) {
		case (0):
			Instantiate(NoLegs, new Vector3(-7.2f, -3.493f, -5), Quaternion.identity);
			break;
		case(1):
			Instantiate(OneLeg, new Vector3(-7.2f, -3.2f, -5), Quaternion.identity);
			break;
		case(2):
			Instantiate(TwoLegs, new Vector3(-7.2f, -3.2f, -5), Quaternion.identity);
			break;
		}

		//check equipment
		if (PlayerPrefs.GetInt("HasPack") == 0) {
			KillBar();
			GameObject pack = GameObject.Find("Jetpack");
			Destroy(pack);
		}
		if (PlayerPrefs.GetInt("HasArm") == 0) {
			GameObject arm = GameObject.Find("Arm");
			Destroy(arm);
		}
		if (PlayerPrefs.GetInt("HasHead") == 0) {
			GameObject head = GameObject.Find("Head");
			Destroy(head);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Each flag is reset after playing, so one request plays its sound once.
		if (PlayerPrefs.GetInt("NeedBoom") == 1) { //other scripts set this flag, cantload audiosources from there
			BoomSound.Play();
			PlayerPrefs.SetInt("NeedBoom",0);
		}
		if (PlayerPrefs.GetInt("NeedShot") == 1) {
			ShotSound.Play();
			PlayerPrefs.SetInt("NeedShot",0);
		}
		if (PlayerPrefs.GetInt("NeedShotPuff") == 1) {
			ShotPuffSound.Play();
			PlayerPrefs.SetInt("NeedShotPuff",0);
		}
		// A hit also tints the sprite red for 0.2 seconds, counted down below.
		if (PlayerPrefs.GetInt("NeedOuch") == 1) {
			OuchSound.Play();
			PlayerPrefs.SetInt("NeedOuch",0);
			coltimer = 0.2f;
			GetComponent<SpriteRenderer>().color = new Color(1,0,0);

		}
		if (PlayerPrefs.GetInt("NeedCheeseSound") == 1) {
			CheeseSound.Play();
			PlayerPrefs.SetInt("NeedCheeseSound", 0);
		}
		if (PlayerPrefs.GetInt("NeedJetSound") == 1) {
			JetSound.Play();
			PlayerPrefs.SetInt("NeedJetSound", 0);
		}
		if (PlayerPrefs.GetInt("NeedThump") == 1) {
			Thump.Play();
			PlayerPrefs.SetInt("NeedThump",0);
		}
		if (PlayerPrefs.GetInt("NeedAlienHit") == 1) {
			AlienHitSound.Play();
			PlayerPrefs.SetInt("NeedAlienHit",0);
		}
		if (PlayerPrefs.GetInt("NeedBomb") == 1) {
			BombSound.Play();
			PlayerPrefs.SetInt("NeedBomb",0);
		}
		if (PlayerPrefs.GetInt("NeedDuh") == 1) {
			// The int overload excludes the upper bound, so duh is 0, 1 or 2.
			int duh = Random.Range(0,3);
			switch (duh) {
			case(0):
				Duh3Sound.Play();
				break;
			case(1):
				Duh1Sound.Play();
				break;
			case(2):
				Duh2Sound.Play();
				break;
			}
			PlayerPrefs.SetInt("NeedDuh",0);
		}
		// The colour returns only when the timer drops below zero; a new hit restarts the 0.2
		// seconds.
		if (coltimer > 0f) {
			coltimer -= Time.deltaTime;
			if (coltimer < 0f) {
				GetComponent<SpriteRenderer>().color = ocol;
			}
		}
	}

	/// <summary>
	/// Destroys every Heart-tagged object, then places one heart per health point 0.7 apart from x
	/// = -9.5, so 10 health ends at x = -3.2; zero health leaves none.
	/// </summary>
	public void DoHealth() {
		GameObject[] hearts = GameObject.FindGameObjectsWithTag("Heart");
		foreach (GameObject heart in hearts) {
			Destroy(heart);
		}
		int hp = PlayerPrefs.GetInt("Health");
		for (float i = 0.0f; i < hp; i++) {
			float xpos = -9.5f + 0.7f * i; //fill the HUD with hearts
			Instantiate(heart, new Vector3(xpos, 5.0f, -0.1f), Quaternion.identity);
		}
	}

	/// <summary>
	/// Stored values for a brand-new game: all equipment, two legs, 10 health and fuel, level 1.
	/// </summary>
	public void InitiateGame() {
		PlayerPrefs.SetInt("Fuel", 10);
		PlayerPrefs.SetInt ("HasPack", 1);
		PlayerPrefs.SetInt ("HasHead", 1);
		PlayerPrefs.SetInt ("HasArm", 1);
		PlayerPrefs.SetInt ("NumLegs", 2);
		PlayerPrefs.SetInt ("Health", 10);
		PlayerPrefs.SetInt ("Level", 1);
		PlayerPrefs.SetInt ("Dying", 0);
	}

	/// <summary>
	/// Removes the jetpack HUD pieces by name, skipping any already gone.
	/// </summary>
	public void KillBar() {
		GameObject jpi = GameObject.Find("JetpackIcon");
		if (jpi != null) {
			Destroy(jpi);
		}
		jpi = GameObject.Find("BarFill");
		if (jpi != null) {
			Destroy(jpi);
		}
		jpi = GameObject.Find("BarEmpty");
		if (jpi != null) {
			Destroy(jpi);
		}
	}
}
