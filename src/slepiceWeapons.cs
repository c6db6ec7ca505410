/*
 * Keeps one weapon and one bullet object active at a time. ChangeWeapon and ActivateWeapon each
 * store the chosen index, enable only the matching entry in their array and disable all the
 * others. An index outside the array disables every entry.
 */
using UnityEngine;

public class slepiceWeapons : MonoBehaviour
{
    public GameObject[] weapons;
    public GameObject[] bullets;

    public int currentWeapon;
    public int CurrentBullet;

    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeWeapon(int weaponID)
    {
        currentWeapon = weaponID;
          
        // For example, weaponID 2 in a four-element array enables weapons[2] and disables entries
        // 0, 1 and 3.
        for (int i = 0; i < weapons.Length; i++)
        {
            if (i == weaponID)
            {
                weapons[i].gameObject.SetActive(true);
            }
            else
            {
                weapons[i].gameObject.SetActive(false);
            }
        }
    }

    public void ActivateWeapon(int bulletID)
    {
        CurrentBullet = bulletID;

        // The bullet index is set on its own, and nothing here ties it to the weapon index.
        for (int i = 0; i < bullets.Length; i++)
        {
            if (i == bulletID)
            {
                bullets[i].gameObject.SetActive(true);
            }
            else
            {
                bullets[i].gameObject.SetActive(false);
            }
        }

    }
}
