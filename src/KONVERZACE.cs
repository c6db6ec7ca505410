using UnityEngine;

/// <summary>
/// Has no logic, so it adds only an empty component.
/// </summary>
public class KONVERZACE : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
