using UnityEngine;

/// <summary>
/// The base of every screen. MenuManager keeps one prefab per state and finds it by this state.
/// </summary>
public class BaseMenu : MonoBehaviour
{
	public GameManager.GameState state;
}
