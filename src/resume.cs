using UnityEngine;

/// <summary>
/// Handles the resume functionality when a button is clicked.
/// </summary>
public class resume : MonoBehaviour
{
    // Reference to the pop-up menu GameObject.
    public GameObject vyskakovaciMenu;

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Called when the button associated with this script is clicked as a mouse action.
    /// Restores the game by deactivating the pop-up menu, resuming the time, applying fixed delta time accordingly, and unmuting all audio sources in the scene.
    /// </summary>
    void OnMouseUpAsButton()
    {
        // Hiding the menu first keeps it from showing once time resumes.
        vyskakovaciMenu.SetActive(false);
        // Both values are restored together; 0.02 is the physics step used throughout the game.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;

        // Finds only active AudioSources, so any on inactive objects stay muted.
        AudioSource[] audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

        foreach (AudioSource t in audioSources)
        {
            t.mute = false;
        }
    }
}
