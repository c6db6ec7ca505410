using UnityEngine;

public class resetPlayerPrefs : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (PlayerPrefs.GetString("l1Done") == "ok")
        {
            gameObject.SetActive(true);
        }
	}

    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // This clears every key, including "start", so TIMER_MANAGER reseeds bestTime the next
            // time a level starts.
            PlayerPrefs.DeleteAll();
            gameObject.SetActive(false);
        }
    }
}
