using UnityEngine;
using DG.Tweening;
//Level 2
public class level2Button : MonoBehaviour {
	public Transform cameraMenu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseOver () {
		
		// Moves the camera down to the weapon row and records level 2 for the next button.
		if (Input.GetMouseButtonDown(0)) {
			cameraMenu.DOLocalMoveY (-20f, 0.3f);
			GameManager.levelSelected = 2;
		}
	}
}
