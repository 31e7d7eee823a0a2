/*
 * Logs one analytics screen view when the scene starts. The screen name depends on the loaded
 * level and on Global._EN, which picks one of two app prefixes.
 */
using UnityEngine;

public class InitAnalytic : MonoBehaviour
{
    private void Start()
    {
        // Nothing is logged when no analytics instance exists.
        if (GoogleAnalyticsV3.instance)
        {
            // Level names must match exactly; any other scene logs nothing.
            switch (Application.loadedLevelName)
            {
                case "mainmenu":
                    if (Global._EN)
                    {
                        GoogleAnalyticsV3.instance.LogScreen("com.drabera.theamazingwheel - MainMenuScene");
                    }
                    else
                    {
                        GoogleAnalyticsV3.instance.LogScreen("com.drabera.rodaimpian - MainMenuScene");
                    }
                    break;
                // The scene "PlayMenu" is reported as the daily bonus menu, not under its own
                // name.
                case "PlayMenu":
                    if (Global._EN)
                    {
                        GoogleAnalyticsV3.instance.LogScreen("com.drabera.theamazingwheel - DailyBonusMenuScene");
                    }
                    else
                    {
                        GoogleAnalyticsV3.instance.LogScreen("com.drabera.rodaimpian - DailyBonusMenuScene");
                    }
                    break;
                case "CategoryScene":
                    if (Global._EN)
                    {
                        GoogleAnalyticsV3.instance.LogScreen("com.drabera.theamazingwheel - CategoryScene");
                    }
                    else
                    {
                        GoogleAnalyticsV3.instance.LogScreen("com.drabera.rodaimpian - CategoryScene");
                    }
                    break;
                // "AvatarScene" is reported as AvatarSelectionScene, and "wheeloffortune" below as
                // GameScene.
                case "AvatarScene":
                    if (Global._EN)
                    {
                        GoogleAnalyticsV3.instance.LogScreen("com.drabera.theamazingwheel - AvatarSelectionScene");
                    }
                    else
                    {
                        GoogleAnalyticsV3.instance.LogScreen("com.drabera.rodaimpian - AvatarSelectionScene");
                    }
                    break;
                case "wheeloffortune":
                    if (Global._EN)
                    {
                        GoogleAnalyticsV3.instance.LogScreen("com.drabera.theamazingwheel - GameScene");
                    }
                    else
                    {
                        GoogleAnalyticsV3.instance.LogScreen("com.drabera.rodaimpian - GameScene");
                    }
                    break;
            }
        }
    }
}
