/*
 * Reloads the current level: Start stores the active scene's build index, and a left click over
 * this object reloads that same scene for indices 1 through 11.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class restartMenu : MonoBehaviour {
	// Use this for initialization
	public int currentLevel;

	/// <summary>
	/// currentLevel is public but always overwritten here, so an Inspector value has no effect.
	/// </summary>
	void Start () {
		currentLevel = SceneManager.GetActiveScene().buildIndex;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseOver () {
		
		// Each block resets timeScale to 1 and fixedDeltaTime to 0.02 before loading, because the
		// pause menu sets both to 0 and they would carry into the reloaded scene. For example, in
		// scene 4 only the fourth block matches and scene 4 is loaded again.
		if (Input.GetMouseButtonDown(0) && currentLevel == 1) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (1);
		}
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
		// For any build index outside 1 to 11, such as the menu scene 0, no block matches and the
		// click does nothing.
		if (Input.GetMouseButtonDown(0) && currentLevel == 11) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			SceneManager.LoadScene (11);
		}
	}
}
