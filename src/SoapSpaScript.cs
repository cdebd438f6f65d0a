using UnityEngine;

/// <summary>
/// The bride's spa screen (MAKEUPMODE and SOAPMODE). Its tools are InteractableItems, which read
/// the objects below through instance.
/// </summary>
public class SoapSpaScript : BaseMenu
{
	public static SoapSpaScript instance;

	public GameObject eyeBall;
	public GameObject facewater;
	public GameObject handPointer;
	public GameObject[] splashsColider;
	public Sprite[] splashs;
	public GameObject noseHead;
	public GameObject mask;

	void Awake()
	{
		instance = this;
	}

	public void noseHeadhide()
	{
		noseHead.SetActive(false);
	}

	public void maskhide()
	{
		mask.SetActive(false);
	}

	public void handPointerShow()
	{
		handPointer.SetActive(true);
	}
}
