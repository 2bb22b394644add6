/*
 * Button handlers that switch scenes by build index or name, show an ad through AdManager.Instance
 * on some transitions, and open store pages or share text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class Buttons : MonoBehaviour {

	public Buttons () {	
	}

    public void LoadScene()
    {
      
        SceneManager.LoadScene(1);
        // LoadScene finishes on a later frame, so this call runs before the new scene appears; it
        // needs an AdManager already awake, or Instance is null.
        AdManager.Instance.ShowInterstitial();
    }

    public void LoadSceneHome()
    {
        SceneManager.LoadScene(0);
    }

    public void LoadSceneTwo()
    {
        SceneManager.LoadScene(2);
        // The reward only sets AdManager.Givehim; nothing here reads it.
        AdManager.Instance.ShowRewardVideo();
    }

    public void RestartAngela()
    {
        SceneManager.LoadScene(2);
    }
    public void RestartRebecca()
    {
        SceneManager.LoadScene(3);
    }

    public void LoadSceneRebecca()
    {
        SceneManager.LoadScene(3);
        AdManager.Instance.ShowInterstitial();
    }

    public void GiftScene()
    {
        SceneManager.LoadScene("Game");
    }
    
    public void OnShareButtonPressed()
    {
        Intent.IntentShareText("https://www.google.com");
    }

    public void CloseGame()
    {
        Application.Quit();
    }
    public void OpenURL()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }
    public void OpenURLRATE()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.hair.style.games");
    }
}
