/*
 * Spawns a randomly rotated prefab every waitBetweenShot seconds while slepice is alive and not
 * kinematic, tagging it "bullet" and destroying it after 1.2 seconds.
 */
using UnityEngine;

public class shellSpawner : MonoBehaviour {
	Rigidbody2D clone;
	private AudioSource source;
	public Rigidbody2D bullet;
	public slepiceController slepice;
	private float timer;
	public float waitBetweenShot;
	// Use this for initialization
	void Awake () 
	{

	}

	void Start () 
	{

	}
	// Update is called once per frame
	void Update () 
	{
		timer = timer + Time.deltaTime;

		if(timer >= waitBetweenShot && !slepice.slepiceRB.isKinematic && slepice.slepiceAlive) 
		{
			timer = 0;
			shoot ();

		}
	}

	void shoot () 
	{
		clone = Instantiate (bullet, transform.position,  Quaternion.Euler (0, 0, Random.Range (0, 360) ));
		clone.tag = "bullet";
		Destroy (clone.gameObject, 1.2f);
	}
}
