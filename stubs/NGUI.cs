// A plain stand-in of NGUI's tweens: no animation, playing sets the end state at once.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public Vector3 from, to;

	public void PlayForward ()
	{
		Apply (to);
	}

	public void PlayReverse ()
	{
		Apply (from);
	}

	protected abstract void Apply (Vector3 value);
}

public class TweenPosition : UITweener
{
	protected override void Apply (Vector3 value)
	{
		transform.localPosition = value;
	}
}

/// <summary>
/// from and to are Euler angles.
/// </summary>
public class TweenRotation : UITweener
{
	protected override void Apply (Vector3 value)
	{
		transform.localRotation = Quaternion.Euler (value);
	}
}
