/*
 * Maps the name of a clicked UI element to one game action through a single static switch.
 * Matching is by exact string, so an unlisted name does nothing. The handlers call singletons that
 * other scripts expose, such as CharacterControllerScript.Instance,
 * LevelSelection.ms_selectScript, GameLevelManager.s_gameLevelManager and
 * IntroCamera.s_menuControl. The singleton a case uses must exist in the current scene. Scene
 * changes store the target in StaticVariables.sv_LoadScene and then load the scene named
 * LoadScene. Several cases first reset Time.timeScale or other shared StaticVariables values.
 */
using UnityEngine;

public class ClickEventManager : MonoBehaviour 
{
    public static void CheckGUIClick(string clickedGUI)
    {
        // A null name is ignored before logging and dispatch.
        if (clickedGUI == null)
        {
            return;
        }
        Debug.Log(clickedGUI);
        switch (clickedGUI)
        {
            // Each action button passes an animation name to the player controller, so these
            // strings must match the names that InputButtonAnimation accepts.
            case "Btn_Attack":
                CharacterControllerScript.Instance.InputButtonAnimation("Attack");
                break;
            case "Btn_Drink":
                CharacterControllerScript.Instance.InputButtonAnimation("Drink");
                break;
            case "Btn_Jump":
                CharacterControllerScript.Instance.InputButtonAnimation("Jump");
                break;
            case "Btn_Eating":
                CharacterControllerScript.Instance.InputButtonAnimation("Eat");
                break;
            case "Btn_Pissing":
                CharacterControllerScript.Instance.InputButtonAnimation("Piss");
                break;
            case "Btn_Shitting":
                CharacterControllerScript.Instance.InputButtonAnimation("Shit");
                break;
            case "Btn_Barking":
                CharacterControllerScript.Instance.InputButtonAnimation("Bark");
                break;
            case "Btn_EnableRun":
                CharacterControllerScript.Instance.InputButtonAnimation("Run");
                break;
            case "Btn_Smelling":
                CharacterControllerScript.Instance.InputButtonAnimation("Smell");
                break;
            case "Btn_Settings":
                // These menu cases call the intro camera's menu control without a null check, so
                // they only work where that object exists.
                IntroCamera.s_menuControl.Settings();
                break;
            case "Btn_Home":
                IntroCamera.s_menuControl.MenuPage();
                break;
            case "Btn_Store":
                IntroCamera.s_menuControl.StorePage();
                break;
            case "Btn_BackMAIN":
                // Time.timeScale is global and persists across scene loads, so it is reset to 1
                // before leaving a possibly paused level.
                Time.timeScale = 1;
                // Stores the target scene before loading LoadScene, so the name is already set
                // when that scene starts.
                StaticVariables.sv_LoadScene = "MainMenu";
                Application.LoadLevel("LoadScene");
                break;


            case "SelectCity":
                // The chosen theme is stored before the level menu is built, so the level list and
                // its lock display can use it.
                StaticVariables.sv_selectedTheme = "City";
                LevelSelection.ms_selectScript.LevelSelectionMenu();
                LevelSelection.ms_selectScript.levelLockDisplay();
                break;
            case "SelectVillage":
                StaticVariables.sv_selectedTheme = "Village";
                LevelSelection.ms_selectScript.LevelSelectionMenu();
                LevelSelection.ms_selectScript.levelLockDisplay();
                break;
            case "Btn_BackTHEME":
                LevelSelection.ms_selectScript.ThemeSelectionMenu();
                // Clears the theme on the way back, so returning to themes leaves no theme
                // selected.
                StaticVariables.sv_selectedTheme = string.Empty;
                break;
            case "Level1":
                // Each level case stores its own name, then passes an index to LevelLockCheck;
                // Level1 passes 0, and Level2 through Level10 pass their own number.
                StaticVariables.sv_selectedlvl = "Level1";
                LevelSelection.ms_selectScript.LevelLockCheck(0);
                break;
            case "Level2":
                StaticVariables.sv_selectedlvl = "Level2";
                LevelSelection.ms_selectScript.LevelLockCheck(2);
                break;
            case "Level3":
                StaticVariables.sv_selectedlvl = "Level3";
                LevelSelection.ms_selectScript.LevelLockCheck(3);
                break;
            case "Level4":
                StaticVariables.sv_selectedlvl = "Level4";
                LevelSelection.ms_selectScript.LevelLockCheck(4);
                break;
            case "Level5":
                StaticVariables.sv_selectedlvl = "Level5";
                LevelSelection.ms_selectScript.LevelLockCheck(5);
                break;
            case "Level6":
                StaticVariables.sv_selectedlvl = "Level6";
                LevelSelection.ms_selectScript.LevelLockCheck(6);
                break;
            case "Level7":
                StaticVariables.sv_selectedlvl = "Level7";
                LevelSelection.ms_selectScript.LevelLockCheck(7);
                break;
            case "Level8":
                StaticVariables.sv_selectedlvl = "Level8";
                LevelSelection.ms_selectScript.LevelLockCheck(8);
                break;
            case "Level9":
                StaticVariables.sv_selectedlvl = "Level9";
                LevelSelection.ms_selectScript.LevelLockCheck(9);
                break;
            case "Level10":
                StaticVariables.sv_selectedlvl = "Level10";
                LevelSelection.ms_selectScript.LevelLockCheck(10);
                break;

            case "Btn_NextDog":
                // mi_dogNumber stays between 1 and 5; at 5 the count stays put, but the model and
                // display still refresh. A pressed mb_btnPressed blocks both the count change and
                // the refresh.
                if (LevelSelection.ms_selectScript.mi_dogNumber < 5 && !LevelSelection.ms_selectScript.mb_btnPressed)
                {
                    LevelSelection.ms_selectScript.mi_dogNumber++;
                }
                if (!LevelSelection.ms_selectScript.mb_btnPressed)
                {
                    LevelSelection.ms_selectScript.DogModelNext();
                    LevelSelection.ms_selectScript.DogToDisplay();
                }
                break;
            case "Btn_PrevDog":
                // Mirrors the next-dog case: the count stops at 1, and the refresh still runs
                // unless mb_btnPressed is set.
                if (LevelSelection.ms_selectScript.mi_dogNumber > 1 && !LevelSelection.ms_selectScript.mb_btnPressed)
                {
                    LevelSelection.ms_selectScript.mi_dogNumber--;
                }
                if (!LevelSelection.ms_selectScript.mb_btnPressed)
                {
                    LevelSelection.ms_selectScript.DogModelPrev();
                    LevelSelection.ms_selectScript.DogToDisplay();
                }
                break;
            case "Btn_BackLEVEL":
                // Clears the selected level. In Challenges mode the player returns to the level
                // list; in any other mode the main menu loads.
                StaticVariables.sv_selectedlvl = string.Empty;
                if (StaticVariables.sv_selectedGameMode == "Challenges")
                {
                    LevelSelection.ms_selectScript.GoBackToLevelSelection();
                }
                else
                {
                    StaticVariables.sv_LoadScene = "MainMenu";
                    Application.LoadLevel("LoadScene");
                }
                break;




            case "Btn_Pause":
                // Pausing is ignored once the level is complete.
                if (!StaticVariables.sv_levelComplete)
                {
                    GameLevelManager.s_gameLevelManager.Pause();
                }
                break;
            case "Btn_Close":
                GameLevelManager.s_gameLevelManager.Resume();
                break;
            case "Btn_Play":
                StaticVariables.sv_LoadScene = "SelectionScene";
                Application.LoadLevel("LoadScene");
                break;
            case "Btn_NextLevel":
                Time.timeScale = 1;
                StaticVariables.sv_playerDead = false;
                StaticVariables.sv_LoadScene = "SelectionScene";
                Application.LoadLevel("LoadScene");
                break;
            case "Btn_RetryLevel":
                Time.timeScale = 1;
                StaticVariables.sv_playerDead = false;
                // Reloads the current scene directly, without going through LoadScene.
                Application.LoadLevel(Application.loadedLevel);
                break;
            case "Btn_RetryFreeMode":
                Time.timeScale = 1;
                StaticVariables.sv_playerDead = false;
                // Goes through LoadScene and names the current scene as the target.
                StaticVariables.sv_LoadScene = Application.loadedLevelName;
                Application.LoadLevel("LoadScene");
                break;
            case "Btn_HomeGame":
                Time.timeScale = 1;
                StaticVariables.sv_LoadScene = "MainMenu";
                Application.LoadLevel("LoadScene");
                break;




            case "Btn_PauseFreeRoam":
                FreeRoamManager.s_freeRoamMgr.Pause();
                break;
            case "Btn_CloseFreeRoam":
                FreeRoamManager.s_freeRoamMgr.Resume();
                break;




            case "Btn_CloseTask":
                Objective.ms_taskScript.CloseTask();
                break;
            case "Btn_CloseHelp":
                Helpop.ms_helpScript.CloseHelp();
                break;




            case "Btn_Exit":
                // A non-null intro menu control means the main menu is active, so it handles exit;
                // otherwise the level manager does.
                if (IntroCamera.s_menuControl != null)
                {
                    IntroCamera.s_menuControl.ExitGame();
                }
                else
                {
                    GameLevelManager.s_gameLevelManager.ExitGame();
                }
                break;
            case "Btn_No":
                // Chooses the handler the same way as the exit case.
                if (IntroCamera.s_menuControl != null)
                {
                    IntroCamera.s_menuControl.ResumeGame();
                }
                else
                {
                    GameLevelManager.s_gameLevelManager.ResumeGame();
                }
                break;





            case "Btn_Later":
                GameLevelManager.s_gameLevelManager.RateLater();
                break;
            case "Btn_Rate":
                GameLevelManager.s_gameLevelManager.RateYes();
                break;
            case "Btn_Rateclose":
                GameLevelManager.s_gameLevelManager.RateNo();
                break;





            case "Btn_close1":
                FreeModeHelp.staticscript_fmHelp.Help2Open();
                break;
            case "Btn_close2":
                FreeModeHelp.staticscript_fmHelp.Help2Close();
                break;




            case "Btn_MoreGames":
                Debug.Log("MoreGames");
				GameConfigs2015.moreGames();
                break;
            case "Btn_Share":
                // share FB screen
                Debug.Log("Share");
                gameConfigs.mee.ShareNativePopup(gameConfigs.mee.shareIconLink,gameConfigs.mee.gameName,gameConfigs.mee.description);
                break;

            case "Btn_FbShare":
                // share FB screen
                Debug.Log("FbShare");
                // The share flag is saved in PlayerPrefs only when Share_Coins is above zero; the
                // share popup opens either way.
                if (gameConfigs.Share_Coins > 0)
                {
                    PlayerPrefs.SetString(GameEnums.shareme, "true");
                }
				gameConfigs.mee.ShareNativePopup(gameConfigs.mee.shareIconLink,gameConfigs.mee.gameName,gameConfigs.mee.description);
                break;
            case "Btn_Shareclose":
                Debug.Log("FbShare");
                GameLevelManager.s_gameLevelManager.ShareClose();
                break;
            case "Btn_PromoCode":
                Debug.Log("Promo");
                break;

            case "Btn_BuyDogs":
                Debug.Log("Buy Dogs");
                // Starts the purchase and closes the dog popup right away, without waiting for the
                // purchase result.
                GoogleIAB.purchaseProduct("com.ralvitro.petsimulator.unlockalldogs");
                if (LevelSelection.ms_selectScript != null)
                {
                    LevelSelection.ms_selectScript.RemoveDogPop();
                }
                break;

            case "Btn_NoAds":
                Debug.Log("Remove Ads");
                GoogleIAB.purchaseProduct("com.ralvitro.petsimulator.noads");
                break;

            case "Btn_BuyDogsLevels":
                Debug.Log("Buy All");
                GoogleIAB.purchaseProduct("com.ralvitro.petsimulator.unlockalldogsandlevels");
                break;
            case "Btn_BuyLevels":
                Debug.Log("Buy All");
                GoogleIAB.purchaseProduct("com.ralvitro.petsimulator.unlockalllevels");
                // Like the dog purchase, this closes the level popup as soon as the purchase
                // starts.
                if (LevelSelection.ms_selectScript != null)
                {
                    LevelSelection.ms_selectScript.RemoveLvlPop();
                }
                break;

                
            case "Btn_Achievements":
                Debug.Log("Achievement");
                AdsManager.mee.ShowAchievements();
                break;

            case "Btn_LeaderBoard":
                Debug.Log("LeaderBoard");
                AdsManager.mee.ShowLeaderBoard();
                break;

            case "Btn_SignIn":
                Debug.Log("GoogleSignIn");
                // Calls signInCheck before Authenticate, which signs the player out if already
                // signed in.
                IntroCamera.s_menuControl.signInCheck();
                AdsManager.mee.Authenticate();
                break;

            case "ShareClose":
                GameLevelManager.s_gameLevelManager.ShareClose();
                break;

            case "Btn_NoLevels":
                LevelSelection.ms_selectScript.RemoveLvlPop();
                break;

            case "Btn_NoDogs":
                LevelSelection.ms_selectScript.RemoveDogPop();
                break;


            case "Btn_QuitYes":
                // The quit prompt goes to the challenge level manager in Challenges mode, and to
                // the free-roam manager in any other mode.
                if (StaticVariables.sv_selectedGameMode == "Challenges")
                {
                    GameLevelManager.s_gameLevelManager.QuitYes();
                }
                else
                {
                    FreeRoamManager.s_freeRoamMgr.QuitLevelYes();
                }
                break;

            case "Btn_QuitNo":
                if (StaticVariables.sv_selectedGameMode == "Challenges")
                {
                    GameLevelManager.s_gameLevelManager.QuitNo();
                }
                else
                {
                    FreeRoamManager.s_freeRoamMgr.QuitLevelNo();
                }
                break;

            case "Btn_CloseHelpPop":
                Helpop.ms_helpScript.Objective();
                break;
                
            case "Btn_ChallengeYes":
                // Time scale is reset and the mode set to Challenges before the selection scene
                // loads through LoadScene.
                Time.timeScale = 1;
                print("Challenges Selected");
                StaticVariables.sv_selectedGameMode = "Challenges";
                StaticVariables.sv_LoadScene = "SelectionScene";
                Application.LoadLevel("LoadScene");
                break;

            case "Btn_ChallengesNo":
                GamePlayManager.Instance.BackToGame();
                break;
        }
    }
}
