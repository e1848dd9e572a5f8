/*
 * Runs the round: fruit hits raise a static score shown in ScoreText, a bomb hit reports the score
 * to the leaderboard, shows the game-over panel and reloads the current scene three real seconds
 * later, and the pause controls freeze time through Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class PlayerScore : MonoBehaviour {

    private Text scoreText;
    
    [SerializeField]
    private Text gameOverText;
    [SerializeField]
    private AudioClip eat,bomb;
    [SerializeField]
    private GameObject pausePanel,gameOverPanel;

    /// <summary>
    /// Static so FruitSpawner can read it; it outlives scene reloads, hence the reset in Start.
    /// </summary>
    public static int score;

    public static bool pauseActive;
    HighScore highScore = new HighScore();
    
    void Awake()
    {
        scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
        
        scoreText.text = "0";
    }

	// Use this for initialization
	void Start () 
    {
        scoreText.text = "0";
        score = 0;
        pauseActive = false;
    }
	

    void OnTriggerEnter2D(Collider2D target)
    {
        if(target.tag == "Bomb")
        {
            transform.position = new Vector2(0,100);
            target.gameObject.SetActive(false);
            AudioSource.PlayClipAtPoint(bomb, transform.position);
            // Reported only if the user is signed in; the game-over panel shows either way.
            highScore.OnAddScoreToLeaderBoard(score);
            GameOverShowPanel(score);
            
        }
        if(target.tag == "Fruit")
        {
            target.gameObject.SetActive(false);
            AudioSource.PlayClipAtPoint(eat, transform.position);
            score++;
            scoreText.text = score.ToString();
        }
    }


    public void GameOverShowPanel(int finalScore)
    {
        gameOverPanel.SetActive(true);
        gameOverText.text = finalScore.ToString();
        StartCoroutine(RestartGame());
    }

    public void PauseTheGame()
    {
        pauseActive = true;
        Time.timeScale = 0;
        pausePanel.SetActive(true);

    }

    public void ResumeTheGame()
    {
        Time.timeScale = 1;
        pauseActive = false;
        pausePanel.SetActive(false);
    }

    public void QuitTheGame()
    {
        // Time.timeScale persists across scene loads, so it is restored before leaving a paused
        // game.
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }

    IEnumerator RestartGame()
    {
        // Real time, so the wait still ends while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(3);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
