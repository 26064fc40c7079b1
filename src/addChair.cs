using UnityEngine;

public class addChair : MonoBehaviour {
	public Rigidbody2D chair;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown() {
		// Each click spawns a chair at a fixed point.
		Instantiate(chair, new Vector2(-7.67f, 6f), Quaternion.identity);
	}
}
