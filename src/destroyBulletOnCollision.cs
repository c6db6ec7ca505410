using UnityEngine;

public class destroyBulletOnCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Removes the bullet when it hits trees, barrels or an enemy; other tags leave it in place.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other) {

		if (other.gameObject.CompareTag("stromy")) 
		{
			Destroy (this.gameObject);
		}
		if (other.gameObject.CompareTag("barells")) 
		{
			Destroy (this.gameObject);
		}
		if (other.gameObject.CompareTag("enemy")) 
		{
			Destroy (this.gameObject);
		}
	}
}
