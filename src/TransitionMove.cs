using UnityEngine;

/// <summary>
/// Slides the object's local position, by default in from below the screen.
/// </summary>
public class TransitionMove : Transition<Vector3>
{
	public TransitionMove()
	{
		startValue = new Vector3(0, -1000, 0);
		endValue = Vector3.zero;
	}

	protected override void Apply(Vector3 from, Vector3 to, float t)
	{
		transform.localPosition = Vector3.Lerp(from, to, t);
	}
}
