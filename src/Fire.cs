/*
 * Steers the player objects by dragging the first touch. Left of world x = -3, a drag moves
 * mainchar or paperclipshooter vertically; elsewhere it turns paperclipshooter. A click or tap on
 * the object fires a projectile.
 */
using UnityEngine;

public class Fire : MonoBehaviour {
	private float lasty;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touches.Length > 0) {
			if (Input.touches[0].phase == TouchPhase.Moved) {
				// The touch is in screen pixels; x = -3 is a world position.
				Vector2 location = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
				if (location.x < -3) {
					// lasty holds the previous screen y, and screen y grows upward, so a downward
					// drag raises the object by 0.02 per moved frame and an upward drag lowers it.
					if (lasty > Input.touches [0].position.y) {
						if ((gameObject.name == "mainchar") | (gameObject.name == "paperclipshooter")) {
							gameObject.transform.position = new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y + 0.02f);
						}
					} else {
						if ((gameObject.name == "mainchar") | (gameObject.name == "paperclipshooter")) {
							gameObject.transform.position = new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y - 0.02f);
						}
					}
				} else {
					if (lasty > Input.touches [0].position.y) {
						if (gameObject.name == "paperclipshooter") {
							gameObject.transform.Rotate (0f, 0f, 0.5f);
						}
					} else {
						if (gameObject.name == "paperclipshooter") {
							gameObject.transform.Rotate (0f, 0f, -0.5f);
						}
					}
				}
				lasty = Input.touches [0].position.y;
			}
		}
	}
	void OnMouseDown() {
		Projectile.create (mouseDown.shooter);
	}
}
