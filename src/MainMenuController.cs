/*
 * Menu button handlers: load the gameplay scene, open the leaderboard through a HighScore
 * instance, or quit the application.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

    HighScore placar = new HighScore();
	
    void Start()
    {
       
    }

    public void StartGame()
    {
        Application.LoadLevel("gameplay");
    }

    public void HighscoreMenu()
    {
        placar.OnShowLeaderBoard();
    }

    public void QuitGame()
    {
        Application.Quit();
    }

}
