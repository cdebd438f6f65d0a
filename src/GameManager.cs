using UnityEngine;

/// <summary>
/// Holds the game's state across screens: the current and previous screen, the level being played,
/// the step counters of the spa and cleaning levels, saved progress and analytics.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public enum GameState
	{
		MainMenu,
		MapScreen,
		Loading,
		CakeDecoration,
		MAKEUPMODE,
		DRESSMODE,
		BoyCleaning,
		BoyDressUp,
		ENDSCENE,
		LevelCompletePopUp,
		SOAPMODE
	}

	/// <summary>
	/// Ad scene numbers passed to ConsoliAds.ShowInterstitial.
	/// </summary>
	public static class InterstitialTypes
	{
		public const int MapScreenMainScreen = 1;
		public const int MapScreenOuterScreen = 2;
	}

	public GameStats gameStats;
	public GoogleAnalyticsV4 googleAnalytics;
	public GameObject particle;

	public GameState currentState;
	public GameState previousState;
	public int currentLevelNumber;
	public bool showChartBostFirst = true;

	public int pimplecount;
	public int darkcircle;
	public int splashcount;
	public int leafCount;
	public int stickCount;
	public int eyehaircount;
	public int cucumbercount;
	public int cubeCount;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Shows the sparkle particle after a finished step and turns it off a moment later.
	/// </summary>
	public void startParticleOff()
	{
		particle.SetActive(true);
		Invoke("particleOff", 1.5f);
	}

	void particleOff()
	{
		particle.SetActive(false);
	}
}
