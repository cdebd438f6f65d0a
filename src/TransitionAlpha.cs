using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the Image's alpha, by default out.
/// </summary>
public class TransitionAlpha : Transition<float>
{
	public TransitionAlpha()
	{
		startValue = 1;
		endValue = 0;
	}

	protected override void Apply(float from, float to, float t)
	{
		Image image = GetComponent<Image>();
		Color color = image.color;
		color.a = from + (to - from) * t;
		image.color = color;
	}
}
