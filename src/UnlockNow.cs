using UnityEngine;

/// <summary>
/// Holds references to the eight weapon objects, and nothing here reads them.
/// </summary>
public class UnlockNow : MonoBehaviour {

	public GameObject pistol;
	public GameObject glock;
	public GameObject uzi;
	public GameObject shotgun;
	public GameObject rifle;
	public GameObject sniper;
	public GameObject plasma;
	public GameObject vulcan;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
