/*
 * Spawns projectiles from one static entry point. Start copies the inspector prefabs and this
 * object's transform into static fields. create then clones the prefab matching the given name at
 * that transform and launches it rightward at 10 units per second.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {
	public Rigidbody2D paperClip;
	public Rigidbody2D stapler;
	public Rigidbody2D tape;
	public Rigidbody2D fireExtinguisher;
	public static Rigidbody2D paperClip1;
	public static Rigidbody2D stapler1;
	public static Rigidbody2D tape1;
	public static Rigidbody2D fireExtinguisher1;
	public static Transform transform1;
	public static string name2;
	// Use this for initialization
	void Start () {
		paperClip1 = paperClip;
		stapler1 = stapler;
		tape1 = tape;
		fireExtinguisher1 = fireExtinguisher;
		// If several Projectile instances exist, the last one to run Start becomes the launch
		// point, and create works only after some Start has run.
		transform1 = transform;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public static void create(string name) {
		Rigidbody2D clone = null;
		if (name == "paperclip") {
			clone = Instantiate(paperClip1, transform1.position, transform1.rotation);
		} else {
			if (name == "stapler") {
				clone = Instantiate(stapler1, transform1.position, transform1.rotation);
			} else {
				if (name == "fireExtinguisher") {
					clone = Instantiate(fireExtinguisher1, transform1.position, transform1.rotation);
			
				} else {
					if (name == "tape") {
						clone = Instantiate(tape1, transform1.position, transform1.rotation);
					}
				}
			}
		}
		clone.velocity = new Vector2 (10f, 0);
	}
}
