/*
 * Spawns a shell prefab here every waitBetweenShot seconds with a random whole-degree rotation
 * from 0 to 359, tags it "shell" and destroys it 1.2 seconds later.
 */
using UnityEngine;

public class menuShells : MonoBehaviour {

	Rigidbody2D clone;
	public Rigidbody2D shell;

	private float timer;
	public float waitBetweenShot;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
timer = timer + Time.deltaTime;
		if(timer >= waitBetweenShot) 
		{
			timer = 0;
			shoot ();
		}
		
	}

	void shoot () 
	{
		clone = Instantiate (shell, transform.position,  Quaternion.Euler (0, 0, Random.Range (0, 360) ));
		clone.tag = "shell";
		Destroy (clone.gameObject, 1.2f);
	}

}
