/*
 * Launches the chosen level from the weapons screen: releasing a click on this object slides the
 * menu camera to local (40, 0) and, after 2.5 s, loads the scene whose build index equals
 * GameManager.levelSelected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class NextButtonWeapons : MonoBehaviour {
public Transform cameraMenu;
	// Use this for initialization
	void Start () {
		
	}
	void Update () {
		
	}
	/// <summary>
	/// Both tweens take 0.1 s, well before the 2.5 s wait ends.
	/// </summary>
	void OnMouseUpAsButton () {
		cameraMenu.DOLocalMoveY(0f,0.1f);
		cameraMenu.DOLocalMoveX(40f,0.1f);
		StartCoroutine (goLevel ());
	}
	/// <summary>
	/// Only values 1 to 10 load a scene; any other levelSelected falls through the switch, so the
	/// coroutine ends without loading anything.
	/// </summary>
	IEnumerator goLevel () {
		switch (GameManager.levelSelected) {
		case 1: 
			yield return new WaitForSeconds (2.5f);
			SceneManager.LoadScene (1);
			break;
		case 2: 
			yield return new WaitForSeconds (2.5f);
			SceneManager.LoadScene (2);
			break;
		case 3: 
			yield return new WaitForSeconds (2.5f);
			SceneManager.LoadScene (3);
			break;
		case 4: 
			yield return new WaitForSeconds (2.5f);
			SceneManager.LoadScene (4);
			break;
		case 5: 
			yield return new WaitForSeconds (2.5f);
			SceneManager.LoadScene (5);
			break;
		case 6: 
			yield return new WaitForSeconds (2.5f);
			SceneManager.LoadScene (6);
			break;
		case 7: 
			yield return new WaitForSeconds (2.5f);
			SceneManager.LoadScene (7);
			break;
		case 8: 
			yield return new WaitForSeconds (2.5f);
			SceneManager.LoadScene (8);
			break;
		case 9: 
			yield return new WaitForSeconds (2.5f);
			SceneManager.LoadScene (9);
			break;
		case 10: 
			yield return new WaitForSeconds (2.5f);
			SceneManager.LoadScene (10);
			break;
		
		}
	}
	
}
