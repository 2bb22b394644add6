/*
 * Runs a tap-to-start round in which Player and Enemy rotate at a shared speed that grows each
 * second. The first tap on empty space starts play and schedules enemy reversals and scoring, and
 * later taps on empty space reverse the player. SaveScore stores the scores and returns to the
 * menu a second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour {

	[Header("Game Object")]
	public GameObject tapToStart;
	public Transform Player;
	public Transform Tedy;
	public Transform Enemy;
	public Transform Airplane;

	[Space]
	[Header("Sound")]
	public AudioSource gameoversnd;
	public AudioSource Tap;

	[Space]
	[Header("variable")]
	public int score;

	[Space]
	[Header("Music")]
	public GameMusic Music;

	[Space]
	[Header("HUD")]
	public TextMesh txtScore;
	public GameMode gamemode;
	public float speed = 2.0f;
	public int dirPlayer = 1;
	public int dirEnemy = 1;

	// Use this for initialization
	void Start () {
		// Music is spawned only when no GameMusic exists and the scene is not build index 0, so an
		// existing one is not duplicated.
		if (FindObjectOfType<GameMusic>() == null) {
			if (SceneManager.GetActiveScene().buildIndex > 0) {
				Instantiate(Music, Vector3.zero, Quaternion.identity);
			}
		}
		gamemode = GameMode.STOP;
		score = 0;
		speed = 2.0f;
		dirPlayer = 1;
		dirEnemy = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0)) {
			if (gamemode == GameMode.STOP) {
				Vector2 worldPoint = Camera.main.ScreenToWorldPoint (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				// A zero-length raycast hits only a collider under the tap point, so taps on
				// colliders are ignored here.
				RaycastHit2D hit = Physics2D.Raycast (worldPoint, Vector2.zero);
				if (hit == false) {
					gamemode = GameMode.ISPLAYING;
					tapToStart.SetActive (false);
					// The interval is chosen once per run; the int overload of Random.Range
					// excludes 7, so it is 4, 5 or 6 seconds.
					InvokeRepeating("EnemyController", 1.0f, Random.Range(4, 7));
					InvokeRepeating("SetScore", 1.0f, 1.0f);    
				}
			}else if (gamemode == GameMode.ISPLAYING) {
				Vector2 worldPoint = Camera.main.ScreenToWorldPoint (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				RaycastHit2D hit = Physics2D.Raycast (worldPoint, Vector2.zero);
				if (hit == false) {
					dirPlayer *= -1;
					Tedy.Rotate (0.0f, 180.0f, 90.0f);
				}
				Tap.Play ();
			}
		}

		if (gamemode == GameMode.ISPLAYING) {
			Player.Rotate (new Vector3 (0.0f, 0.0f, speed * dirPlayer));      
			Enemy.Rotate (new Vector3 (0.0f, 0.0f, speed * dirEnemy));

		}
		if (gamemode == GameMode.GAMEOVER) {
			SceneManager.LoadScene ("Game");
			AdManager.Instance.ShowInterstitial();
		}		
	}

	void EnemyController () {
		dirEnemy *= -1;
		Airplane.Rotate (180.0f, 0.0f, 180.0f);
	}

	public void SetScore () {
		if (gamemode == GameMode.ISPLAYING) {
			score++;
			txtScore.text = score.ToString ();
		}
		// Starting at 2.0 and adding 0.05 per call, growth stops after about 54 calls, near 4.7
		// degrees per frame.
		if (speed < 4.7) {
			speed += 0.05f;
		}
	}

	public void SaveScore () {
		PlayerPrefs.SetInt ("Score", score);
		// A missing HighScore counts as 0, so the first positive score becomes the high score.
		if (score > PlayerPrefs.GetInt ("HighScore", 0)) {           
			PlayerPrefs.SetInt ("HighScore", score);
		}
		PlayerPrefs.Save ();        
		gameoversnd.Play ();     
		Invoke ("gotomenu", 1.0f);
	}   

	void gotomenu () {
		SceneManager.LoadScene("Menu");
	}
	public enum GameMode {STOP, ISPLAYING, GAMEOVER}; // declaring gamemode


}
