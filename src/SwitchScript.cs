using UnityEngine;

public class SwitchScript : MonoBehaviour {
	float timer;
	public AudioSource SwitchSound; //for when it's activated
	public bool switched;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!switched) { //move around in a lissajous figure
			timer += Time.deltaTime;
			Vector3 pos = transform.position;
			// Taking the absolute values keeps the path in the range x 0 to 6.3 and y -2 to 3.5.
			pos.x = Mathf.Abs(Mathf.Cos(timer)) * 6.3f;
			pos.y = Mathf.Abs(Mathf.Sin(timer)) * 5.5f - 2.0f;
			transform.position = pos;
		}
	}

	void OnCollisionEnter2D(Collision2D collision) {
		if (switched) {return;}
		if (collision.gameObject.tag == "Shot" || collision.gameObject.GetComponent<GuyScript>()) { //either a shot or a guy hit it, so the door opens
			GameObject[] doors = GameObject.FindGameObjectsWithTag("Door");
			// Only the first object tagged "Door" is opened; there must be at least one in the
			// scene.
			doors[0].GetComponent<DoorScript>().TriggerDoor();
			SwitchSound.Play();
			switched = true;
			GetComponent<Collider2D>().enabled = false; // no more collisions
		}
	}
}
