/*
 * Each frame, sets this object's sprite to one of four assigned sprites, picked by the static name
 * that ChangeSprite stores; every Shooter shares that name, and a null or unmatched name leaves
 * the sprite unchanged.
 */
using System;
using UnityEngine;
[Serializable]
public class Shooter : MonoBehaviour
{
	public SpriteRenderer stapler1;
	public SpriteRenderer fireExtinguisher1;
	public SpriteRenderer paperClip1;
	public SpriteRenderer tape1;
	[NonSerialized]
	public static object name1;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		// The match is exact and case-sensitive, so "paperclip" must arrive in lower case; a null
		// name1 matches nothing.
		if (Equals(name1, "fireExtinguisher"))
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = fireExtinguisher1.sprite;
		}
		else if (Equals(name1, "stapler"))
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = stapler1.sprite;
		}
		else if (Equals(name1, "paperclip"))
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = paperClip1.sprite;
		}
		else if (Equals(name1, "tape"))
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = tape1.sprite;
		}
	}
	public static void ChangeSprite(object theName)
	{
		name1 = theName;
	}
}
