/*
 * Makes a UI element draggable and ties it to one step of a grooming sequence, choosing behaviour
 * from the GameObject's exact name and the actionOnItem mode. The begin, drag and end-drag
 * callbacks move the element with the pointer, swap sprites, toggle child effects and loop sounds.
 * On release the element snaps back to startPosition, except in PutItems and DragSubMenuAppear
 * modes. 2D trigger contacts do the step's work: DragDrop items act once on entry against
 * itemDropBase, and DragRubExit items change a target's alpha while filling a progress bar through
 * repeated invokes. A full bar runs AfterBarFill, which advances the scene through the
 * GameManager, SoundManager, SoapSpaScript and BoySoapScript singletons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The EventSystems interfaces route pointer drag and click callbacks here. The OnTrigger methods
/// also need 2D colliders, and a Rigidbody2D on one side of the contact, for Unity to raise them.
/// </summary>
public class InteractableItem : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler,IPointerClickHandler
{

    /// <summary>
    /// DragDrop reacts when it enters itemDropBase, and DragRubExit runs the rubbing bar while it
    /// touches itemToRub. DragSubMenuAppear blocks dragging and lets a click lock the button, and
    /// PutItems skips the snap-back on release. RemoveAddItems has no branch of its own, so it acts
    /// as a plain drag that snaps back.
    /// </summary>
    public enum ActionOnItem
    {
        DragDrop = 0,
        DragRubExit = 1,
        DragSubMenuAppear = 2,
        RemoveAddItems = 3,
        PutItems = 4
    }
    public ActionOnItem actionOnItem;
    /// <summary>
    /// It has the same names and numbers as ActionOnItem, but every branch in this class reads
    /// actionOnItem instead.
    /// </summary>
    public enum CURRENTMODE
    {
        DragDrop = 0,
        DragRubExit = 1,
        DragSubMenuAppear = 2,
        RemoveAddItems = 3,
        PutItems = 4
    }
    public CURRENTMODE current_mod;


    /// <summary>
    /// Captured in OnBeginDrag and written back in OnEndDrag unless the mode is PutItems. It is
    /// only refreshed while isItemInstantiated is false.
    /// </summary>
    private Vector3 startPosition;

    public GameObject itemToSpawn;
    /// <summary>
    /// Compared by name, not by reference, against the trigger partner, so any number of scene
    /// objects sharing that name can each be hit by one item.
    /// </summary>
    public GameObject itemDropBase;
    /// <summary>
    /// Swapped in on begin drag for several named tools and restored from orignalSprite on end
    /// drag. SetNativeSize after each swap resizes the rect to the new sprite.
    /// </summary>
    public Sprite dragSprite;
    public Sprite orignalSprite;
    /// <summary>
    /// Matched by name in both the stay and exit triggers. The exit must see the same name, or the
    /// repeating bar fill is never cancelled.
    /// </summary>
    public GameObject itemToRub;

    public GameObject NextButton;

    /// <summary>
    /// Overwritten every frame in Update by a tag lookup, so any value set in the Inspector does
    /// not last.
    /// </summary>
    public GameObject container;

    public GameObject bg;
    float SoapOnHandAlpha;


    public GameObject subItemHolder;

    Color SoaponHandcolor;

    /// <summary>
    /// Set to true by ResetBarFiller once a bar completes. While it is true, begin drag and drag no
    /// longer move the item, but drag sounds and end-drag handling still run.
    /// </summary>
    public bool isItemInstantiated = false;

    Vector3 gridpos;

    Vector3 paintbrushpos;

    Vector2 pos;
    /// <summary>
    /// OnDrag converts pointer positions through this canvas, so Update must have run at least once
    /// before the first drag.
    /// </summary>
    Canvas myCanvas;

    /// <summary>
    /// Guards the stay trigger, so only one repeating invoke exists per contact until the exit
    /// clears it.
    /// </summary>
    bool isRubbing = false;


    bool isBarComplte;

    /// <summary>
    /// Its first child must carry an Image whose fillAmount holds the progress. The parent is shown
    /// on the first tick and hidden again by ResetBarFiller.
    /// </summary>
    public GameObject barFiller;

    /// <summary>
    /// Acts as the repeat interval of StartFillingBar rather than a total duration. One tick
    /// activates the bar and about 200 more ticks of 0.005 fill it, so a 0.02 s value needs roughly
    /// 4 s of contact. Because fillAmount is kept on exit, progress adds up across separate
    /// contacts.
    /// </summary>
    public float timeToCompleteRubbing;

    public Transform parentTransform;


    bool isSoap;

    bool isShower;
    bool isScissor;
    bool isTowel;
    bool isMaskBrush;
    bool isMaskTowel;
    bool isTouizer;
    bool isFaceWash;

    void Start()
    {
        isBarComplte = false;

    }
    // Update is called once per frame
    void Update()
    {
        // FindGameObjectWithTag throws if the tag is not defined. If no object has the tag it
        // returns null, and GetComponent then throws here.
        myCanvas = GameObject.FindGameObjectWithTag("Canvas").GetComponent<Canvas>();
        container = GameObject.FindGameObjectWithTag("Container");
        bg = GameObject.FindGameObjectWithTag("bg");
    }
    /// <summary>
    /// For a DragSubMenuAppear item with subItemHolder assigned, a click makes the Button
    /// non-interactable and disables this component. The EventSystem then stops sending pointer
    /// events to it, and Update stops running.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (actionOnItem == ActionOnItem.DragSubMenuAppear)
        {
            if (subItemHolder != null)
            {
                gameObject.GetComponent<Button>().interactable = false;
                gameObject.GetComponent<InteractableItem>().enabled = false;
            }
        }
    }
    /// <summary>
    /// Visual preparation is keyed on the exact GameObject name, so renaming an object in the scene
    /// silently drops its case. The GetChild(0) branches need at least one child, or they throw.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!isItemInstantiated)
        {
            if (actionOnItem != ActionOnItem.DragSubMenuAppear)
            {
                startPosition = gameObject.GetComponent<RectTransform>().localPosition;

                if (transform.name=="WaterShower")
                {
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
                if (transform.name == "Towel")
                {
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
                if (transform.name == "Perfume")
                {
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    // Needs a BoySoapScript instance in the scene whenever the item is named
                    // Perfume.
                    BoySoapScript.instance.dustPointer.SetActive(false);
                }
                if (transform.name == "Soap")
                {
                    // GameObject.Find returns the first active object named Soap, which may be
                    // this one or another with the same name. Its iTween component is disabled
                    // here.
                    GameObject.Find("Soap").GetComponent<iTween>().enabled = false;
                }
                if (transform.name == "MaskBrush")
                {

                    transform.GetComponent<Image>().sprite = dragSprite;
                    transform.GetComponent<Image>().SetNativeSize();
                }
                if (transform.name == "Touiser")
                {

                    transform.GetComponent<Image>().sprite = dragSprite;
                    transform.GetComponent<Image>().SetNativeSize();
                }
                if (transform.name == "CuttonBud")
                {

                    transform.GetComponent<Image>().sprite = dragSprite;
                    transform.GetComponent<Image>().SetNativeSize();
                }
                if (transform.name == "DarkRemover")
                {

                    transform.GetComponent<Image>().sprite = dragSprite;
                    transform.GetComponent<Image>().SetNativeSize();
                }
                if (transform.name == "ShaveRaizer")
                {

                    transform.GetComponent<Image>().sprite = dragSprite;
                    transform.GetComponent<Image>().SetNativeSize();
                }
                if (transform.name == "PaintBrush")
                {

                    transform.GetComponent<Image>().sprite = dragSprite;
                    transform.GetComponent<Image>().SetNativeSize();
                }
                if (transform.name == "FaceWasher")
                {
                    transform.GetChild(0).gameObject.SetActive(true);

                }
            }

        }
    }
    /// <summary>
    /// Plays the reverse move one second after starting, then deactivates the object a second
    /// later. The second Find only succeeds while the object is still active.
    /// </summary>
    IEnumerator DisableCucumber()
    {
        yield return new WaitForSeconds(1.0f);
        GameObject.Find("Cucumbers").GetComponent<TransitionMove>().playReverse();
        yield return new WaitForSeconds(1.0f);
        GameObject.Find("Cucumbers").SetActive(false);
    }
    /// <summary>
    /// Movement and sound are handled separately: the move respects isItemInstantiated and the
    /// mode, but the sound branches below run on every drag callback.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {        
        if (!isItemInstantiated)
        {

            if (actionOnItem != ActionOnItem.DragSubMenuAppear)
            {
                // Reads Input.mousePosition rather than eventData.position. It maps that point
                // into the canvas rect using the canvas camera, and TransformPoint turns it back
                // into a world position, so the item's pivot follows the pointer.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
                transform.position = myCanvas.transform.TransformPoint(pos);
                // Resets any tint to opaque white while the item is dragged.
                gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            }

        }
        // Each named tool starts its clip only when the shared oneshot source is idle, so the clip
        // restarts after finishing instead of layering. OnEndDrag stops it.
        if (transform.name == "Towel")
        {
            if (!isTowel)
            {
                if (!SoundManager.Instance.oneshot.isPlaying)
                {
                    SoundManager.Instance.HairDryerfunc();
                }
            }
        }
        else if (transform.name == "WaterShower")
        {
            if (!isShower)
            {
                if (!SoundManager.Instance.oneshot.isPlaying)
                {
                    SoundManager.Instance.Water_Spray();
                }
            }
        }
        else if (transform.name == "Scissor")
        {
            if (!isScissor)
            {
                if (!SoundManager.Instance.oneshot.isPlaying)
                {
                    SoundManager.Instance.ScissorMoveFunc();
                }
            }
        }
        else if (transform.name == "FaceWasher")
        {
            if (!isFaceWash)
            {
                if (!SoundManager.Instance.oneshot.isPlaying)
                {
                    SoundManager.Instance.Water_Spray();
                }
            }
        }
        else if (transform.name == "Perfume")
        {
            if (!isFaceWash)
            {
                if (!SoundManager.Instance.oneshot.isPlaying)
                {
                    SoundManager.Instance.Perfume_Spray();
                }
            }
        }
        else if (transform.name == "MaskBrush")
        {
            if (!isMaskBrush)
            {
                if (!SoundManager.Instance.oneshot.isPlaying)
                {
                    SoundManager.Instance.Mask_Rub();
                }
            }
        }
        else if (transform.name == "BoySoap")
        {
            if (!isMaskBrush)
            {
                if (!SoundManager.Instance.oneshot.isPlaying)
                {
                    SoundManager.Instance.Mask_Rub();
                }
            }
        }
        else if (transform.name == "SoapBrush")
        {
            if (!isMaskBrush)
            {
                if (!SoundManager.Instance.oneshot.isPlaying)
                {
                    SoundManager.Instance.Mask_Rub();
                }
            }
        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The sound is stopped before any completion logic, so the Sparkle_Click calls below are
        // not cut off by this Stop.
        SoundManager.Instance.oneshot.Stop();

        if (GameManager.Instance.currentState == GameManager.GameState.SOAPMODE)
        {
            // In SOAPMODE this requires SoapSpaScript.instance, and its eyeBall must carry a
            // TransitionMove.
            SoapSpaScript.instance.eyeBall.GetComponent<TransitionMove>().enabled = false;
        }
        if (SoundManager.Instance.oneshot.isPlaying)
        {
            SoundManager.Instance.oneshot.Stop();
        }


        if (transform.name == "Perfume" || transform.name == "Towel" || transform.name == "WaterShower")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "ShaveRaizer")
        {


            transform.GetComponent<Image>().sprite = orignalSprite;
            transform.GetComponent<Image>().SetNativeSize();
        }
        if (transform.name == "FaceWasher")
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "Touiser")
        {
            // pimplecount rises once per distinct target in OnTriggerEnter2D, so this step
            // finishes on the first release after the eighth target is touched.
            if (GameManager.Instance.pimplecount >= 8)
            {
                for (int i = 0; i < SoapSpaScript.instance.splashsColider.Length; i++)
                {
                    SoapSpaScript.instance.splashsColider[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                SoundManager.Instance.Sparkle_Click();
                GameManager.Instance.startParticleOff();
                // GameObject.Find only returns active objects, so after this SetActive(false) no
                // later Find for this name will return it.
                GameObject.Find("Touizermain").SetActive(false);
                GameObject.Find("Cottonmain").GetComponent<TransitionMove>().playForward();
                // Invoke resolves handanimation by its string name, so renaming that method stops
                // the hand pointer from reappearing.
                Invoke("handanimation", 1.5f);

                // With the count reset to 0, the second Touiser check in the snap-back section
                // below reads 0 and does not repeat these steps on the same release.
                GameManager.Instance.pimplecount = 0;
            }
        }

        if (transform.name == "CuttonBud")
        {
            // splashcount rises once per cotton target hit and is not reset here.
            if (GameManager.Instance.splashcount >= 8)
            {
                GameObject.Find("Cottonmain").SetActive(false);
                SoundManager.Instance.Sparkle_Click();
                GameObject.Find("EyesBagTry").GetComponent<TransitionMove>().playForward();
                GameManager.Instance.startParticleOff();
            }
        }
        if (transform.name == "Touiser")
        {


            transform.GetComponent<Image>().sprite = orignalSprite;
            transform.GetComponent<Image>().SetNativeSize();
        }
        if (transform.name == "MaskBrush")
        {

            transform.GetComponent<Image>().sprite = orignalSprite;
            transform.GetComponent<Image>().SetNativeSize();
        }
        if (transform.name == "SoapBrush")
        {

            transform.GetComponent<Image>().sprite = orignalSprite;
            transform.GetComponent<Image>().SetNativeSize();
        }
        if (transform.name == "CuttonBud")
        {


            transform.GetComponent<Image>().sprite = orignalSprite;
            transform.GetComponent<Image>().SetNativeSize();
        }

        if (transform.name == "HairPlucker")
        {

            // Restarts the looping SpriteAnimation and sets the sprite back to orignalSprite.
            transform.GetComponent<SpriteAnimation>().isLoop=true;
            transform.GetComponent<SpriteAnimation>().enabled = true;
            transform.GetComponent<Image>().sprite = orignalSprite;
            transform.GetComponent<Image>().SetNativeSize();
        }

        if (transform.name == "DarkRemover" || transform.name == "PaintBrush")
        {


            transform.GetComponent<Image>().sprite = orignalSprite;
            transform.GetComponent<Image>().SetNativeSize();
        }



        // DragSubMenuAppear items skip this whole section, and PutItems items stay where they were
        // dropped.
        if (actionOnItem != ActionOnItem.DragSubMenuAppear)
        {
            if (actionOnItem != ActionOnItem.PutItems)
            {
                gameObject.GetComponent<RectTransform>().localPosition = startPosition;
            }

                if (transform.name == "Plucker")
                {
                    // After the fourth hair is plucked, the plucker is hidden and BoySoapScript
                    // records donePlucker. The snap-back above has already moved it home at that
                    // point.
                    if (GameManager.Instance.eyehaircount >= 4)
                    {
                        gameObject.SetActive(false);
                        BoySoapScript.instance.donePlucker = true;
                        SoundManager.Instance.Sparkle_Click();
                    }
                }
            if (transform.name == "Touiser")
            {
                if (GameManager.Instance.pimplecount >= 8)
                {
                    for (int i = 0; i < SoapSpaScript.instance.splashsColider.Length; i++)
                    {
                        SoapSpaScript.instance.splashsColider[i].GetComponent<BoxCollider2D>().enabled = true;
                    }

                    GameObject.Find("Touizermain").SetActive(false);
                    GameObject.Find("Cottonmain").GetComponent<TransitionMove>().playForward();
                    GameManager.Instance.pimplecount = 0;
                    GameManager.Instance.startParticleOff();
                    SoundManager.Instance.Sparkle_Click();
                }
            }

        }
    }
    /// <summary>
    /// Fires only for DragDrop items touching an object named like itemDropBase. Most branches
    /// disable the target's collider or deactivate the target, so each target counts once: passing
    /// the tweezers over the same target twice adds only 1 to pimplecount.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.name == itemDropBase.name && actionOnItem == ActionOnItem.DragDrop)
        {

            if (transform.name == "Plucker")
            {
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                GameManager.Instance.eyehaircount++;
                BoySoapScript.instance.hairpointer.SetActive(false);
                // The target must have a Rigidbody2D. Raising gravityScale to 4 makes the plucked
                // object fall under physics.
                other.GetComponent<Rigidbody2D>().gravityScale = 4f;
                SoundManager.Instance.Hair_Pluck();
            }
            if (transform.name == "Touiser")
            {
                SoapSpaScript.instance.handPointer.SetActive(false);
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                GameManager.Instance.pimplecount++;
                // Replaces the touched target's sprite with the first entry of SoapSpaScript's
                // splashs array.
                other.gameObject.GetComponent<Image>().sprite = SoapSpaScript.instance.splashs[0];
                SoundManager.Instance.Pimple_Remove();
            }
            if (transform.name == "DarkRemover")
            {
                other.GetComponent<TransitionScale>().playForward();
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                GameManager.Instance.darkcircle++;
                SoundManager.Instance.Pimple_Remove();

            }
            if (transform.name == "BoyShaveBottle")
            {

                BoySoapScript.instance.shavingFoam.SetActive(true);
                BoySoapScript.instance.mainFacePointer.SetActive(false);
                BoySoapScript.instance.ShavingPointing.SetActive(true);
                gameObject.SetActive(false);
            }
            if (transform.name == "BlackHead")
            {
                // Here the dragged item is used up: the target is shown and scaled in, while this
                // item's own Image and collider are disabled.
                other.gameObject.GetComponent<Image>().enabled = true;
                other.GetComponent<TransitionScale>().playForward();
                gameObject.GetComponent<Image>().enabled = false;
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                SoapSpaScript.instance.handPointer.SetActive(false);
                SoapSpaScript.instance.noseHeadhide();
            }
            if (transform.name == "CuttonBud")
            {

                SoundManager.Instance.Pimple_Remove();
                other.gameObject.SetActive(false);
                SoapSpaScript.instance.handPointer.SetActive(false);
                GameManager.Instance.splashcount++;
                print("Cotton" + GameManager.Instance.splashcount);

            }
        }
    }
    /// <summary>
    /// Unity calls this once per physics step while the contact lasts, so at the default 0.02 s
    /// fixed step the ±0.005 alpha change takes about 200 steps, or 4 s, to go from 0 to 1. That
    /// rate is separate from the bar's rate set by timeToCompleteRubbing.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {

        // The repeating StartFillingBar starts once per contact; isRubbing is cleared on exit.
        if (other.name == itemToRub.name && actionOnItem == ActionOnItem.DragRubExit)
        {
            if (!isRubbing)
            {
                isRubbing = true;
                InvokeRepeating("StartFillingBar", 0.00f, timeToCompleteRubbing);
            }

            if (transform.name == "Soap")
            {

               Color a= other.gameObject.GetComponent<Image>().color;
                a.a = a.a + 0.005f;
                other.gameObject.GetComponent<Image>().color = a;
            }
            if (transform.name == "MaskBrush")
            {

                Color a = other.gameObject.GetComponent<Image>().color;
                a.a = a.a + 0.005f;
                other.gameObject.GetComponent<Image>().color = a;
                SoapSpaScript.instance.handPointer.SetActive(false);
            }
            if (transform.name == "BoySoap")
            {

                Color a = other.gameObject.GetComponent<Image>().color;
                BoySoapScript.instance.perfumeBtn.enabled = false;
                a.a = a.a + 0.005f;
                other.gameObject.GetComponent<Image>().color = a;
                BoySoapScript.instance.ShavingPointing.SetActive(false);
            }
            if (transform.name == "BoyShaveSoap")
            {

                BoySoapScript.instance.mainFacePointer.SetActive(false);
                Color a = other.gameObject.GetComponent<Image>().color;
                a.a = a.a + 0.005f;
                other.gameObject.GetComponent<Image>().color = a;
            }
            if (transform.name == "ShaveRaizer")
            {

                Color a = other.gameObject.GetComponent<Image>().color;
                BoySoapScript.instance.boyBread.SetActive(false);
                // Razor and perfume lower the target's alpha instead of raising it, fading a layer
                // away rather than building one up.
                a.a = a.a - 0.005f;
                other.gameObject.GetComponent<Image>().color = a;

                BoySoapScript.instance.mainFacePointer.SetActive(false);
            }
            if (transform.name == "SoapBrush")
            {

                Color a = other.gameObject.GetComponent<Image>().color;
                a.a = a.a + 0.005f;
                other.gameObject.GetComponent<Image>().color = a;
            }
            if (transform.name == "FaceWasher")
            {
                SoapSpaScript.instance.handPointer.SetActive(false);
                Color a = other.gameObject.GetComponent<Image>().color;
                a.a = a.a + 0.005f;
                other.gameObject.GetComponent<Image>().color = a;
            }
            if (transform.name == "Perfume")
            {
                Color a = other.gameObject.GetComponent<Image>().color;
                BoySoapScript.instance.dustPointer.SetActive(false);
                BoySoapScript.instance.creamBtn.enabled = false;
                a.a = a.a - 0.005f;
                other.gameObject.GetComponent<Image>().color = a;
            }
        }

    }
    /// <summary>
    /// Stops the bar ticks and clears isRubbing, so the next stay can restart them. The current
    /// fillAmount is kept.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {


        if (other.gameObject.name == itemToRub.name && actionOnItem == ActionOnItem.DragRubExit)
        {
            isRubbing = false;
            CancelInvoke("StartFillingBar");

        }
    }
    /// <summary>
    /// The first tick after the bar was hidden only activates it, and later ticks add 0.005. Once
    /// the bar reaches 1 it disables this item's collider, cancels itself, and schedules
    /// ResetBarFiller at 0.2 s and AfterBarFill at 0.5 s. The bar is therefore cleared and
    /// isItemInstantiated is set before the step's completion runs.
    /// </summary>
    void StartFillingBar()
    {

        if (!barFiller.activeInHierarchy)
        {
            barFiller.SetActive(true);
        }
        else
        {

            barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount += 0.005f;
            if (barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount >= 1.0f)
            {

                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Invoke("AfterBarFill", 0.5f);
                CancelInvoke("StartFillingBar");
                Invoke("ResetBarFiller", 0.2f);

            }
        }
    }
    /// <summary>
    /// Invoked by name with a 1.5 s delay from OnEndDrag and AfterBarFill, which gives the tray
    /// transitions time to play first.
    /// </summary>
    void handanimation()
    {
        SoapSpaScript.instance.handPointer.SetActive(true);
    }
    /// <summary>
    /// Runs once per completed bar and does the scene hand-off for whichever named tool finished.
    /// It first silences any looping drag sound.
    /// </summary>
    void AfterBarFill()
    {
        if (SoundManager.Instance.oneshot.isPlaying)
        {
            SoundManager.Instance.oneshot.Stop();
        }
     
            if (transform.name == "Perfume")
            {
            for (int i = 0; i < BoySoapScript.instance.dust.Length; i++)
            {
                BoySoapScript.instance.dust[i].SetActive(false);
            }
            BoySoapScript.instance.donePerfume = true;
            GetComponent<TransitionMove>().playReverse();
            // The cream button is re-enabled only if the cream has not already been used for the
            // first time. The pluck button is enabled in either case.
            if (!BoySoapScript.instance.firstTimeCreamUsed)
            {
                BoySoapScript.instance.creamBtn.enabled = true;
            }
            BoySoapScript.instance.pluckBtn.enabled = true;
            SoundManager.Instance.Sparkle_Click();
            GameManager.Instance.startParticleOff();
        }
        if (transform.name == "BoySoap")
        {
            GetComponent<TransitionMove>().playReverse();
            SoundManager.Instance.Sparkle_Click();
            GameManager.Instance.startParticleOff();
            gameObject.SetActive(false);
            // perfumeBtn, which was disabled during rubbing, comes back only while
            // firstTimePerfumeUsed is false.
            if (!BoySoapScript.instance.firstTimePerfumeUsed)
            {
                BoySoapScript.instance.perfumeBtn.enabled = true;
            }
            BoySoapScript.instance.doneCream = true;
            BoySoapScript.instance.maskhide();
        }
        if (transform.name == "ShaveRaizer")
        {
            SoundManager.Instance.Sparkle_Click();
            GameManager.Instance.startParticleOff();
            BoySoapScript.instance.nextBtn.SetActive(true);
        }
        if (transform.name == "BoyShaveSoap")
        {

            BoySoapScript.instance.boyshaveraizerTry.GetComponent<TransitionMove>().playForward();
            BoySoapScript.instance.boyShaveSoapTry.SetActive(false);
            SoundManager.Instance.Sparkle_Click();
            GameManager.Instance.startParticleOff();
        }     
        if (transform.name == "MaskBrush")
        {
            // The reverse transition is started and the object is deactivated in the same frame.
            GameObject.Find("Maskmain").GetComponent<TransitionMove>().playReverse();
            GameObject.Find("Maskmain").SetActive(false);
            SoapSpaScript.instance.maskhide();
            GameObject.Find("BlackHeadTry").GetComponent<TransitionMove>().playForward();
            SoapSpaScript.instance.handPointerShow();
            SoundManager.Instance.Sparkle_Click();
        }
        if (transform.name == "SoapBrush")
        {
            GameObject.Find("Soapmain").GetComponent<TransitionMove>().playReverse();
            GameObject.Find("Soapmain").SetActive(false);
            SoapSpaScript.instance.maskhide();
            GameObject.Find("Shavemain").GetComponent<TransitionMove>().playForward();
            SoundManager.Instance.Sparkle_Click();

        }
        if (transform.name == "FaceWasher")
        {
            SoundManager.Instance.Sparkle_Click();
            GameManager.Instance.startParticleOff();
            SoapSpaScript.instance.facewater.GetComponent<TransitionAlpha>().playForward();
            GameObject.Find("Touizermain").GetComponent<TransitionMove>().playForward();
            Invoke("handanimation", 1.5f);
            GameObject.Find("FaceWash").GetComponent<TransitionMove>().playReverse();
            
        }
        if (transform.name == "MaskTowel")
        {
            GameObject.Find("MaskTowel").GetComponent<TransitionMove>().playReverse();
            GameObject.Find("MaskTowel").SetActive(false);
            NextButton.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow as StartFillingBar, but it adds 0.3 per tick: after the activation tick, fills of
    /// 0.3, 0.6, 0.9 and 1.2 mean the fourth fill tick completes it. It cancels only invokes named
    /// BarFillFast.
    /// </summary>
    void BarFillFast()
    {

        if (!barFiller.activeInHierarchy)
        {
            barFiller.SetActive(true);
        }
        else
        {

            barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount += 0.3f;
            if (barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount >= 1.0f)
            {

                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                Invoke("AfterFastBarFill", 0.5f);
                CancelInvoke("BarFillFast");
                Invoke("ResetBarFiller", 0.2f);

            }
        }
    }
    /// <summary>
    /// Has an empty body, so a fast bar ends with only the reset from ResetBarFiller.
    /// </summary>
    void AfterFastBarFill()
    {
    }
    /// <summary>
    /// Zeroes and hides the bar for the next use, and sets isItemInstantiated. Nothing in this
    /// class sets that flag back to false, so the item stays fixed in place for later drags.
    /// </summary>
    void ResetBarFiller()
    {
        isItemInstantiated = true;
        barFiller.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
        barFiller.SetActive(false);
    }
}
