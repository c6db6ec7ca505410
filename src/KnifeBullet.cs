/*
 * Throws knives to the left in pairs, 0.2 s apart, each time waitBetweenShot elapses while the
 * slepice body is not kinematic. Each knife is a clone of the knife prefab that removes itself
 * after 3 seconds. Once the enemy is dead, every object tagged "knife" is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KnifeBullet : MonoBehaviour
{
    Rigidbody2D clone;
    public Rigidbody2D slepice;
    public EnemyScript enemy;
    public float bulletSpeed;

    public Rigidbody2D knife;

    float timer;
    public float waitBetweenShot;



    private void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        timer = timer + Time.deltaTime;

        // Firing depends only on the slepice body, not on whether the enemy is alive.
        if (timer >= waitBetweenShot && slepice.isKinematic == false)
        {
            timer = 0f;
            StartCoroutine("shoot");
        }

        // After the enemy's death this cleanup runs every frame, but only once clone has been set
        // by at least one throw.
        if(!enemy.enemyAlive && clone != null)
        {
            GameObject[] allKnivesToDestroy = GameObject.FindGameObjectsWithTag("knife");

            foreach (GameObject handle in allKnivesToDestroy)
            {
                Destroy(handle);
            }
        }
        
    }

    IEnumerator shoot()
    {
        // The second knife overwrites clone, so the field only ever refers to the latest throw.
        clone = Instantiate(knife, transform.position, transform.rotation);
        clone.AddForce(Vector2.left * bulletSpeed);
        clone.tag = "knife";
        Destroy(clone.gameObject, 3f);

        yield return new WaitForSeconds(.2f);

        clone = Instantiate(knife, transform.position, transform.rotation);
        clone.AddForce(Vector2.left * bulletSpeed);
        clone.tag = "knife";
        Destroy(clone.gameObject, 3f);

    }
}
