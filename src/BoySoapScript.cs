using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The groom's cleaning screen (BoyCleaning). Its tools are InteractableItems, which read and set
/// the objects and flags below through instance.
/// </summary>
public class BoySoapScript : BaseMenu
{
	public static BoySoapScript instance;

	public GameObject dustPointer;
	public GameObject hairpointer;
	public GameObject shavingFoam;
	public GameObject mainFacePointer;
	public GameObject ShavingPointing;
	public GameObject boyBread;
	public GameObject[] dust;
	public GameObject nextBtn;
	public GameObject boyshaveraizerTry;
	public GameObject boyShaveSoapTry;
	/// <summary>
	/// The soap cream on the groom's face.
	/// </summary>
	public GameObject mask;
	public Button perfumeBtn;
	public Button creamBtn;
	public Button pluckBtn;

	public bool donePlucker;
	public bool donePerfume;
	public bool doneCream;
	public bool firstTimeCreamUsed;
	public bool firstTimePerfumeUsed;

	void Awake()
	{
		instance = this;
	}

	public void maskhide()
	{
		mask.SetActive(false);
	}
}
