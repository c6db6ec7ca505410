using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the appropriate level scene based on the current level.
/// </summary>
public class restart : MonoBehaviour
{
    // Keeps track of the current level.
    public int currentLevel;

    /// <summary>
    /// Called before the first frame update.
    /// Initializes the current level based on the active scene index.
    /// </summary>
    void Start()
    {
        // The level number is taken as the active scene's build index, so levels must sit at
        // indices 1 to 10.
        currentLevel = SceneManager.GetActiveScene().buildIndex;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Handles mouse clicks to load the respective level scenes.
    /// </summary>
    void OnMouseOver()
    {
        // Level 1
        if (Input.GetMouseButtonDown(0))
        {
            // Audio may have been muted on pause; unmuting here happens on any click, whatever the
            // level.
            AudioSource[] audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

            foreach (AudioSource t in audioSources)
            {
                t.mute = false;
            }

            // Each branch reloads the current scene only when its index is from 1 to 10; any other
            // index unmutes audio but loads nothing.
            if (currentLevel == 1)
            {
                // Time is reset before loading because timeScale and fixedDeltaTime carry over to
                // the reloaded scene.
                Time.timeScale = 1;
                Time.fixedDeltaTime = 0.02f;
                SceneManager.LoadScene(1);
            }
        }

        // Level 2
        if (Input.GetMouseButtonDown(0) && currentLevel == 2)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;

            SceneManager.LoadScene(2);
        }

        // Level 3
        if (Input.GetMouseButtonDown(0) && currentLevel == 3)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;

            SceneManager.LoadScene(3);
        }

        // Level 4
        if (Input.GetMouseButtonDown(0) && currentLevel == 4)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;

            SceneManager.LoadScene(4);
        }

        // Level 5
        if (Input.GetMouseButtonDown(0) && currentLevel == 5)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;

            SceneManager.LoadScene(5);
        }

        // Level 6
        if (Input.GetMouseButtonDown(0) && currentLevel == 6)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;

            SceneManager.LoadScene(6);
        }

        // Level 7
        if (Input.GetMouseButtonDown(0) && currentLevel == 7)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;

            SceneManager.LoadScene(7);
        }

        // Level 8
        if (Input.GetMouseButtonDown(0) && currentLevel == 8)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;

            SceneManager.LoadScene(8);
        }

        // Level 9
        if (Input.GetMouseButtonDown(0) && currentLevel == 9)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;

            SceneManager.LoadScene(9);
        }

        // Level 10
        if (Input.GetMouseButtonDown(0) && currentLevel == 10)
        {
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;

            SceneManager.LoadScene(10);
        }
    }
}
