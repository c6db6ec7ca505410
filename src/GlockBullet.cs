/*
 * Fires a bullet prefab to the right on a fixed interval while slepice is alive and its rigidbody
 * is not kinematic, with a sound, a short muzzle flash and the shells object shown. Once slepice
 * is no longer alive, the shells hide and the colliders on all tagged bullets are switched off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GlockBullet : MonoBehaviour
{
	SpriteRenderer muzzle;
	private Rigidbody2D clone;
	private AudioSource source;
	public float bulletSpeed;
	public Rigidbody2D bullet;
	public AudioClip weaponSound;
	public slepiceController slepice;
	private float timer;
	public float waitBetweenShot;
	public GameObject shells;
	// Use this for initialization
	void Awake () 
	{
		
		source = GetComponent <AudioSource>();
		muzzle = GetComponent<SpriteRenderer> ();
		muzzle.enabled = false;
		shells.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
		timer = timer + Time.deltaTime;
		if(slepice.slepiceAlive && !slepice.slepiceRB.isKinematic && timer >= waitBetweenShot ) 
		{
			timer = 0;
			shoot ();
			shells.SetActive (true);
		}
		if(!slepice.slepiceAlive ) 
		{
			shells.SetActive (false);
		}

		// Unity reports clone as null once its timed Destroy has run, so this sweep repeats each
		// frame only until the last shot expires.
		if (slepice.slepiceAlive == false && clone != null)
		{
			shells.SetActive (false);
			GameObject[] allBulletsToDisable = GameObject.FindGameObjectsWithTag("bullet");
			foreach(GameObject handle in allBulletsToDisable)
			{
			
				handle.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
	}

	void shoot () 
	{
		StartCoroutine("muzzleFlash");
		source.PlayOneShot (weaponSound, 4);
		clone = Instantiate (bullet, transform.position, transform.rotation);
		clone.AddForce (Vector2.right * bulletSpeed);
		clone.tag = "bullet";
		Destroy (clone.gameObject, 1.2f);
	}

	private IEnumerator muzzleFlash()
	{
		muzzle.enabled = true;
		yield return new WaitForSeconds(0.15f);
		muzzle.enabled = false;
	}
				
}
