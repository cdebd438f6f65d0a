/*
 * Drives the level-select map: on start it plays a sound, shows one interstitial ad unless ads
 * were removed, reveals the levels whose lock flags read "False", and logs the screen view. Level
 * buttons route through LevelBtnCallBack, which records the chosen level on GameManager and pushes
 * the Loading state only when that level is unlocked. The store buttons open and close a
 * remove-ads popup and start the purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapScreen : BaseMenu
{
    private const string GAME_LAST_OPENED = "DBGLOpened";

    /// <summary>
    /// locks is offset by one from levels: level N's lock image is locks[N-2] and its button is
    /// levels[N-1], since level 1 has no lock.
    /// </summary>
    public Image[] locks;
    public Image[] levels;
    public Sprite enableSprite;
    public Sprite disableSprite;
    public GameObject girlIcon;
    public GameObject removeAdPopUp;
    public Sprite unlockImage;
    public Sprite lockImage;
    public int levelClicked;
    public Text level5TimerText;
    public Text level6TimerText;
    /// <summary>
    /// Three hours in seconds, 3 × 3600 = 10800; the level 6 value is 5 × 3600 = 18000.
    /// </summary>
    private float timeSecondsLevel5 = 3 * (60 * 60);
    private float timeSecondsLevel6 = 5 * (60 * 60);




    private void Start()
    {




        SoundManager.Instance.oneshot.Play();
        // The exact string "False" is required; a missing key reads as "False" through the
        // property default, so new installs see ads.
        if (GameManager.Instance.gameStats.AdsRemoved == "False")
        {
            // The first-show flag picks the main-screen interstitial type once and is then
            // cleared, so later Starts use the outer-screen type unless something sets the flag
            // again.
            if (GameManager.Instance.showChartBostFirst)
            {
                ConsoliAds.Instance.ShowInterstitial(GameManager.InterstitialTypes.MapScreenMainScreen);
                GameManager.Instance.showChartBostFirst = false;
            }
            else
            {
                ConsoliAds.Instance.ShowInterstitial(GameManager.InterstitialTypes.MapScreenOuterScreen);
            }
        }

        CheckForLockedLevels();
        GameManager.Instance.googleAnalytics.LogScreen("MapScreen");
    }

    public void UiItemsShowSound()
    {
        SoundManager.Instance.Play_OneShot();
    }

    public void OnStoreBtnClicked()
    {
        // The popup is activated before playForward so the transition runs on a visible object.
        removeAdPopUp.SetActive(true);
        removeAdPopUp.GetComponent<TransitionScale>().playForward();
        SoundManager.Instance.Play_OneShot();
    }

    public void NoAdsBtnClicked()
    {
        InAppPurchases.Instance.purchaseRemoveAds();
        SoundManager.Instance.Play_OneShot();
    }
    public void OnCrossStoreBtnClicked()
    {
        removeAdPopUp.GetComponent<TransitionScale>().playReverse();
        SoundManager.Instance.Play_OneShot();
    }

    /// <summary>
    /// Checks levels 2 to 6 one by one; for example, if only IsLevel3locked is "False", locks[1] is
    /// hidden and levels[2] plays its forward transition, while the others keep their locks.
    /// </summary>
    private void CheckForLockedLevels()
    {
        if (GameManager.Instance.gameStats.IsLevel2locked == "False")
        {
            locks[0].gameObject.SetActive(false);
            levels[1].GetComponent<TransitionScale>().playForward();
        }
        if (GameManager.Instance.gameStats.IsLevel3locked == "False")
        {
            locks[1].gameObject.SetActive(false);
            levels[2].GetComponent<TransitionScale>().playForward();
        }
        if (GameManager.Instance.gameStats.IsLevel4locked == "False")
        {
            locks[2].gameObject.SetActive(false);
            levels[3].GetComponent<TransitionScale>().playForward();
        }
        if (GameManager.Instance.gameStats.IsLevel5locked == "False")
        {
            locks[3].gameObject.SetActive(false);
            levels[4].GetComponent<TransitionScale>().playForward();
        }      
        if (GameManager.Instance.gameStats.IsLevel6locked == "False")
        {
            locks[4].gameObject.SetActive(false);
            levels[5].GetComponent<TransitionScale>().playForward();
        }
    }

    private void Update()
    {
    }

    public void LevelBtnCallBack(int levelNumber)
    {
        SoundManager.Instance.Play_OneShot();
        // The number is stored before the lock check, so a click on a locked level still changes
        // currentLevelNumber even though no menu is pushed.
        GameManager.Instance.currentLevelNumber = levelNumber;

        switch (levelNumber)
        {
            // Level 1 has no lock flag and always loads.
            case 1:
                {
                    MenuManager.Instance.PushMenu(GameManager.GameState.Loading);
                    break;
                }
            case 2:
                {
                    if (GameManager.Instance.gameStats.IsLevel2locked == "False")
                    {
                        MenuManager.Instance.PushMenu(GameManager.GameState.Loading);
                    }
                    break;
                }
            case 3:
                {
                    if (GameManager.Instance.gameStats.IsLevel3locked == "False")
                    {
                        MenuManager.Instance.PushMenu(GameManager.GameState.Loading);
                    }
                    break;
                }
            case 4:
                {
                    if (GameManager.Instance.gameStats.IsLevel4locked == "False")
                    {
                        MenuManager.Instance.PushMenu(GameManager.GameState.Loading);
                    }
                    break;
                }
            case 5:
                {
                    if (GameManager.Instance.gameStats.IsLevel5locked == "False")
                    {
                        MenuManager.Instance.PushMenu(GameManager.GameState.Loading);
                    }
                    break;
                }
            case 6:
                {
                    if (GameManager.Instance.gameStats.IsLevel6locked == "False")
                    {
                        MenuManager.Instance.PushMenu(GameManager.GameState.Loading);
                    }
                    break;
                }
            case 7:
                {
                    if (GameManager.Instance.gameStats.IsLevel7locked == "False")
                    {
                        MenuManager.Instance.PushMenu(GameManager.GameState.Loading);
                    }
                    break;
                }
            // Numbers outside 1 to 7 push nothing.
            default:
                break;
        }
    }

    private void OnDisable()
    {
    }

    public void LockClicked()
    {
    }

    /// <summary>
    /// Opens a fixed store listing URL through Application.OpenURL; unlike the other buttons, no
    /// sound is played.
    /// </summary>
    public void RateUsBtnCallBack()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dressupgame");
    }
}
