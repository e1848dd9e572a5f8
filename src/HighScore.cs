/*
 * Wraps Unity's Social API with Google Play Games: signs the user in, shows and reports to the
 * leaderboard id held in leaderboard, signs out, and loads the MainMenu scene; outcomes are only
 * logged.
 */
using UnityEngine;
using LitJson;
using GooglePlayGames;

public class HighScore : MonoBehaviour {

    public string leaderboard = Ranking.leaderboard_ranking;

     void Start()
     {
         PlayGamesPlatform.DebugLogEnabled = true;
         	     
     }

   public void LogIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Login Sucess");
            }
            else
            {
                Debug.Log("Login failed");
            }
        });
    }


    /// <summary>
    /// The cast needs Play Games to be the active Social platform, as PlayGamesPlatform.Activate
    /// makes it; otherwise it throws.
    /// </summary>
    public void OnShowLeaderBoard()
    {
        ((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI(leaderboard);
        Social.ShowLeaderboardUI();

    }

    public void OnAddScoreToLeaderBoard(int x)
    {


        // Users who are not signed in are skipped silently, so no score is sent.
        if (Social.localUser.authenticated)
        {

            Social.ReportScore(x, leaderboard, (bool success) =>
            {

                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            });
        }
    }

    public void OnLogOut()
    {
        //user out
        ((PlayGamesPlatform)Social.Active).SignOut();
    }

    public void GoBackToMainMenu()
    {
        Application.LoadLevel("MainMenu");
    }

}
