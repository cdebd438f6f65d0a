/*
 * Gives every sound one public method without arguments, so a button's On Click can call it
 * directly. The click-type methods hand their clip to oneshot.PlayOneShot, which does not touch
 * oneshot.clip, so these sounds can overlap each other and a running drag sound. The five drag
 * methods route through PlayDragSound instead.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds: music on BGM, clicks on oneshot. Drag sounds are played as oneshot's
/// clip, so that oneshot.isPlaying and oneshot.Stop govern them.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource BGM;
	public AudioSource oneshot;

	public AudioClip buttonClick;
	public AudioClip uiItem;
	public AudioClip letsStart;
	public AudioClip thanks;
	public AudioClip cameraClick;
	public AudioClip feedBack;
	public AudioClip sparkle;
	public AudioClip dressClick;
	public AudioClip shoesClick;
	public AudioClip hairPluck;
	public AudioClip pimpleRemove;
	public AudioClip hairDryer;
	public AudioClip waterSpray;
	public AudioClip scissorMove;
	public AudioClip perfumeSpray;
	public AudioClip maskRub;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// PlayOneShot leaves oneshot.clip as it is, so a click during a drag sound layers over it
	/// rather than cutting it off.
	/// </summary>
	public void Play_OneShot()
	{
		oneshot.PlayOneShot(buttonClick);
	}

	public void UiitemSoundFunc()
	{
		oneshot.PlayOneShot(uiItem);
	}

	public void LetsStart()
	{
		oneshot.PlayOneShot(letsStart);
	}

	public void Thankx()
	{
		oneshot.PlayOneShot(thanks);
	}

	public void CameraClick()
	{
		oneshot.PlayOneShot(cameraClick);
	}

	public void Feed_Back()
	{
		oneshot.PlayOneShot(feedBack);
	}

	public void Sparkle_Click()
	{
		oneshot.PlayOneShot(sparkle);
	}

	public void Dress_Click()
	{
		oneshot.PlayOneShot(dressClick);
	}

	public void Shoes_Click()
	{
		oneshot.PlayOneShot(shoesClick);
	}

	public void Hair_Pluck()
	{
		oneshot.PlayOneShot(hairPluck);
	}

	public void Pimple_Remove()
	{
		oneshot.PlayOneShot(pimpleRemove);
	}

	public void HairDryerfunc()
	{
		PlayDragSound(hairDryer);
	}

	public void Water_Spray()
	{
		PlayDragSound(waterSpray);
	}

	public void ScissorMoveFunc()
	{
		PlayDragSound(scissorMove);
	}

	public void Perfume_Spray()
	{
		PlayDragSound(perfumeSpray);
	}

	public void Mask_Rub()
	{
		PlayDragSound(maskRub);
	}

	/// <summary>
	/// Play on a source that is already playing restarts it from the beginning, so a repeated drag
	/// call restarts its clip instead of stacking copies, and a different drag clip replaces the
	/// one before it.
	/// </summary>
	void PlayDragSound(AudioClip clip)
	{
		oneshot.clip = clip;
		oneshot.Play();
	}
}
