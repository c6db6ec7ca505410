/*
 * Fires single projectiles from a prefab at an angle, on a random timer, while the linked enemy is
 * alive and not kinematic. Update adds frame time to a timer. Each time the timer reaches
 * waitBetweenShot, it resets, a new interval is drawn and shoot spawns, pushes and tags a clone
 * that is destroyed after 3 seconds. After the enemy has died, the same timer tick removes every
 * object tagged "plasmaBullet".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class E8Bullet : MonoBehaviour
{
    Rigidbody2D clone;
    public float bulletSpeed;
    public float Sipangle = 150;

    public Rigidbody2D sip;

    float timer;
    public float waitBetweenShot;
    public Rigidbody2D enemyRB;

    AudioSource source;
    public AudioClip sipSound;

    public EnemyScript enemy;

    public float gravity;

    // Use this for initialization
    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        timer = timer + Time.deltaTime;

        if (timer >= waitBetweenShot)
        {
            timer = 0f;
            // The next interval is drawn here, between 0.7 and 1.2 s.
            waitBetweenShot = Random.Range(.7f, 1.2f);
            if (enemy.enemyAlive && enemyRB.isKinematic == false)
            {
                shoot();
            }
            // Cleanup runs only on a timer tick and only after this component has fired at least
            // once, since clone stays null until shoot has run.
            if(enemy.enemyAlive == false && clone != null)
            {
                GameObject[] allPlasmaToDestroy = GameObject.FindGameObjectsWithTag("plasmaBullet");

                foreach (GameObject handle in allPlasmaToDestroy)
                {
                    Destroy(handle);
                }
            }

            if (enemy.enemyAlive == false && clone != null)
            {
                GameObject[] allPlasmaToDestroy = GameObject.FindGameObjectsWithTag("plasmaBullet");

                foreach (GameObject handle in allPlasmaToDestroy)
                {
                    Destroy(handle);
                }
            }
        }
    }

    void shoot()
    {
        // Rotating the right vector by Sipangle degrees about the z axis gives the launch
        // direction; the default of 150 gives roughly (-0.87, 0.5), up and to the left.
        Vector3 direction = (Quaternion.AngleAxis(Sipangle, Vector3.forward) * Vector3.right);

        clone = Instantiate(sip, transform.position, transform.rotation);
        clone.AddForce(direction * bulletSpeed);
        clone.gravityScale = gravity;

        source.PlayOneShot(sipSound, 3f);
        clone.tag = "plasmaBullet";
        // The tag set above is what the cleanup in Update searches for, and the 3 second lifetime
        // limits how long a shot that hits nothing stays in the scene.
        Destroy(clone.gameObject, 3f);

    }
}
