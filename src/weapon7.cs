using UnityEngine;

public class weapon7 : MonoBehaviour {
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
			
			// Frame index 6 stores weapon number 4; the two numberings differ here.
			weapons.EnableRamecek (6);
			GameManager.weaponSelected = 4;
			nextTlacitko.SetActive (true);
		}
	}
}
