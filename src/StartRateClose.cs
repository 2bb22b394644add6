/*
 * Start-screen button handlers that load scene 0 or 1, open or share a store page, and quit the
 * app.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class StartRateClose : MonoBehaviour {

	public StartRateClose () {
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void LoadScene()
    {
        SceneManager.LoadScene(1);
    }

    public void OpenURL()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.line3catspop");
    }
    public void OnShareButtonPressed()
    {
        Intent.IntentShareText("https://play.google.com/store/apps/details?id=com.examplegames.line3catspop");
    }

    public void CloseGame()
    {
        // Application.Quit is ignored in the Unity editor and only acts in a built player.
        Application.Quit();
    }

    public void LoadSceneZero()
    {
        SceneManager.LoadScene(0);
    }
}
