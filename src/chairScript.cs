/*
 * Damages a cloned chair and whatever health-named object touches it. Each physics step of contact
 * moves the chair one sprite stage toward broken, destroying it after that stage, and takes 250
 * from the other object's numeric name.
 */
using UnityEngine;

public class chairScript : MonoBehaviour {
	public SpriteRenderer perfect;
	public SpriteRenderer lessPerfect;
	public SpriteRenderer evenLessPerfect;
	public SpriteRenderer broken;
	public int currentDamage;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionStay2D(Collision2D collision) {
		int number = -1;
		// Objects whose names are not integers, or are negative, leave the chair untouched.
		bool result = int.TryParse (collision.gameObject.name, out number);
		if (gameObject.name == "origChair(Clone)") {
			if (result) {
				if (number > -1) {
					currentDamage += 1;
					if (gameObject.GetComponent<SpriteRenderer> ().sprite.name == "origChair") {
						gameObject.GetComponent<SpriteRenderer> ().sprite = lessPerfect.sprite;
					} else {
						if (gameObject.GetComponent<SpriteRenderer> ().sprite.name == "chairDamage0point5") {
							gameObject.GetComponent<SpriteRenderer> ().sprite = evenLessPerfect.sprite;
						} else {
							if (gameObject.GetComponent<SpriteRenderer> ().sprite.name == "chairDamage1") {
								gameObject.GetComponent<SpriteRenderer> ().sprite = broken.sprite;
							} else {
								Destroy (gameObject);
							}
						}
					}
					number = number - 250;
					collision.gameObject.name = number.ToString ();
					// An enemy named 800 goes to 550, 300, 50, then -200 and is destroyed. One
					// left at exactly -1 is kept, and later steps ignore it because -1 fails the
					// check above.
					if (number < 0) {
						if (number != -1) {
							Destroy (collision.gameObject);
						}
					}
				}
			}
		} else {
			if (gameObject.name == "origChair") {
				gameObject.transform.position = new Vector2(200f, 200f);
			}
		}
	}
}
