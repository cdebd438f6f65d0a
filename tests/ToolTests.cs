/*
 * Exercises InteractableItem tools on blank objects, which gain any component or child they are
 * asked for, in place of the level's real trays and targets. Tool builds an item aimed at a target
 * and runs one frame so its start code runs. Drags call the item's drag handlers directly, with
 * Input.mousePosition set in between, while Hit and Rub deliver trigger messages through
 * SendMessage as a physics step would. Each test opens a spa level, plays one tool's step, and
 * checks the counters on GameManager, the singleton spa scripts, the tray positions and the timed
 * follow-ups.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Action = InteractableItem.ActionOnItem;

/// <summary>
/// The spa and cleaning tools, laid out as the scene would hold them, with the drag and trigger
/// events delivered as Unity's event system and physics would.
/// </summary>
public class ToolTests : Scene
{
	/// <summary>
	/// A single event object serves every call; DragTo moves the tool through Input.mousePosition,
	/// so the event's own fields are never set.
	/// </summary>
	readonly PointerEventData pointer = new PointerEventData();

	public ToolTests()
	{
		// Blank objects carrying these tags are made before each test, so lookups by tag find an
		// object.
		foreach (string tag in new[] { "Canvas", "Container", "bg" })
		{
			Blank.Create(tag).tag = tag;
		}
	}

	/// <summary>
	/// Both the drop base and the rub target are set to the same object. The bar filler is hidden
	/// and emptied first, so a test that sees it on or filled knows the tool changed it.
	/// </summary>
	static InteractableItem Tool(string name, Action action, GameObject target)
	{
		InteractableItem tool = Blank.Create(name).AddComponent<InteractableItem>();
		tool.actionOnItem = action;
		tool.itemDropBase = tool.itemToRub = target;
		tool.timeToCompleteRubbing = Player.FrameTime;
		tool.barFiller.SetActive(false);
		tool.barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
		Player.Frame();
		return tool;
	}

	static GameObject Target(string name, float alpha = 1)
	{
		GameObject target = Blank.Create(name);
		target.GetComponent<Image>().color = new Color(1, 1, 1, alpha);
		return target;
	}

	static void Hit(InteractableItem tool, GameObject target)
	{
		// Passes the target's collider, as Unity's physics does when the two colliders start to
		// overlap.
		tool.gameObject.SendMessage("OnTriggerEnter2D", target.GetComponent<BoxCollider2D>());
	}

	// One physics step a frame while the tool's collider is on.
	static void Rub(InteractableItem tool, GameObject target, int steps = 300)
	{
		for (; steps > 0 && tool.GetComponent<BoxCollider2D>().enabled; steps--)
		{
			tool.gameObject.SendMessage("OnTriggerStay2D", target.GetComponent<BoxCollider2D>());
			Player.Frame();
		}
	}

	void DragTo(InteractableItem tool, float x, float y)
	{
		tool.OnBeginDrag(pointer);
		// The position is set between begin and end of the drag, so OnDrag moves the tool to it;
		// the world position then equals (x, y, 0).
		Input.mousePosition = new Vector3(x, y, 0);
		tool.OnDrag(pointer);
	}

	static float Alpha(GameObject target)
	{
		return target.GetComponent<Image>().color.a;
	}

	static bool Sliding(GameObject tray)
	{
		// A tray counts as moved once its local y is at or below -900.
		return tray.transform.localPosition.y <= -900;
	}

	[Fact]
	public void BrideDropToolsCountEachHitAndMoveToTheNextTray()
	{
		OpenLevel(2);
		SoapSpaScript spa = SoapSpaScript.instance;
		// The trays are blank objects found by name. The splash colliders are switched off first,
		// so releasing the tweezers can be seen turning the last one back on.
		GameObject tweezersTray = Blank.Create("Touizermain"), cottonTray = Blank.Create("Cottonmain"), eyeBagTray = Blank.Create("EyesBagTry");
		foreach (GameObject splash in spa.splashsColider)
		{
			splash.GetComponent<BoxCollider2D>().enabled = false;
		}
		GameObject[] pimples = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			pimples[i] = Target("Pimple");
		}
		InteractableItem tweezers = Tool("Touiser", Action.DragDrop, pimples[0]);
		tweezers.transform.localPosition = new Vector3(5, 5, 0);
		DragTo(tweezers, 40, 30);
		Assert.Equal(new Vector3(40, 30, 0), tweezers.transform.position);
		Assert.Same(tweezers.dragSprite, tweezers.GetComponent<Image>().sprite);
		// Each of the eight hits turns the pimple's collider off and swaps its sprite for
		// splashs[0]; after the eighth, the count is 8 and the hand pointer is hidden.
		foreach (GameObject pimple in pimples)
		{
			Hit(tweezers, pimple);
			Assert.False(pimple.GetComponent<BoxCollider2D>().enabled);
			Assert.Same(spa.splashs[0], pimple.GetComponent<Image>().sprite);
		}
		Assert.Equal(8, Game.pimplecount);
		Assert.False(spa.handPointer.activeSelf);
		// Release sends the tweezers back to (5, 5, 0) with their original sprite, hides their
		// tray, moves the cotton tray and sets the count back to 0. The hand pointer returns
		// between 1.48 and 1.52 seconds.
		tweezers.OnEndDrag(pointer);
		Assert.Equal(new Vector3(5, 5, 0), tweezers.transform.localPosition);
		Assert.Same(tweezers.orignalSprite, tweezers.GetComponent<Image>().sprite);
		Assert.True(spa.splashsColider[7].GetComponent<BoxCollider2D>().enabled);
		Assert.False(tweezersTray.activeSelf);
		Assert.True(Sliding(cottonTray));
		Assert.Equal(0, Game.pimplecount);
		Do("wait 1.48");
		Assert.False(spa.handPointer.activeSelf);
		Do("wait 0.04");
		Assert.True(spa.handPointer.activeSelf);

		InteractableItem cotton = Tool("CuttonBud", Action.DragDrop, Target("Splash"));
		DragTo(cotton, 10, 10);
		// Seven splashes are not enough to end the cotton step, so its tray stays. The eighth hit,
		// on the drop base, hides the base and logs Cotton8, and the next release moves on to the
		// eye bag tray.
		for (int i = 0; i < 7; i++)
		{
			Hit(cotton, Target("Splash"));
		}
		cotton.OnEndDrag(pointer);
		Assert.True(cottonTray.activeSelf);
		DragTo(cotton, 10, 10);
		Hit(cotton, cotton.itemDropBase);
		Assert.False(cotton.itemDropBase.activeSelf);
		Assert.Contains("Cotton8", Log);
		cotton.OnEndDrag(pointer);
		Assert.False(cottonTray.activeSelf);
		Assert.True(Sliding(eyeBagTray));

		GameObject circle = Target("DarkCircle");
		// A dark remover hit turns the circle's collider off, counts it as 1 and shrinks it to
		// scale zero.
		Hit(Tool("DarkRemover", Action.DragDrop, circle), circle);
		Assert.False(circle.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(1, Game.darkcircle);
		Assert.Equal(Vector3.zero, circle.transform.localScale);

		GameObject nose = Target("Nose");
		// The nose image starts off, so the asserts show that the strip turns it on while hiding
		// its own image and collider.
		nose.GetComponent<Image>().enabled = false;
		InteractableItem strip = Tool("BlackHead", Action.DragDrop, nose);
		Hit(strip, nose);
		Assert.True(nose.GetComponent<Image>().enabled);
		Assert.False(strip.GetComponent<Image>().enabled || strip.GetComponent<BoxCollider2D>().enabled);
		Assert.False(spa.noseHead.activeSelf);
	}

	[Fact]
	public void GroomDropToolsPluckFourHairsAndFoamTheFace()
	{
		OpenLevel(4);
		BoySoapScript groom = BoySoapScript.instance;
		InteractableItem plucker = Tool("Plucker", Action.DragDrop, Target("Hair"));
		// Each plucked hair falls with gravity 4 and loses its collider. The plucker stays after
		// the first three releases and is hidden after the fourth, which also sets donePlucker.
		for (int i = 0; i < 4; i++)
		{
			DragTo(plucker, 10, 10);
			GameObject hair = Target("Hair");
			Hit(plucker, hair);
			Assert.Equal(4f, hair.GetComponent<Rigidbody2D>().gravityScale);
			Assert.False(hair.GetComponent<BoxCollider2D>().enabled);
			Assert.False(groom.hairpointer.activeSelf);
			plucker.OnEndDrag(pointer);
			Assert.Equal(i < 3, plucker.gameObject.activeSelf);
		}
		Assert.True(groom.donePlucker);

		// The foam and its pointer start off so the bottle hit can be seen showing them; the hit
		// also hides the bottle and the main face pointer.
		groom.shavingFoam.SetActive(false);
		groom.ShavingPointing.SetActive(false);
		GameObject face = Target("Face");
		InteractableItem bottle = Tool("BoyShaveBottle", Action.DragDrop, face);
		Hit(bottle, face);
		Assert.True(groom.shavingFoam.activeSelf && groom.ShavingPointing.activeSelf);
		Assert.False(groom.mainFacePointer.activeSelf || bottle.gameObject.activeSelf);

		// A PutItems tool stays where it is dropped instead of returning to its start.
		InteractableItem put = Tool("Sticker", Action.PutItems, face);
		DragTo(put, 40, 30);
		put.OnEndDrag(pointer);
		Assert.Equal(new Vector3(40, 30, 0), put.transform.position);
	}

	[Fact]
	public void RubbingFillsTheBarOncePerContactThenMovesOn()
	{
		OpenLevel(2);
		GameObject faceWashTray = Blank.Create("FaceWash"), tweezersTray = Blank.Create("Touizermain");
		// The water starts at alpha 0. After 101 contact steps the bar is at 0.5 and the water at
		// 0.505, and a second of waiting after the exit leaves the bar at 0.5, so it fills only
		// while the tools touch.
		GameObject water = Target("Water", 0);
		InteractableItem washer = Tool("FaceWasher", Action.DragRubExit, water);
		Image fill = washer.barFiller.transform.GetChild(0).GetComponent<Image>();
		Rub(washer, water, 101);
		Assert.True(washer.barFiller.activeSelf);
		Assert.Equal(0.5f, fill.fillAmount, 3);
		Assert.Equal(0.505f, Alpha(water), 3);
		washer.gameObject.SendMessage("OnTriggerExit2D", water.GetComponent<BoxCollider2D>());
		Do("wait 1");
		Assert.Equal(0.5f, fill.fillAmount, 3);

		// The step finishes when the collider goes off with the bar full. The bar hides and
		// empties by 0.2 seconds, the tweezers tray moves between 0.2 and 0.5, and the face water
		// fades to 0 by 1.0.
		Rub(washer, water);
		Assert.False(washer.GetComponent<BoxCollider2D>().enabled);
		Assert.True(fill.fillAmount >= 1);
		Do("wait 0.2");
		Assert.False(washer.barFiller.activeSelf);
		Assert.Equal(0, fill.fillAmount);
		Assert.False(Sliding(tweezersTray));
		Do("wait 0.3");
		Assert.True(Sliding(tweezersTray));
		Assert.InRange(faceWashTray.transform.localPosition.y, -100f, -1f);
		Assert.InRange(Alpha(SoapSpaScript.instance.facewater), 0.9f, 0.99f);
		Do("wait 0.5");
		Assert.Equal(0, Alpha(SoapSpaScript.instance.facewater));

		// Once its step is finished, the washer no longer follows a drag.
		Vector3 rest = washer.transform.position;
		DragTo(washer, 70, 70);
		Assert.Equal(rest, washer.transform.position);
	}

	[Fact]
	public void BrideRubToolsEndTheirSteps()
	{
		OpenLevel(2);
		SoapSpaScript spa = SoapSpaScript.instance;
		GameObject maskTray = Blank.Create("Maskmain"), blackHeadTray = Blank.Create("BlackHeadTry");
		GameObject soapTray = Blank.Create("Soapmain"), shaveTray = Blank.Create("Shavemain");
		GameObject face = Target("Face", 0);
		InteractableItem brush = Tool("MaskBrush", Action.DragRubExit, face);
		// The hand pointer starts off; finishing the mask brush hides the mask tray and the mask,
		// moves the black-head tray and shows the pointer.
		spa.handPointer.SetActive(false);
		Rub(brush, face);
		Do("wait 0.5");
		Assert.False(maskTray.activeSelf || spa.mask.activeSelf);
		Assert.True(Sliding(blackHeadTray) && spa.handPointer.activeSelf);

		// The mask is shown again so the soap brush can be seen hiding it.
		spa.mask.SetActive(true);
		Rub(Tool("SoapBrush", Action.DragRubExit, face), face);
		Do("wait 0.5");
		Assert.False(soapTray.activeSelf || spa.mask.activeSelf);
		Assert.True(Sliding(shaveTray));

		InteractableItem towel = Tool("MaskTowel", Action.DragRubExit, face);
		// The towel hides itself when done and shows the next button, which starts off.
		towel.NextButton.SetActive(false);
		Rub(towel, face);
		Do("wait 0.5");
		Assert.False(towel.gameObject.activeSelf);
		Assert.True(towel.NextButton.activeSelf);
	}

	[Fact]
	public void GroomRubToolsEndTheirSteps()
	{
		OpenLevel(4);
		BoySoapScript groom = BoySoapScript.instance;
		GameObject face = Target("Face", 1);
		InteractableItem perfume = Tool("Perfume", Action.DragRubExit, face);
		// A single perfume step already disables the cream button. Finishing drives the face alpha
		// below zero, hides dust[9], sets donePerfume and enables the cream and pluck buttons.
		groom.pluckBtn.enabled = false;
		Rub(perfume, face, 1);
		Assert.False(groom.creamBtn.enabled);
		Rub(perfume, face);
		Assert.True(Alpha(face) < 0);
		Do("wait 0.5");
		Assert.False(groom.dust[9].activeSelf);
		Assert.True(groom.donePerfume && groom.creamBtn.enabled && groom.pluckBtn.enabled);

		// The soap hides itself and the mask, sets doneCream and enables the perfume button.
		InteractableItem soap = Tool("BoySoap", Action.DragRubExit, face);
		Rub(soap, face);
		Do("wait 0.5");
		Assert.False(soap.gameObject.activeSelf || groom.mask.activeSelf);
		Assert.True(groom.doneCream && groom.perfumeBtn.enabled);

		Rub(Tool("BoyShaveSoap", Action.DragRubExit, face), face);
		Do("wait 0.5");
		Assert.True(Sliding(groom.boyshaveraizerTry));
		Assert.False(groom.boyShaveSoapTry.activeSelf);

		// The next button starts off; finishing the razor shows it and hides the beard.
		groom.nextBtn.SetActive(false);
		Rub(Tool("ShaveRaizer", Action.DragRubExit, face), face);
		Do("wait 0.5");
		Assert.True(groom.nextBtn.activeSelf);
		Assert.False(groom.boyBread.activeSelf);
	}

	[Fact]
	public void ClickedSubMenuItemTurnsItselfOff()
	{
		// A clicked submenu item disables both its Button and itself, even with no target.
		InteractableItem item = Tool("Hats", Action.DragSubMenuAppear, null);
		item.OnPointerClick(pointer);
		Assert.False(item.GetComponent<Button>().interactable || item.enabled);
	}

	[Fact]
	public void DraggedToolsShowTheirLookAndSoundUntilReleased()
	{
		OpenLevel(4);
		InteractableItem perfume = Tool("Perfume", Action.DragRubExit, null);
		// The perfume's first child is its spray. Dragging shows it, hides the dust pointer and
		// starts the one-shot source, and a later OnDrag does not replay the sound, which is
		// logged only once. Release hides the spray and stops the sound.
		GameObject spray = perfume.transform.GetChild(0).gameObject;
		spray.SetActive(false);
		DragTo(perfume, 10, 10);
		Assert.True(spray.activeSelf);
		Assert.False(BoySoapScript.instance.dustPointer.activeSelf);
		Assert.True(SoundManager.Instance.oneshot.isPlaying);
		Do("wait 0.5");
		perfume.OnDrag(pointer);
		perfume.OnEndDrag(pointer);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "oneshot plays perfumeSpray"));
		Assert.False(spray.activeSelf || SoundManager.Instance.oneshot.isPlaying);

		InteractableItem plucker = Tool("HairPlucker", Action.DragDrop, null);
		// The animation starts disabled; 0.12 seconds after release it is looping and showing its
		// first frame.
		plucker.GetComponent<SpriteAnimation>().enabled = false;
		DragTo(plucker, 10, 10);
		plucker.OnEndDrag(pointer);
		Do("wait 0.12");
		Assert.True(plucker.GetComponent<SpriteAnimation>().isLoop);
		Assert.Same(plucker.GetComponent<SpriteAnimation>().frames[0], plucker.GetComponent<Image>().sprite);

		InteractableItem soap = Tool("Soap", Action.DragRubExit, null);
		// The tween alone would bring the scale from 1 to 0.5 by 0.5 seconds, so a scale of one
		// then shows that the drag halted it and restored full size.
		iTween.ScaleTo(soap.gameObject, new System.Collections.Hashtable { { "scale", Vector3.zero }, { "time", 1f } });
		DragTo(soap, 10, 10);
		Do("wait 0.5");
		Assert.Equal(Vector3.one, soap.transform.localScale);
	}
}
