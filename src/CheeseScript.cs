using UnityEngine;

public class CheeseScript : MonoBehaviour
{
	float life;

	// Use this for initialization
	void Start()
	{
		life = 9f;
	}
	
	// Update is called once per frame
	void Update()
	{
		life -= Time.deltaTime;
		Vector3 scale = transform.localScale;
		// Shrinks 10% per second, compounding per frame; at 60 fps each frame scales by about
		// 0.99833.
		float scaleFactor = (100f - (10f * Time.deltaTime)) / 100f;
		scale = scale * scaleFactor;
		transform.localScale = scale;
		// Uses strict less-than, so removal happens on the first frame after nine seconds have
		// elapsed.
		if (life < 0)
		{
			Destroy(gameObject);
		}
	}
}
