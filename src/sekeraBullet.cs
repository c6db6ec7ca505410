/*
 * Makes an enemy throw sekera projectiles to the left while its EnemyScript reports alive and its
 * rigidbody is not kinematic. The first interval comes from the Inspector, and a random one is
 * drawn after each throw. Throws are tagged "sekera" and destroyed after 3 seconds. Once the enemy
 * is no longer alive, destroyClone removes every object with that tag in the scene.
 */
using UnityEngine;

public class sekeraBullet : MonoBehaviour
{

	private Rigidbody2D clone;
	public float bulletSpeed;
	public Rigidbody2D sekera;
	private float timer;
	public float waitBetweenShot;
    public Rigidbody2D enemyRB;
    public EnemyScript enemy;

	void Awake(){
	}
	// Update is called once per frame
	void Update () {
		timer = timer + Time.deltaTime;
		if(timer >= waitBetweenShot && enemy.enemyAlive && !enemyRB.isKinematic) 
		{
			timer = 0;
			// The next interval is drawn at each shot, between 0.8 and 1.2 seconds.
			waitBetweenShot = Random.Range (0.8f,1.2f);
			shoot ();
		}
        if (!enemy.enemyAlive && clone != null)
        {
            destroyClone();
        }
	}
    private static void destroyClone()
    {
        GameObject[] allSekeraToDestroy = GameObject.FindGameObjectsWithTag("sekera");
        foreach (GameObject handle in allSekeraToDestroy)
        {
            Destroy(handle);
        }
    }

	void shoot () {
		clone = Instantiate (sekera, transform.position, transform.rotation);
		clone.AddForce (Vector2.left * bulletSpeed);
		clone.tag = "sekera";
		Destroy (clone.gameObject, 3);
	}

	void FixedUpdate () 
	{

	}


}
