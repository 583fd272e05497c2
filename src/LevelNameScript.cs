/*
 * Keeps this object only while the stored level equals which, removing it at start or when the
 * level changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelNameScript : MonoBehaviour {
	public int which;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Level") != which) {
			Destroy(gameObject);
		}
	}

	void Update () {
	
		if (PlayerPrefs.GetInt ("Level") != which) {
			Destroy(gameObject);
		}
	}
}
