using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game anew from the example's scene and clicks as the example does; what the game
/// and the stand-ins log is kept in Log.
/// </summary>
public abstract class Scene : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Scene()
	{
		Player.Clear();
		PlayerPrefs.DeleteAll();
		AudioListener.volume = 1;
		Console.SetOut(log);
		Program.LayOutScene();
		Player.Frame();
	}

	protected string Log { get { return log.ToString(); } }

	protected static GameManager Game { get { return GameManager.Instance; } }

	protected static GameManager.GameState State { get { return GameManager.Instance.currentState; } }

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Execute(line);
		}
	}

	// Opens the level from the main menu with every level unlocked, as a player would.
	protected static void OpenLevel(int level)
	{
		Do("GameStats.UnlockAllLevels", "OnPlayButtonClicked", "wait 1.5", "LevelBtnCallBack " + level, "wait 3.3");
	}

	protected static T Top<T>() where T : BaseMenu
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("Exception:", Log);
	}
}
