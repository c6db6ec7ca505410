/*
 * Plays a fixed ending sequence once and then returns to scene 0, playing the bubble clip with
 * each appearance: slepice appears at 2 s and hides at 7 s, bird appears at 10 s, gameOver at 15
 * s, and the scene loads at 19 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FINALMANAGER : MonoBehaviour {

    public GameObject slepice;
    public GameObject bird;
    public GameObject gameOver;

    AudioSource source;
    public AudioClip bubble;
    // Use this for initialization

    IEnumerator Start () {
        source = GetComponent<AudioSource>();
        // Unity runs an IEnumerator Start as a coroutine, so these waits delay only this sequence
        // and not the frame loop.
        yield return new WaitForSeconds(2f);
        slepice.SetActive(true);
        source.PlayOneShot(bubble, 2f);
        yield return new WaitForSeconds(5f);
        slepice.SetActive(false);
        yield return new WaitForSeconds(3f);
        source.PlayOneShot(bubble, 2f);
        bird.SetActive(true);
        yield return new WaitForSeconds(5f);
        gameOver.SetActive(true);
        source.PlayOneShot(bubble, 2f);
        yield return new WaitForSeconds(4f);
        SceneManager.LoadScene(0);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
