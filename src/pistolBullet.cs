/*
 * Fires a bullet prefab to the right every waitBetweenShot seconds while slepice is alive and its
 * rigidbody is not kinematic. Each shot plays the weapon sound at volume scale 2 and shows this
 * object's sprite for 0.15 seconds as a muzzle flash. After slepice dies, box colliders on every
 * "bullet"-tagged object are disabled while the last clone still exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pistolBullet : MonoBehaviour
{
	SpriteRenderer muzzle;
	private Rigidbody2D clone;
	private AudioSource source;
	public float bulletSpeed;
	public Rigidbody2D bullet;
	public AudioClip weaponSound;
	private float timer;
	public float waitBetweenShot;
	public slepiceController slepice;
	// Use this for initialization
	void Awake () 
	{

		source = GetComponent <AudioSource>();
		muzzle = GetComponent<SpriteRenderer> ();
		muzzle.enabled = false;

	}
	// Update is called once per frame
	void Update ()
	{
		timer = timer + Time.deltaTime;
		if(slepice.slepiceAlive && !slepice.slepiceRB.isKinematic && timer >= waitBetweenShot ) 
		{
			timer = 0;
			shoot ();
			StartCoroutine ("muzzleFlash");
		}
		if (slepice.slepiceAlive == false && clone != null)
		{
			GameObject[] allBulletsToDisable = GameObject.FindGameObjectsWithTag("bullet");
			foreach(GameObject handle in allBulletsToDisable)
			{

				handle.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
	}

	void shoot () 
	{
		source.PlayOneShot (weaponSound,2);
		clone = Instantiate (bullet, transform.position, transform.rotation);
		clone.AddForce (Vector2.right * bulletSpeed);
		clone.tag = "bullet";
		// This 1.2-second lifetime bounds how long clone stays non-null, and so how long the death
		// sweep in Update keeps running.
		Destroy (clone.gameObject, 1.2f);
	}
	private IEnumerator muzzleFlash()
	{
		muzzle.enabled = true;
		yield return new WaitForSeconds(0.15f);
		muzzle.enabled = false;
	}
}
