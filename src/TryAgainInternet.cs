using UnityEngine;
using UnityEngine.SceneManagement;

public class TryAgainInternet : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnMouseOver()
    {
        // A left click while the pointer is over this collider returns to scene 0.
        if (Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene(0);
        }
    }
}
