/*
 * Fires volleys of three plasma projectiles 0.15 seconds apart, one volley every waitBetweenShot
 * seconds while slepice is alive and not kinematic, with one sound per volley. Each projectile is
 * tagged "bullet" and destroyed after 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity adds an AudioSource together with this component, and Start then reads it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class plasmaSlepiceBullet : MonoBehaviour {

	Rigidbody2D clone;

	public float bulletSpeed;
	public Rigidbody2D plasma;
	private float timer; 
	public float waitBetweenShot;
	AudioSource source;
	public AudioClip plasmaSound;
	public slepiceController slepice;
	// Use this for initialization
	void Awake () {
	}

	void Start () 
	{
		source = GetComponent <AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		timer = timer + Time.deltaTime;

		if(timer >= waitBetweenShot &&  slepice.slepiceAlive && !slepice.slepiceRB.isKinematic)
		{
			timer = 0;
			// The volley runs as a coroutine, so the timer restarts at once; if waitBetweenShot is
			// under 0.3 seconds, volleys overlap.
			StartCoroutine ("shoot");
		}
		if (slepice.slepiceAlive == false && clone != null)
		{
			GameObject[] allBulletsToDisable = GameObject.FindGameObjectsWithTag("bullet");
			foreach(GameObject handle in allBulletsToDisable)
			{

				handle.GetComponent<CircleCollider2D>().enabled = false;
			}
		}
	}

	private IEnumerator shoot () 
	{
		source.PlayOneShot (plasmaSound, 0.3f);
		clone = Instantiate (plasma, this.transform.position, this.transform.rotation);
		clone.AddForce (Vector2.right * bulletSpeed);
		clone.tag = "bullet";
		Destroy (clone.gameObject, 3);
		yield return new WaitForSeconds(0.15f);
		clone = Instantiate (plasma, this.transform.position, this.transform.rotation);
		clone.AddForce (Vector2.right * bulletSpeed);
		clone.tag = "bullet";
		Destroy (clone.gameObject, 3);
		yield return new WaitForSeconds(0.15f);
		clone = Instantiate (plasma, this.transform.position, this.transform.rotation);
		clone.AddForce (Vector2.right * bulletSpeed);
		clone.tag = "bullet";
		Destroy (clone.gameObject, 3);
	}

}
