/*
 * Counts game losses in the shared GameManager.deathCount; once six have built up, it resets the
 * count and shows a Unity ad as soon as one is ready, after a short pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class ADSMANAGER : MonoBehaviour {

    bool addNumber;
    // Use this for initialization
    void Start () {
        addNumber = true;
    }
	
	// Update is called once per frame
	void Update () {
        if(GameManager.gameLost && addNumber == true)
        {
            // Cleared only in Start, so each instance counts at most one loss even though gameLost
            // stays true across frames.
            addNumber = false;
            GameManager.deathCount++;
            print("DEATHCOUNT = " + GameManager.deathCount);
        }
        if(GameManager.deathCount >= 6)
        {
            GameManager.deathCount = 0;
            StartCoroutine(ShowAddReady());
        }
	}

    IEnumerator ShowAddReady()
    {
        while (!Advertisement.IsReady())
        {
            yield return null;
        }
        yield return new WaitForSeconds(0.8f);
        Advertisement.Show();
    }
}
