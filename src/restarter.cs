/*
 * Reloads the current level on a left click for build indices 2 through 10, after restoring normal
 * time, and can slide itself into view through MoveRestarter.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class restarter : MonoBehaviour {

	public int currentLevel;

	// Use this for initialization
	void Start () {
		// currentLevel is set from the running scene, replacing any value set in the Inspector.
		currentLevel = SceneManager.GetActiveScene().buildIndex;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Tweens the local x position to 2 over 0.5 s, called from outside this class.
	/// </summary>
	public void MoveRestarter () {
		transform.DOLocalMoveX(2f,0.5f);
	}
	void OnMouseOver () {
		
		// The blocks cover indices 2 to 10 only, so in scene 1 or scene 11 a click here does
		// nothing. Each resets timeScale and fixedDeltaTime first, since a paused game leaves both
		// at 0.
		if (Input.GetMouseButtonDown(0) && currentLevel == 2) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (2);
		}
		if (Input.GetMouseButtonDown(0) && currentLevel == 3) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (3);
		}
		if (Input.GetMouseButtonDown(0) && currentLevel == 4) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (4);
		}
		if (Input.GetMouseButtonDown(0) && currentLevel == 5) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (5);
		}
		if (Input.GetMouseButtonDown(0) && currentLevel == 6) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (6);
		}
		if (Input.GetMouseButtonDown(0) && currentLevel == 7) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (7);
		}
		if (Input.GetMouseButtonDown(0) && currentLevel == 8) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (8);
		}
		if (Input.GetMouseButtonDown(0) && currentLevel == 9) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (9);
		}
		if (Input.GetMouseButtonDown(0) && currentLevel == 10) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (10);
		}
	}
}
