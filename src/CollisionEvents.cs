/*
 * Tracks each target's health as an integer stored in its own GameObject name, and lowers it when
 * a projectile clone strikes: paperclip shots take 200, tape 100, fire 500 and staples 800, and
 * each projectile is destroyed on impact. A target is removed once the parsed value drops below
 * zero. The object named divider instead deletes projectile clones that rest against it with no
 * relative velocity.
 */
using UnityEngine;

public class CollisionEvents : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionStay2D(Collision2D collision) {
		if (gameObject.name == "divider") {
			if ((collision.gameObject.name == "paperclip(Clone)") | (collision.gameObject.name == "stapleProj 1(Clone)") | (collision.gameObject.name == "paperclipprojectile(Clone)") | (collision.gameObject.name == "tape(Clone)") | (collision.gameObject.name == "fireProj(Clone)")) {
				// Only a projectile that has come to rest against the divider is removed; one
				// still moving is left alone.
				if (collision.relativeVelocity == Vector2.zero) {
					Destroy(collision.gameObject);
				}
			}
		}
	}
	void OnCollisionEnter2D(Collision2D collision) {
		// The divider carries this script only to clear resting projectiles; its name holds no
		// health, and int.Parse would throw on it.
		if (gameObject.name == "divider") {
			return;
		}
		if (collision.gameObject.name == "paperclip(Clone)") {
			int number = int.Parse(gameObject.name);
			number = number - 200;
			gameObject.name = number.ToString();
			Destroy(collision.gameObject);
		}
		if (collision.gameObject.name == "paperclipprojectile(Clone)") {
			int number = int.Parse(gameObject.name);
			number = number - 200;
			gameObject.name = number.ToString();
			Destroy(collision.gameObject);
		}
		if (collision.gameObject.name == "fireProj(Clone)") {
			int number = int.Parse(gameObject.name);
			number = number - 500;
			gameObject.name = number.ToString();
			Destroy(collision.gameObject);
		}
		if (collision.gameObject.name == "tape(Clone)") {
			int number = int.Parse(gameObject.name);
			number = number - 100;
			gameObject.name = number.ToString();
			Destroy(collision.gameObject);
		}
		if (collision.gameObject.name == "stapleProj 1(Clone)") {
			int number = int.Parse(gameObject.name);
			number = number - 800;
			gameObject.name = number.ToString();
			Destroy(collision.gameObject);
		}
		// The test is strictly below zero, so a target at 100 hit by tape reaches 0 and survives
		// until a further hit.
		if (int.Parse(gameObject.name) < 0) {
			Destroy (gameObject);
		}
	}
}
