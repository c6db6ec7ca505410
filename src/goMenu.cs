using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the main menu scene when clicked.
/// </summary>
public class goMenu : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Loads the menu scene when clicked.
    /// </summary>
    private void OnMouseOver()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // Scene 0 is assumed to be the menu, and kamJdu tells it why it was loaded.
            GameManager.kamJdu = "menu";
            // timeScale and fixedDeltaTime survive a scene load, so they are reset to normal here
            // before leaving a paused level.
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02F;
            SceneManager.LoadScene(0);
        }
    }
}
