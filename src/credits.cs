using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the Credits scene when clicked.
/// </summary>
public class credits : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Loads the Credits scene when clicked.
    /// </summary>
    void OnMouseUpAsButton()
    {
        // The scene named "Credits" must be added to the build settings or loading fails.
        SceneManager.LoadScene("Credits");
    }
}
