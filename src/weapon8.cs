using UnityEngine;

public class weapon8 : MonoBehaviour {
	public WeaponSelectorScript weapons;
	// Use this for initialization
	public GameObject nextTlacitko;
	void Start () {
		nextTlacitko.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseOver () {
		
		if (Input.GetMouseButtonDown(0)) {
			
			// Frame index and stored weapon number are both 7 here.
			weapons.EnableRamecek (7);
			GameManager.weaponSelected = 7;
			nextTlacitko.SetActive (true);
		}
	}
}
