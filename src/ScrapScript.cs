/*
 * Lets the player give up one body part: pieces for parts already lost remove themselves at start,
 * and clicking a kept piece clears that part in PlayerPrefs, then drops it until it falls below y
 * = -160 and the Game scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScrapScript : MonoBehaviour {
	public int PartID; // 1, 2 = legs, 3 = arm, 4 = pack, 5 = head
	bool falling;
	float vel;
	public AudioSource ScrapSound;
	static bool chosen; //only want to upgrade one thing at a time
	// Use this for initialization
	void Start () {
		// Resetting the shared flag here allows one new pick after each scene load.
		chosen = false;
		if (PlayerPrefs.GetInt("NumLegs") == 0 && PartID == 1) {
			Destroy (gameObject);
		}
		if (PlayerPrefs.GetInt("NumLegs") < 2 && PartID == 2) {
			Destroy (gameObject);
		}
		if (PlayerPrefs.GetInt ("HasArm") == 0 && PartID == 3) {
			Destroy(gameObject);
		}
		if (PlayerPrefs.GetInt ("HasPack") == 0 && PartID == 4) {
			Destroy(gameObject);
		}
		if (PlayerPrefs.GetInt ("HasHead") == 0 && PartID == 5) {
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (falling) {
			// Speed grows by 2 per second and is subtracted each frame, so the fall accelerates.
			vel += 2 * Time.deltaTime;
			Vector3 pos = transform.position;
			pos.y -= vel;
			transform.position = pos;
			if (pos.y < -160) {
				SceneManager.LoadScene("Game");
			}
		}
	}

	void OnMouseDown() {
		if (chosen) {return;}
		switch (PartID) {
		case(1):
		case(2):
			// Either leg piece removes one leg.
			PlayerPrefs.SetInt("NumLegs", PlayerPrefs.GetInt("NumLegs")-1);
			break;
		case(3):
			PlayerPrefs.SetInt("HasArm", 0);
			break;
		case(4):
			PlayerPrefs.SetInt("HasPack", 0);
			break;
		case(5):
			PlayerPrefs.SetInt("HasHead", 0);
			break;
		}
		ScrapSound.Play();
		falling = true;
		chosen = true;
	}
}
