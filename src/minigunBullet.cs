/*
 * Drives a minigun that first plays a start clip and then, half a second later, starts its looping
 * source audio and begins firing bullets to the right. startGun sets startPlayed, and Update uses
 * that flag to gate both firing and the loop start, which loopPlayed limits to once. While slepice
 * is alive and not kinematic, each elapsed interval fires and shows the shells. Otherwise the
 * muzzle and shells hide and the source is muted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class minigunBullet : MonoBehaviour
{
	Rigidbody2D clone;
	private AudioSource source;
	public AudioClip start;
	public AudioClip down;
	public SpriteRenderer minigunMuzzle;
	public float bulletSpeed;
	public Rigidbody2D bullet;
	private bool startPlayed;
	private bool loopPlayed;
	public slepiceController slepice;
	public GameObject shells;
	private float timer;
	public float waitBetweenShot;
	// Use this for initialization
	void Awake () 
	{
		startPlayed = false;
		loopPlayed = false;
		source = GetComponent <AudioSource>();
		minigunMuzzle.enabled = false;
	}

	void Start () 
	{
		StartCoroutine ("startGun");
		shells.SetActive (false);

	}
	// Update is called once per frame
	void Update () 
	{
		// When GameManager.levelSelected is 1, the muzzle is turned on every frame, even before
		// the start clip finishes.
		if(GameManager.levelSelected == 1) 
		{
			minigunMuzzle.enabled = true;
		}

		timer = timer + Time.deltaTime;
		if (startPlayed) 
		{
			minigunMuzzle.enabled = true;
			if (!loopPlayed) 
			{				
				source.volume = 0.7f;
				source.Play ();
				loopPlayed = true;	
			}
		}

		// timer is not reset when the interval passes but slepice cannot fire, so the else branch
		// then runs on every frame.
		if(timer >= waitBetweenShot &&  startPlayed)
		{
			if(slepice.slepiceAlive && !slepice.slepiceRB.isKinematic) 
			{
				shells.SetActive (true);
				timer = 0;
				shoot ();
			}
			else 
			{
				minigunMuzzle.enabled = false;
				shells.SetActive(false);
				source.mute = true;
			}

		}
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
		clone = Instantiate (bullet, transform.position, transform.rotation);
		clone.AddForce (Vector2.right * bulletSpeed);
		clone.tag = "bullet";
		Destroy (clone.gameObject, 1.2f);
	}
	private IEnumerator startGun()
	{
		if (!startPlayed) 
		{
			source.PlayOneShot (start);
			yield return new WaitForSeconds (0.5f);
			startPlayed = true;
		}
	}

}
