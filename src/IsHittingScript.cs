/*
 * Stores a hit flag that its two public methods toggle.
 */
using UnityEngine;

public class IsHittingScript : MonoBehaviour
{
	public bool isHitting;

	public void isHittingtrue()
	{
		isHitting = true;
	}

	public void isHittingfalse()
	{
		isHitting = false;
	}
}
