using UnityEngine;

public class disableText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (gameObject.activeSelf == true)
        {
            if(Input.touchCount > 0)
            {
                // Only the first frame of a touch closes the text, so a held finger doesn't also
                // close the next one.
                if(Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    gameObject.SetActive(false);
                }
            }
        }
	}
}
