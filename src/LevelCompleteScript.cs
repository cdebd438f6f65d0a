/*
 * Button handlers for the level-complete menu, which go home, go on to the map, or replay the
 * level.
 */
using UnityEngine;

public class LevelCompleteScript : BaseMenu
{
    void Start()
    {

    }

    public void HomeBtnCallBack()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.MainMenu);
    }

    public void ReplyBtnCallBack()
    {
        // The per-level counters are reset before going back to the previous state, so the
        // replayed level starts again from zero.
        GameManager.Instance.pimplecount = 0;
        GameManager.Instance.darkcircle = 0;
        GameManager.Instance.splashcount = 0;
        GameManager.Instance.leafCount = 0;
        GameManager.Instance.stickCount = 0;
        MenuManager.Instance.PopMenuToState(GameManager.Instance.previousState);
    }

    public void NextBtnCallBack()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.MapScreen);
    }
}
