using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class menucameraStartPosition : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// "nextLevel" opens the menu on the level list at x = 20; "menu" opens it at x = 40.
		if (GameManager.kamJdu == "nextLevel") {
			transform.position = new Vector3(20,0,-10);
		}
		if (GameManager.kamJdu == "menu") {
			transform.position = new Vector3(40,0,-10);
			StartCoroutine ("Wait");
		}
	}
	/// <summary>
	/// After 2.5 s the camera jumps straight to the main menu, since the tween takes zero seconds.
	/// </summary>
	IEnumerator Wait () {
		yield return new WaitForSeconds (2.5f);
		transform.DOLocalMoveX(0,0f); //menu začíná na 0. Když kamera jede od tabulky, nastaví se na 40
	}
	// Update is called once per frame
	void Update () {
		
	}
}
