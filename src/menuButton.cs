/*
 * Pauses play through a pop-up menu: Start hides the menu and keeps the screen awake, and
 * releasing the mouse over this object, while the game is not lost and the menu is hidden, shows
 * the menu, stops time and mutes every AudioSource found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuButton : MonoBehaviour {
	public GameObject VyskakovaciMenu;
	// Use this for initialization
	void Start () {
		VyskakovaciMenu.SetActive (false);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	IEnumerator OnMouseOver () {
		
		if (!GameManager.gameLost && Input.GetMouseButtonUp(0) && !VyskakovaciMenu.activeSelf) {
			VyskakovaciMenu.SetActive (true);
			// Unity resumes this coroutine at the earliest on the next frame, so the steps below
			// run a frame after the click.
			yield return new WaitUntil(() =>{
				return VyskakovaciMenu.activeSelf;
			});
			
			// A fixedDeltaTime of 0 also stops physics steps; other scripts set it back to 0.02 s
			// when resuming.
			Time.timeScale = 0f;
			Time.fixedDeltaTime = 0f;
			AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
			//Mute all audio sources
			foreach (AudioSource s in allAudioSources) {
				s.mute = true;
			}
			// Runs only if the mouse is released again in the frame the coroutine resumes.
			if (Input.GetMouseButtonUp(0) && VyskakovaciMenu.activeSelf) {
				VyskakovaciMenu.SetActive (false);
				yield return new WaitUntil(() =>{
					return !VyskakovaciMenu.activeSelf;
				});
				Time.timeScale = 1f;
				Time.fixedDeltaTime = 0.02f;
				//Un-Mute all audio sources
				foreach (AudioSource s in allAudioSources) {
					s.mute = false;
				}
			}
		}
	}
}
