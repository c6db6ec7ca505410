using UnityEngine;
using UnityEngine.SceneManagement;

public class preload : MonoBehaviour {

    /// <summary>
    /// kamJdu is set in Awake, before Start loads scene 1.
    /// </summary>
    void Awake()
    {
        GameManager.kamJdu = "menu"; // nastaví v GM stav v jakém jsem, pro unlock levels
    }
	// Use this for initialization
	void Start () {
        SceneManager.LoadScene(1); // hned načte další scénu
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
