/*
 * Mirrors every screen change into GameManager's current and previous state. PushMenu hides the
 * top screen and adds a fresh copy; PopMenuToState destroys everything above the newest matching
 * screen and shows it again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the open screens on a stack. Each push instantiates the state's prefab anew, so the
/// screen's Start runs on every visit.
/// </summary>
public class MenuManager : MonoBehaviour
{
	public static MenuManager Instance;

	public BaseMenu[] menus;

	List<BaseMenu> stack = new List<BaseMenu>();

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		PushMenu(GameManager.GameState.MainMenu);
	}

	public void PushMenu(GameManager.GameState state)
	{
		GameManager.Instance.previousState = GameManager.Instance.currentState;
		GameManager.Instance.currentState = state;
		if (stack.Count > 0)
		{
			stack[stack.Count - 1].gameObject.SetActive(false);
		}
		// Takes the first prefab in menus whose state matches; with no match Find gives null.
		BaseMenu menu = Instantiate(System.Array.Find(menus, m => m.state == state));
		menu.transform.SetParent(transform);
		stack.Add(menu);
		menu.gameObject.SetActive(true);
	}

	public void PopMenuToState(GameManager.GameState state)
	{
		int index = stack.FindLastIndex(m => m.state == state);
		if (index < 0)
		{
			return;
		}
		// Example: with the stack MainMenu, MapScreen, Loading, popping to MapScreen gives index
		// 1, so only Loading is destroyed.
		while (stack.Count > index + 1)
		{
			Destroy(stack[stack.Count - 1].gameObject);
			stack.RemoveAt(stack.Count - 1);
		}
		GameManager.Instance.previousState = GameManager.Instance.currentState;
		GameManager.Instance.currentState = state;
		stack[index].gameObject.SetActive(true);
	}
}
