/*
 * Shows the loading menu for 3.3 seconds, then pushes the gameplay menu that matches the current
 * level number.
 */
using UnityEngine;

public class LoadingScript : BaseMenu 
{
    void Start()
    {
        Invoke("NextScreen",3.3f);
    }

    public void NextScreen()
    {
        // Levels 1 to 6 map to cake decoration, makeup, dress, boy cleaning, boy dress-up and the
        // end scene. Any other number matches no case, so nothing is pushed and the loading menu
        // stays up.
        switch(GameManager.Instance.currentLevelNumber)
        {
            case 1:
                MenuManager.Instance.PushMenu(GameManager.GameState.CakeDecoration);
                break;
            case 2:
                MenuManager.Instance.PushMenu(GameManager.GameState.MAKEUPMODE);
                break;
            case 3:
                MenuManager.Instance.PushMenu(GameManager.GameState.DRESSMODE);
                break;
            case 4:
                MenuManager.Instance.PushMenu(GameManager.GameState.BoyCleaning);
                break;
            case 5:
                MenuManager.Instance.PushMenu(GameManager.GameState.BoyDressUp);
                break;
            case 6:
                MenuManager.Instance.PushMenu(GameManager.GameState.ENDSCENE);
                break;
        }
    }
}
