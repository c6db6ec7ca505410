using UnityEngine;

public class weapon6 : MonoBehaviour {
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
			
			// Frame index 5 stores weapon number 6; the two numberings differ here.
			weapons.EnableRamecek (5);
			GameManager.weaponSelected = 6;
			nextTlacitko.SetActive (true);
		}
	}
}
