using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class levelCleared : MonoBehaviour {
	public int currentLevel;

	// Use this for initialization
	void Start ()
    {
		// Holds the build index of the active scene, not a level number.
		currentLevel = SceneManager.GetActiveScene().buildIndex;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

   public void Move()
   {
       // Slides the panel to local X 0 over 0.3 seconds, without pixel snapping.
       transform.DOLocalMoveX(0, 0.3f, false);
   }
}
