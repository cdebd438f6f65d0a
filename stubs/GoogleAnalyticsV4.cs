// Stand-in for the Google Analytics v4 plug-in: nothing is sent; the screen name is logged.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen(string title)
	{
		Debug.Log("Analytics: screen " + title);
	}
}
