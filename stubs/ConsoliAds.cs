// Stand-in for the ConsoliAds ad network SDK: no ad is fetched or shown; it logs what it would
// show, and a rewarded video is reported as watched to the end.
using System;
using UnityEngine;

public class ConsoliAds
{
	static ConsoliAds instance;

	public static ConsoliAds Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ConsoliAds();
			}
			return instance;
		}
	}

	public static event Action onRewardedVideoAdCompletedEvent;

	public void LogScreen(string screenName)
	{
		Debug.Log("ConsoliAds: screen " + screenName);
	}

	public void ShowInterstitial(int sceneIndex)
	{
		Debug.Log("ConsoliAds: interstitial for scene " + sceneIndex);
	}

	public void ShowRewardedVideo(int sceneIndex)
	{
		Debug.Log("ConsoliAds: rewarded video for scene " + sceneIndex);
		if (onRewardedVideoAdCompletedEvent != null)
		{
			onRewardedVideoAdCompletedEvent();
		}
	}
}
