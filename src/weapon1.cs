using UnityEngine;
public class weapon1 : MonoBehaviour {

	public WeaponSelectorScript weapons;
	// required to enable nect button.
	public GameObject nextTlacitko;
	// Use this for initialization
	void Start () {
		nextTlacitko.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//this script is attached to a button where user can select (click) the correct weapon
	//1.
	void OnMouseOver () {
		
		if (Input.GetMouseButtonDown(0)) {
			
			// Highlights frame 0 and stores weapon 0 as the choice.
			weapons.EnableRamecek (0);
			GameManager.weaponSelected = 0;
			nextTlacitko.SetActive (true);
		}
	}
}
