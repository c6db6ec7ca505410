using UnityEngine;
using DG.Tweening;
public class level10Button : MonoBehaviour {
	public Transform cameraMenu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Moves the camera down to the weapon row and records level 10 for the next button.
	/// </summary>
	void OnMouseOver () {
		
		if (Input.GetMouseButtonDown(0)) {
			print ("Pressed Level 10 Button");
			cameraMenu.DOLocalMoveY (-20f, 0.3f);
			GameManager.levelSelected = 10;
		}
	}
}
