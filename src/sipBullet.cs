/*
 * Makes an enemy throw sip projectiles at Sipangle degrees from the positive x axis, each tagged
 * "sip", destroyed after 3 seconds and played with a sound. After each elapsed period the interval
 * is drawn again at random. A throw happens only while EnemyScript reports alive and the rigidbody
 * is not kinematic. Start reads the scene name once, and "level8" selects the extra branches. Once
 * the enemy dies while the last throw still exists, every "sip"-tagged object is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sipBullet : MonoBehaviour
{

	private Rigidbody2D clone;
    string levelName;
	public float bulletSpeed;
	public Rigidbody2D sip;
	private float timer;
	public float waitBetweenShot;
    public Rigidbody2D enemyRB;

	private AudioSource source;
	public float Sipangle = 150;
	public AudioClip sipSound;
    public EnemyScript enemy;
    // Use this for initialization
    
    void Start()
    {
        levelName = SceneManager.GetActiveScene().name;
        source = GetComponent<AudioSource>();
    }
	// Update is called once per frame
	void Update ()
    {
		timer = timer + Time.deltaTime;

		if(timer >= waitBetweenShot)
		{
			timer = 0;
            // The next interval is drawn here, from 0.7 to 1.2 seconds.
            waitBetweenShot = Random.Range(0.7f, 1.2f);
            if (levelName == "level8" && enemy.enemyAlive && !enemyRB.isKinematic)
            {
                shoot();
            }
            if (enemy.enemyAlive && !enemyRB.isKinematic)
			{
				shoot ();
			}


		}
        if (levelName == "level8" && (enemy.enemyAlive == false && clone != null))
        {
            GameObject[] allSipToDestroy = GameObject.FindGameObjectsWithTag("sip");
            foreach (GameObject handle in allSipToDestroy)
            {
                Destroy(handle);
            }
        }
        if (enemy.enemyAlive == false && clone != null)
        {
            GameObject[] allSipToDestroy = GameObject.FindGameObjectsWithTag("sip");
            foreach (GameObject handle in allSipToDestroy)
            {
                Destroy(handle);
            }
        }
	}

	void shoot () {
       
        // Example: with the default Sipangle of 150, rotating the unit x vector gives about
        // (-0.87, 0.5), which points up and to the left.
        Vector3 dir = Quaternion.AngleAxis(Sipangle, Vector3.forward) * Vector3.right;

        clone = Instantiate(sip, transform.position, transform.rotation);
        clone.AddForce(dir * bulletSpeed);
		source.PlayOneShot (sipSound, 2f);
		clone.tag = "sip";
		Destroy (clone.gameObject, 3);
	}

	void FixedUpdate () 
	{

	}


}
