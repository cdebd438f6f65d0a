using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While enabled, steps this object's Image through the frames; isLoop repeats them, otherwise it
/// stops on the last one.
/// </summary>
public class SpriteAnimation : MonoBehaviour
{
	public Sprite[] frames;
	public float frameTime = 0.1f;
	public bool isLoop;

	int frame;
	float elapsed;

	void OnEnable()
	{
		frame = 0;
		elapsed = 0;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < frameTime)
		{
			return;
		}
		elapsed -= frameTime;
		GetComponent<Image>().sprite = frames[frame];
		frame++;
		if (frame == frames.Length)
		{
			frame = 0;
			enabled = isLoop;
		}
	}
}
