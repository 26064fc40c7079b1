using System;
using UnityEngine;
[Serializable]
public class buttonHandler : MonoBehaviour
{
	[NonSerialized]
	public static object x;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		if ((gameObject.name == "border") && (x != null))
		{
			// Only the object named "border" follows x; x starts null, so the border stays where
			// it is until a button is clicked.
			gameObject.transform.position = new Vector2((float)x, gameObject.transform.position.y);
		}
	}
	public virtual void OnMouseDown()
	{
		Shooter.ChangeSprite(gameObject.name);
		mouseDown.shooter = gameObject.name;
		// The frame sits 0.04 right of the clicked button.
		x = gameObject.transform.position.x + 0.04f;
	}
}
