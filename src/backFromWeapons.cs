using UnityEngine;
using DG.Tweening;
public class backFromWeapons : MonoBehaviour {
	public Transform cameraMenu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// X and Y reset on different durations, so the camera reaches the menu column before the row.
	/// </summary>
	protected void OnMouseOver () {
		
		if (Input.GetMouseButtonDown(0)) {
			cameraMenu.DOLocalMoveX (0f, 0.1f);
			cameraMenu.DOLocalMoveY (0f, 0.2f);

		}
	}
}
