/*
 * Removes a projectile shortly after it strikes something. A collision with any of six tags sets
 * the "hit" animator trigger, waits 0.2 s, then destroys the object. The Animator is cached in
 * Start for that coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class destroyFireball: MonoBehaviour
{
    Animator anim;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }


    private void OnCollisionEnter2D(Collision2D other)
    {
        // Collisions with any other tag are ignored, so the object stays until something else
        // removes it.
        if (other.gameObject.CompareTag("stromy"))
        {
            StartCoroutine("wait");
        }
        if (other.gameObject.CompareTag("barells"))
        {
            StartCoroutine("wait");
        }
        if (other.gameObject.CompareTag("enemy1"))
        {
            StartCoroutine("wait");
        }
        if (other.gameObject.CompareTag("enemy2"))
        {
            StartCoroutine("wait");
        }
        if (other.gameObject.CompareTag("enemyL4"))
        {
            StartCoroutine("wait");
        }
        if (other.gameObject.CompareTag("Player"))
        {
            StartCoroutine("wait");
        }
    }
    IEnumerator wait()
    {
        anim.SetTrigger("hit");
        // The delay is in scaled time and gives the hit animation a moment to play before the
        // object goes.
        yield return new WaitForSeconds(.2f);
        Destroy(this.gameObject); 
    }
}
