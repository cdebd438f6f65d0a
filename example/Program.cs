// The start: stands in for the Unity player. It lays out the scene from blank objects (the scene
// and prefab data are not written), runs frames, and reads one command a line from standard input:
//   METHOD [ARG]         a click on the top screen's public METHOD, as its On Click would call it
//   TYPE.METHOD [ARG]    a click wired to the object of that type, e.g. GameStats.UnlockAllLevels
//   wait SECONDS         runs frames for that long
//   key Escape           presses the key for one frame
//   quit                 quits, as does the end of input
// ARG is a number, or the name of the object that a GameObject argument stands for.
// After each command it prints the current GameState.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static void LayOutScene()
	{
		Blank.Create("GameManager").AddComponent<GameManager>();
		Blank.Create("SoundManager").AddComponent<SoundManager>();
		new GameObject("InAppPurchases").AddComponent<InAppPurchases>();
		new GameObject("MenuManager").AddComponent<MenuManager>().menus = new BaseMenu[]
		{
			Screen<MainView>(GameManager.GameState.MainMenu),
			Screen<MapScreen>(GameManager.GameState.MapScreen),
			Screen<LoadingScript>(GameManager.GameState.Loading),
			Screen<BaseMenu>(GameManager.GameState.CakeDecoration),
			Screen<SoapSpaScript>(GameManager.GameState.MAKEUPMODE),
			Screen<SoapSpaScript>(GameManager.GameState.SOAPMODE),
			Screen<DressUpScript>(GameManager.GameState.DRESSMODE),
			Screen<DressUpScript>(GameManager.GameState.BoyDressUp),
			Screen<BoySoapScript>(GameManager.GameState.BoyCleaning),
			Screen<EndScene>(GameManager.GameState.ENDSCENE),
			Screen<LevelCompleteScript>(GameManager.GameState.LevelCompletePopUp)
		};
	}

	static BaseMenu Screen<T>(GameManager.GameState state) where T : BaseMenu
	{
		GameObject prefab = Blank.Create(state.ToString());
		prefab.SetActive(false);
		T menu = prefab.AddComponent<T>();
		menu.state = state;
		return menu;
	}

	public static void Main()
	{
		LayOutScene();
		Player.Frame();
		string line;
		while (!Player.hasQuit && (line = Console.ReadLine()) != null)
		{
			Execute(line);
			Console.WriteLine("GameState: " + GameManager.Instance.currentState);
		}
		if (!Player.hasQuit)
		{
			Application.Quit();
		}
	}

	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		switch (words[0])
		{
			case "wait":
				Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "key":
				Player.PressKey(Enum.Parse<KeyCode>(words[1]));
				break;
			case "quit":
				Application.Quit();
				return;
			default:
				Click(words[0], words.Length > 1 ? words[1] : null);
				break;
		}
		Player.Frame();
	}

	static void Click(string command, string argument)
	{
		int dot = command.LastIndexOf('.');
		object target = dot < 0 ? TopScreen() : Object.FindObjectOfType(typeof(GameManager).Assembly.GetType(command.Substring(0, dot)));
		MethodInfo method = target == null ? null : target.GetType().GetMethod(command.Substring(dot + 1), BindingFlags.Public | BindingFlags.Instance);
		if (method == null)
		{
			Console.WriteLine("No such click: " + command);
			return;
		}
		ParameterInfo[] parameters = method.GetParameters();
		object[] args = new object[parameters.Length];
		if (parameters.Length == 1)
		{
			args[0] = parameters[0].ParameterType == typeof(int) ? int.Parse(argument) : GameObject.Find(argument);
		}
		try
		{
			method.Invoke(target, args);
		}
		catch (TargetInvocationException e)
		{
			Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}

	// The top screen is the last active one that MenuManager holds.
	static BaseMenu TopScreen()
	{
		Transform screens = MenuManager.Instance.transform;
		for (int i = screens.childCount - 1; i >= 0; i--)
		{
			if (screens.GetChild(i).gameObject.activeSelf)
			{
				return screens.GetChild(i).GetComponent<BaseMenu>();
			}
		}
		return null;
	}
}
