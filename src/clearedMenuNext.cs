using UnityEngine;

using UnityEngine.SceneManagement;
public class clearedMenuNext : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseOver () {
		
		// Time is restored before leaving so the next scene does not start frozen.
		if (Input.GetMouseButtonDown(0)) {
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			// "nextLevel" tells the menu scene to open with its camera on the level list.
			GameManager.kamJdu = "nextLevel";
			GameObject.Find ("MANAGER").GetComponent<MANAGER> ().LoadScene (0);
		}
	}
}
