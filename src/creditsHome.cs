using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the main menu scene when clicked.
/// </summary>
public class creditsHome : MonoBehaviour
{

    // Called when the script starts running
    void Start()
    {
    }

    // Called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Loads the menu scene when clicked.
    /// </summary>
    void OnMouseUpAsButton()
    {
        // Set before loading so scripts in scene 0 can read where the game was heading.
        GameManager.kamJdu = "menu";
        // Build index 0 is assumed to be the main menu scene.
        SceneManager.LoadScene(0);
    }
}
