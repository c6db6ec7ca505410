/*
 * Fires in bursts on a 2-second cycle tracked by timer2. During the first 1.7 seconds, shoot is
 * attempted every 0.2 seconds. Once per cycle the burst sound plays, the shells show and the
 * muzzle stays on for 1.7 seconds. After 1.7 seconds the shells hide, and when timer2 passes 2,
 * both it and played reset so that the next burst can begin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class p90Bullet : MonoBehaviour
{
	public SpriteRenderer uziMuzzle;
	private Rigidbody2D clone;
	private AudioSource source;
	public float bulletSpeed;
	public Rigidbody2D bullet;
	public AudioClip uziSound;
	public slepiceController slepice;
	public GameObject shells;

	float timer;
	float timer2;
	bool played;
	// Use this for initialization
	void Awake () 
	{		
		source = GetComponent <AudioSource>();
		uziMuzzle.enabled = false;
		shells.SetActive (false);
	}
	
	void Start ()
	{

	}
	void Update () 
	{
		timer = timer + Time.deltaTime;
		timer2 = timer2 + Time.deltaTime;
		// Example: over the 1.7-second window with a 0.2-second step, about eight shots are
		// attempted per cycle; the exact count depends on frame timing, because timer is not
		// realigned with timer2.
		if (timer >= 0.2f && timer2 < 1.7) 
		{		
			timer = 0;				
			shoot ();
		}
		if (timer2 >= 0 && played == false && timer2 < 1.7f && slepice.slepiceAlive &&!slepice.slepiceRB.isKinematic) 
		{			
			shells.SetActive (true);
			source.PlayOneShot (uziSound);
			played = true;
			StartCoroutine ("muzzle");
		}
		if (timer2 > 2) 
		{
			timer2 = 0;
			played = false;
		}
		if (timer2 > 1.7f) 
		{
			shells.SetActive (false);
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
	private IEnumerator muzzle()
	{
		if(slepice.slepiceAlive) 
		{
			uziMuzzle.enabled = true;
			yield return new WaitForSeconds(1.7f);
			uziMuzzle.enabled = false;
		}
	}
	void shoot () 
	{
		// The hero checks sit here because the burst timer itself ignores hero state.
		if(slepice.slepiceAlive && !slepice.slepiceRB.isKinematic) {
			clone = Instantiate (bullet, transform.position, transform.rotation);
			clone.AddForce (Vector2.right * bulletSpeed);
			clone.tag = "bullet";
			Destroy (clone.gameObject, 1.2f);
		}
	}
}
