/*
 * Fires the same three-shot volley as a fixed-interval shooter: after waitTime it spawns three
 * leftward "plasmaBullet" clones using gravity1, gravity2 and the prefab's own gravity. Here the
 * interval and the delay are drawn at random. The two gravity scales are drawn again every frame
 * in Update and also by a repeating invoke every 0.2 s. Once the enemy dies and a clone has been
 * fired, all plasma objects are destroyed and the repeating invoke is cancelled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class L9Bullet : MonoBehaviour
{
    Rigidbody2D clone;

    AudioSource source;
    public float bulletSpeed;

    public Rigidbody2D bullet;

    public AudioClip weaponSound;

    float timer;
    public float waitBetweenShot;
    public Rigidbody2D enemyRB;

    public EnemyScript enemy;

    public float waitTime;

    public float gravity1;
    public float gravity2;

    private void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    void Start()
    {
        // ChangeGravity runs at once and then every 0.2 s until CancelInvoke in Update stops it.
        InvokeRepeating("ChangeGravity", 0.0f, 0.2f);
    }

    // Update is called once per frame
    void Update()
    {

        // These are integer arguments, so gravity1 is one of the whole numbers -2, -1, 0 or 1.
        gravity1 = Random.Range(-2, 2);
        gravity2 = Random.Range(2, -2);

        // waitTime is drawn again every frame, so a volley waits for whatever value it holds when
        // shoot starts.
        waitTime = Random.Range(.6f, 1.2f);

        timer = timer + Time.deltaTime;

        if (timer >= waitBetweenShot && enemy.enemyAlive && enemyRB.isKinematic == false)
        {
            timer = 0f;
            // The next interval, between 0.6 and 1.2 s, is drawn only when a volley is launched.
            waitBetweenShot = Random.Range(0.6f, 1.2f);
            StartCoroutine("shoot");
        }

        if(!enemy.enemyAlive && clone != null)
        {

            destroyClone();

            CancelInvoke();
        }

    }

    /// <summary>
    /// Uses no instance state and removes every object tagged "plasmaBullet" in the scene,
    /// including ones spawned by other shooters.
    /// </summary>
    static void destroyClone()
    {
        GameObject[] allPlasmaToDestroy = GameObject.FindGameObjectsWithTag("plasmaBullet");

        foreach (GameObject handle in allPlasmaToDestroy)
        {
            Destroy(handle);
        }
    }

    IEnumerator shoot()
    {
        yield return new WaitForSeconds(waitTime); 

        source.PlayOneShot(weaponSound, 2f);
        clone = Instantiate(bullet, transform.position, transform.rotation);
        clone.AddForce(Vector2.left * bulletSpeed);
        // gravity1 is read after the delay, so the volley uses the value current at spawn time,
        // not the one from when it was queued.
        clone.gravityScale = gravity1;
        clone.tag = "plasmaBullet";
        Destroy(clone.gameObject, 3f);
        clone = Instantiate(bullet, transform.position, transform.rotation);
        clone.AddForce(Vector2.left * bulletSpeed);
        clone.gravityScale = gravity2;
        clone.tag = "plasmaBullet";
        Destroy(clone.gameObject, 3f);
        clone = Instantiate(bullet, transform.position, transform.rotation);
        clone.AddForce(Vector2.left * bulletSpeed);
        clone.tag = "plasmaBullet";
        Destroy(clone.gameObject, 3f);
    }
    
    void ChangeGravity()
    {
        gravity1 = Random.Range(-2, 2);
        gravity2 = Random.Range(2, -2);
    }
    private void FixedUpdate()
    {

    }
}
