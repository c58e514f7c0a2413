/*
 * Turns the image about z by speed degrees per frame, using negative speed when right is set;
 * setting both flags cancels out.
 */
using UnityEngine;

public class RotateImage : MonoBehaviour {

	public Transform image;
	public bool left;
	public bool right;
	public float speed;

	void Update()
	{
		if (right == true)
		{
			image.Rotate(new Vector3(0, 0, -speed));
		}

		if (left == true)
		{
			image.Rotate(new Vector3(0, 0, speed));
		}
	}
}
