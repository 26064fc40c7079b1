/*
 * Spawns three enemy kinds at x = 13, y = -2.6 on fixed rendered-frame intervals. Each moves left
 * at its own speed and is named with its starting health, which the collision scripts parse.
 */
using UnityEngine;

public class initer : MonoBehaviour {
	public Rigidbody2D carnival;
	public Rigidbody2D adam;
	public Rigidbody2D david;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Counting rendered frames ties the spawn rate to the frame rate; at 60 fps this kind
		// arrives about every 8.9 seconds.
		if (Time.renderedFrameCount%531 == 0) {
			Rigidbody2D clone = Instantiate(david, new Vector2(13f,-2.6f), Quaternion.identity);
			clone.velocity = new Vector2(-0.5f, 0f);
			clone.name = "2700";
		}
		if (Time.renderedFrameCount%1423 == 0) {
			Rigidbody2D clone = Instantiate(adam, new Vector2(13f,-2.6f), Quaternion.identity);
			clone.velocity = new Vector2(-1f, 0f);
			clone.name = "1900";
		}
		if (Time.renderedFrameCount%2312 == 0) {
			Rigidbody2D clone = Instantiate(carnival, new Vector2(13f,-2.6f), Quaternion.identity);
			clone.velocity = new Vector2(-1.5f, 0f);
			clone.name = "800";
		}
	}
}
