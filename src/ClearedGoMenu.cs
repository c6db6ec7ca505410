/*
 * A click here restores normal time, records "menu" as destination and loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClearedGoMenu : MonoBehaviour {
	
	void OnMouseOver () {
		if (Input.GetMouseButtonDown (0)) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			GameManager.kamJdu = "menu";
			SceneManager.LoadScene (0);
		}
	}
	
}
