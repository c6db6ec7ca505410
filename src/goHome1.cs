using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the main menu scene when clicked.
/// </summary>
public class goHome1 : MonoBehaviour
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
        // OnMouseOver runs each frame while hovered, so the button-up test makes this act once on
        // release over the object.
        if (Input.GetMouseButtonUp(0))
        {
            // Restores normal time in case the game was paused or slowed, since these values
            // persist across scene loads.
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02F;
            GameManager.kamJdu = "menu";
            SceneManager.LoadScene(0);
        }
    }
}
