using UnityEngine;

/// <summary>
/// The shared base of the transitions: playForward animates from the start value to the end value
/// over duration seconds, playReverse back.
/// </summary>
public abstract class Transition<T> : MonoBehaviour
{
	public T startValue;
	public T endValue;
	public float duration = 0.5f;

	float elapsed;
	bool forward;
	bool playing;

	public void playForward()
	{
		Play(true);
	}

	public void playReverse()
	{
		Play(false);
	}

	void Play(bool toEnd)
	{
		forward = toEnd;
		elapsed = 0;
		playing = true;
		Apply(forward ? startValue : endValue, forward ? endValue : startValue, 0);
	}

	void Update()
	{
		if (!playing)
		{
			return;
		}
		elapsed += Time.deltaTime;
		float t = System.Math.Clamp(elapsed / duration, 0f, 1f);
		Apply(forward ? startValue : endValue, forward ? endValue : startValue, t);
		playing = t < 1;
	}

	protected abstract void Apply(T from, T to, float t);
}
