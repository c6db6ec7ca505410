/*
 * Fires bursts of three leftward plasma clones, 0.15 s apart, whenever waitBetweenShot elapses and
 * the slepice body is not kinematic. plasmaSound plays once at the start of each burst. Clones are
 * tagged "plasmaBullet" and destroy themselves after 3 seconds. After the enemy dies, Update
 * destroys every object with that tag on every frame, as long as this shooter has fired.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class plasmaBullet : MonoBehaviour
{
    Rigidbody2D clone;
    public Rigidbody2D slepice;
    public float bulletSpeed;

    public Rigidbody2D plasma;

    float timer;
    public float waitBetweenShot;
    AudioSource source;
    public AudioClip plasmaSound;

    public EnemyScript enemy;

    private void Awake()
    {
    }

    private void Start()
    {
        // The AudioSource is cached in Start, and shoot is only started from Update, which runs
        // after Start.
        source = GetComponent<AudioSource>();
    }
    // Update is called once per frame
    void Update()
    {
        timer = timer + Time.deltaTime;

        if (timer >= waitBetweenShot && slepice.isKinematic == false)
        {
            timer = 0f;
            
             // A burst takes 0.3 s, so a waitBetweenShot shorter than that lets bursts overlap.
             StartCoroutine("shoot");
        }

        if(!enemy.enemyAlive && clone != null)
        {
            GameObject[] allPlasmaToDestroy = GameObject.FindGameObjectsWithTag("plasmaBullet");

            foreach (GameObject handle in allPlasmaToDestroy)
            {
                Destroy(handle);
            }
        }

    }

    IEnumerator shoot()
    {
        // The sound plays once per burst, not once per projectile.
        source.PlayOneShot(plasmaSound, .6f);
        
        clone = Instantiate(plasma, transform.position, transform.rotation);
        clone.AddForce(Vector2.left * bulletSpeed);
        clone.tag = "plasmaBullet";
        Destroy(clone.gameObject, 3f);

        yield return new WaitForSeconds(.15f);

        clone = Instantiate(plasma, transform.position, transform.rotation);
        clone.AddForce(Vector2.left * bulletSpeed);
        clone.tag = "plasmaBullet";
        Destroy(clone.gameObject, 3f);

        yield return new WaitForSeconds(.15f);

        clone = Instantiate(plasma, transform.position, transform.rotation);
        clone.AddForce(Vector2.left * bulletSpeed);
        clone.tag = "plasmaBullet";
        Destroy(clone.gameObject, 3f);


    }
}
