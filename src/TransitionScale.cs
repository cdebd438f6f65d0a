/*
 * Grows the object's local scale from zero to full size, and playReverse shrinks it back.
 */
using UnityEngine;

public class TransitionScale : Transition<Vector3>
{
	public TransitionScale()
	{
		startValue = Vector3.zero;
		endValue = Vector3.one;
	}

	protected override void Apply(Vector3 from, Vector3 to, float t)
	{
		transform.localScale = Vector3.Lerp(from, to, t);
	}
}
