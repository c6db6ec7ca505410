using UnityEngine;

public class prase : MonoBehaviour {

	public float speed;
	public Transform praseSpawn;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves in local space at speed units per second.
		transform.Translate (Vector3.right * speed * Time.deltaTime);
	}
	void OnTriggerEnter2D(Collider2D other)
	{ 
		// Touching a trigger tagged "prase" sends the object back to its spawn point, making it
		// loop.
		if (other.gameObject.tag == "prase")
		{
			transform.position = praseSpawn.transform.position; 
		}

	}
}
