using UnityEngine;

public class weapon2 : MonoBehaviour {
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
			
			// Frame index and stored weapon number are both 1 here.
			weapons.EnableRamecek (1);
			GameManager.weaponSelected = 1;
			nextTlacitko.SetActive (true);
		}
	}
}
