using UnityEngine;

public class weapon3 : MonoBehaviour {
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
			
			// Frame index and stored weapon number are both 2 here.
			weapons.EnableRamecek (2);
			GameManager.weaponSelected = 2;
			nextTlacitko.SetActive (true);
		}
	}
}
