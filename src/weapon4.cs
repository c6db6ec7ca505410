using UnityEngine;

public class weapon4 : MonoBehaviour {
	public WeaponSelectorScript weapons;
	public GameObject nextTlacitko;
	// Use this for initialization
	void Start () {
		nextTlacitko.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseOver () {
		
		if (Input.GetMouseButtonDown(0)) {
			
			// Frame index and stored weapon number are both 3 here.
			weapons.EnableRamecek (3);
			GameManager.weaponSelected = 3;
			nextTlacitko.SetActive (true);
		}
	}
}
