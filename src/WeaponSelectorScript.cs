/*
 * Shows one entry of ramecky at a time: EnableRamecek activates the given index, deactivates every
 * other entry and stores the index, and an index outside the array deactivates all of them.
 */
using UnityEngine;

public class WeaponSelectorScript : MonoBehaviour
{
	public GameObject[] ramecky;
	public int currentRamecek;
	// Use this for initialization
	void Awake () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void EnableRamecek(int ramecekID)
	{		
		currentRamecek = ramecekID;
		for(var i = 0; i < ramecky.Length; i++)
		{
			if (i == ramecekID) 
			{
				ramecky[i].gameObject.SetActive(true);
				Debug.Log("Aktivni Ramecek" + i);
			}
			else
			{
				ramecky[i].gameObject.SetActive(false);
			}
		}
	}


}
