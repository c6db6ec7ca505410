/*
 * Fires volleys of three leftward projectiles from one spawn point at a fixed interval while the
 * enemy is alive and not kinematic. The first two get the gravity scales gravity1 and gravity2 so
 * the volley spreads. The third keeps the prefab's own gravity. Each volley starts after waitTime
 * and plays weaponSound. Every clone is tagged "plasmaBullet" so Update can clear them all once
 * the enemy has died.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class L7Bullet : MonoBehaviour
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

    // Update is called once per frame
    void Update()
    {
        timer = timer + Time.deltaTime;

        // A new shoot coroutine starts on every interval, so if waitTime exceeds waitBetweenShot,
        // several delayed volleys can be pending at once.
        if (timer >= waitBetweenShot && enemy.enemyAlive && enemyRB.isKinematic == false)
        {
            timer = 0f;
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
        // The conditions checked in Update are not checked again after this delay, so a volley
        // already started still fires when the wait ends.
        yield return new WaitForSeconds(waitTime);

        source.PlayOneShot(weaponSound, 2f);
        clone = Instantiate(bullet, transform.position, transform.rotation);
        clone.AddForce(Vector2.left * bulletSpeed);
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
        // This third clone is not given a gravity scale, so it keeps the one set on the prefab.
        clone.tag = "plasmaBullet";
        Destroy(clone.gameObject, 3f);
    }

    private void FixedUpdate()
    {

    }
}
