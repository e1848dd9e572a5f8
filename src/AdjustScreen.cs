using UnityEngine;

public class AdjustScreen : MonoBehaviour {

    HighScore loginGooglePlay = new HighScore();
	// Use this for initialization
	void Awake () 
    {
        // Fixed 0.6 width-to-height view keeps the playfield equally wide on every phone.
        Camera.main.aspect = 0.6f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.Portrait;
	}

    void Start()
    {
        // Makes Play Games the active social platform before LogIn runs.
        GooglePlayGames.PlayGamesPlatform.Activate();
        loginGooglePlay.LogIn();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
