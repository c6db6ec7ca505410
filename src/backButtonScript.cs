using UnityEngine;
using DG.Tweening;
public class backButtonScript : MonoBehaviour {
	public Transform cameraMenu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// A tap slides the menu camera back to x = 0, the main menu.
	/// </summary>
	void OnMouseOver () {

		if (Input.GetMouseButtonDown(0)) {
			cameraMenu.DOLocalMoveX (0f, 0.3f);
		}
	}
}
