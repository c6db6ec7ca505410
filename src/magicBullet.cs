/*
 * Launches single fireballs at angle Sipangle, on a random 0.7 to 1.2 s cadence, while the enemy
 * is alive and its body is not kinematic; both are read through the EnemyScript reference. Each
 * clone is tagged "fireball", plays fireBallSound and is destroyed after 3 seconds. Once the enemy
 * is dead, every "fireball" object is removed, both on timer ticks and on every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class magicBullet : MonoBehaviour
{

    Rigidbody2D clone;
    public float bulletSpeed;
    public float Sipangle = 150;

    public Rigidbody2D magic;

    float timer;
    public float waitBetweenShot;
    AudioSource source;
    public AudioClip fireBallSound;

    public EnemyScript enemy;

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
            waitBetweenShot = Random.Range(.7f, 1.2f);
            // enemy.rb is assigned in EnemyScript's Start, so this check relies on that Start
            // having run.
            if (enemy.enemyAlive && enemy.rb.isKinematic == false)
            {
                shoot();
            }
            if (enemy.enemyAlive == false && clone != null)
            {
                GameObject[] allFireballsToDestroy = GameObject.FindGameObjectsWithTag("fireball");

                foreach (GameObject handle in allFireballsToDestroy)
                {
                    Destroy(handle);
                }
            }
        }

        // This check runs every frame after the enemy's death, whatever the timer says, provided
        // at least one fireball was fired.
        if(enemy.enemyAlive == false && clone != null)
        {
            GameObject[] allFireballsToDestroy = GameObject.FindGameObjectsWithTag("fireball");

            foreach (GameObject handle in allFireballsToDestroy)
            {
                Destroy(handle);
            }
        }

    }

    void shoot()
    {
        // The default angle of 150 degrees gives a direction of roughly (-0.87, 0.5).
        Vector3 direction = (Quaternion.AngleAxis(Sipangle, Vector3.forward) * Vector3.right);

        clone = Instantiate(magic, transform.position, transform.rotation);
        clone.AddForce(direction * bulletSpeed);

        source.PlayOneShot(fireBallSound, 2f);
        clone.tag = "fireball";
        Destroy(clone.gameObject, 3f);

    }
}
