/*
 * Shows which weapons are unlocked: Start first marks all seven slots as locked, then reads the
 * "l<n>Done" flags saved in PlayerPrefs when a level is won and unlocks the slots tied to each
 * finished level.
 */
using UnityEngine;
using UnityEngine.UI;
public class weaponUnlocker : MonoBehaviour {
	/// <summary>
	/// All three arrays must hold at least seven entries, one per slot, in the same order.
	/// </summary>
	public Text[] weaponsColor;
	public BoxCollider2D[] weaponCollider;
	public GameObject[] unlockAtLevelText;
	// Use this for initialization
	void Start () {
		// Every slot starts grey, with its collider off so its click handler cannot fire, and with
		// its unlock hint shown.
		weaponsColor [0].color = Color.grey;
		weaponsColor [1].color = Color.grey;
		weaponsColor [2].color = Color.grey;
		weaponsColor [3].color = Color.grey;
		weaponsColor [4].color = Color.grey;
		weaponsColor [5].color = Color.grey;
		weaponsColor [6].color = Color.grey;
		weaponCollider [0].enabled = false;
		weaponCollider [1].enabled = false;
		weaponCollider [2].enabled = false;
		weaponCollider [3].enabled = false;
		weaponCollider [4].enabled = false;
		weaponCollider [5].enabled = false;
		weaponCollider [6].enabled = false;
		unlockAtLevelText [0].SetActive (true);
		unlockAtLevelText [1].SetActive (true);
		unlockAtLevelText [2].SetActive (true);
		unlockAtLevelText [3].SetActive (true);
		unlockAtLevelText [4].SetActive (true);
		unlockAtLevelText [5].SetActive (true);
		unlockAtLevelText [6].SetActive (true);
		// GetString returns an empty string for a missing key, so a level never won leaves its
		// slots locked. The mapping is level 1 to slot 0, 3 to slot 1, 5 to slot 4, 6 to slots 2
		// and 5, 8 to slot 3 and 9 to slot 6.
		if (PlayerPrefs.GetString ("l1Done") == "ok") {
			weaponsColor [0].color = Color.yellow;
			weaponCollider[0].enabled = true;
			// Each unlockAtLevelText object must carry a Text component, whose text and colour are
			// replaced here.
			unlockAtLevelText [0].GetComponent<Text> ().text = "UNLOCKED";
			unlockAtLevelText [0].GetComponent<Text> ().color = Color.green;
		}
		if (PlayerPrefs.GetString ("l3Done") == "ok") {
			weaponsColor [1].color = Color.yellow;
			weaponCollider [1].enabled = true;
			unlockAtLevelText [1].GetComponent<Text> ().text = "UNLOCKED";
			unlockAtLevelText [1].GetComponent<Text> ().color = Color.green;
		}
		if (PlayerPrefs.GetString ("l5Done") == "ok") {
			// Level 5 unlocks slot 4, not the next slot in order.
			weaponsColor [4].color = Color.yellow;
			weaponCollider [4].enabled = true;
			unlockAtLevelText [4].GetComponent<Text> ().text = "UNLOCKED";
			unlockAtLevelText [4].GetComponent<Text> ().color = Color.green;
		}
		// Finishing level 6 unlocks two slots at once, 2 and 5.
		if (PlayerPrefs.GetString ("l6Done") == "ok") {
			weaponsColor [2].color = Color.yellow;
			weaponCollider [2].enabled = true;
			unlockAtLevelText [2].GetComponent<Text> ().text = "UNLOCKED";
			unlockAtLevelText [2].GetComponent<Text> ().color = Color.green;
			weaponsColor [5].color = Color.yellow;
			weaponCollider [5].enabled = true;
			unlockAtLevelText [5].GetComponent<Text> ().text = "UNLOCKED";
			unlockAtLevelText [5].GetComponent<Text> ().color = Color.green;
		}
		if (PlayerPrefs.GetString ("l8Done") == "ok") {
			weaponsColor [3].color = Color.yellow;
			weaponCollider [3].enabled = true;
			unlockAtLevelText [3].GetComponent<Text> ().text = "UNLOCKED";
			unlockAtLevelText [3].GetComponent<Text> ().color = Color.green;
		}
		// Slot 6 is the last one; flags for other levels unlock nothing here.
		if (PlayerPrefs.GetString ("l9Done") == "ok") {
			weaponsColor [6].color = Color.yellow;
			weaponCollider [6].enabled = true;
			unlockAtLevelText [6].GetComponent<Text> ().text = "UNLOCKED";
			unlockAtLevelText [6].GetComponent<Text> ().color = Color.green;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
