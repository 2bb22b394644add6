using UnityEngine;

/// <summary>
/// Background music that outlives scene loads, so GameManager spawns it only once.
/// </summary>
public class GameMusic : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
}
