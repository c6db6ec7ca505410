using UnityEngine;
public class weapon5 : MonoBehaviour {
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
			
			// Frame index 4 stores weapon number 5; the two numberings differ here.
			weapons.EnableRamecek (4);
			GameManager.weaponSelected = 5;
			nextTlacitko.SetActive (true);
		}
	}
}
