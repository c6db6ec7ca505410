/*
 * Controls the player-side character: a touch that begins on the first finger makes it jump, and a
 * hit from any tagged hostile projectile ends the round. On a hit it marks the character dead and
 * deactivates the named shooter objects. It also freezes the object named "enemy", stops its own
 * animation, sets GameManager.gameLost and starts Slow. Slow slows time briefly, flips the
 * character and calls restart.MoveRestarter. EnemyScript writes to slepiceRB and slepiceAlive to
 * freeze this character when the enemy dies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class slepiceController : MonoBehaviour
{
    [HideInInspector] public Rigidbody2D slepiceRB;
    AudioSource source;
    public AudioClip[] slepiceKvaK;
    public float JumpForce;
    public bool slepiceAlive;
    public restarter restart;
    Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        // Components are fetched in Awake, so slepiceRB is ready before EnemyScript's KillEnemy
        // uses it.
        slepiceRB = GetComponent<Rigidbody2D>();
        source = GetComponent<AudioSource>();
    }

    private void Update()
    {
        // Touch input is ignored once the character is dead or its body is kinematic, which
        // EnemyScript sets on a win.
        if (slepiceAlive && slepiceRB.isKinematic == false)
        {
            if (Input.touchCount > 0)
            {
                // Only the Began phase of touch 0 counts, so holding a finger down gives a single
                // jump.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    Jump();
                }
            }
        }
    }

    void Jump()
    {
        // Clearing the velocity first makes every jump the same height, however fast the character
        // is falling.
        slepiceRB.velocity = Vector2.zero;
        slepiceRB.AddForce(Vector2.up * JumpForce);
        // Integer Random.Range excludes 7, so slepiceKvaK needs at least seven clips.
        source.PlayOneShot(slepiceKvaK[Random.Range(0, 7)], 4f);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Each branch needs the object named "Ebullet" to be findable, and GameObject.Find skips
        // inactive objects, so once the first hit deactivates it, later collisions skip these
        // branches.
        if (other.gameObject.tag == "sekera" && GameObject.Find("Ebullet") != null)
        {
            slepiceAlive = false;
            GameObject.Find("Ebullet").SetActive(false);

            GameObject.Find("enemy").GetComponent<Rigidbody2D>().isKinematic = true;
            GameObject.Find("enemy").GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            anim.speed = 0;

            StartCoroutine("Slow");
            GameManager.gameLost = true;

        }

        if(other.gameObject.tag == "knife" && GameObject.Find("Ebullet") != null)
        {
            slepiceAlive = false;
            GameObject.Find("Ebullet").SetActive(false);

            GameObject.Find("enemy").GetComponent<Rigidbody2D>().isKinematic = true;
            GameObject.Find("enemy").GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            anim.speed = 0;

            StartCoroutine("Slow");
            GameManager.gameLost = true;
        }

        if (other.gameObject.tag == "sip" && GameObject.Find("Ebullet") != null)
        {
            slepiceAlive = false;
            GameObject.Find("Ebullet").SetActive(false);

            GameObject.Find("enemy").GetComponent<Rigidbody2D>().isKinematic = true;
            GameObject.Find("enemy").GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            anim.speed = 0;

            StartCoroutine("Slow");
            GameManager.gameLost = true;
        }

        if (other.gameObject.tag == "fireball" && GameObject.Find("Ebullet") != null)
        {
            slepiceAlive = false;
            GameObject.Find("Ebullet").SetActive(false);

            GameObject.Find("enemy").GetComponent<Rigidbody2D>().isKinematic = true;
            GameObject.Find("enemy").GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            
            anim.speed = 0;
            
            StartCoroutine("Slow");
            GameManager.gameLost = true;
            
        }

        if (other.gameObject.tag == "plasmaBullet" && GameObject.Find("Ebullet") != null)
        {
            slepiceAlive = false;
            GameObject.Find("Ebullet").SetActive(false);

            GameObject.Find("enemy").GetComponent<Rigidbody2D>().isKinematic = true;
            GameObject.Find("enemy").GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            anim.speed = 0;

            StartCoroutine("Slow");
            GameManager.gameLost = true;

        }

        if (other.gameObject.tag == "bullet7" && GameObject.Find("Ebullet") != null)
        {
            slepiceAlive = false;
            GameObject.Find("Ebullet").SetActive(false);

            GameObject.Find("enemy").GetComponent<Rigidbody2D>().isKinematic = true;
            GameObject.Find("enemy").GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            anim.speed = 0;

            StartCoroutine("Slow");
            GameManager.gameLost = true;

        }

        if (other.gameObject.tag == "plasmaBullet" && GameObject.Find("Ebullet") != null)
        {
            slepiceAlive = false;
            GameObject.Find("Ebullet").SetActive(false);

            GameObject.Find("enemy").GetComponent<Rigidbody2D>().isKinematic = true;
            GameObject.Find("enemy").GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            anim.speed = 0;

            StartCoroutine("Slow");
            GameManager.gameLost = true;

        }

        // This branch is for scenes with two shooters named "Ebullet1" and "Ebullet2", and it
        // needs both to be active.
        if (other.gameObject.tag == "plasmaBullet" && GameObject.Find("Ebullet1") != null && GameObject.Find("Ebullet2") != null)
        {
            slepiceAlive = false;
            GameObject.Find("Ebullet1").SetActive(false);
            GameObject.Find("Ebullet2").SetActive(false);

            GameObject.Find("enemy").GetComponent<Rigidbody2D>().isKinematic = true;
            GameObject.Find("enemy").GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            anim.speed = 0;

            StartCoroutine("Slow");
            GameManager.gameLost = true;

        }
    }

    IEnumerator Slow()
    {
        // The timing matches EnemyScript.Wait: 0.2 s of scaled time at one tenth speed, about 2 s
        // of real time, with the fixed step scaled to match.
        Time.timeScale = .1f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;

        yield return new WaitForSeconds(.2f);

        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.02f;

        // The character is flipped before the 0.5 s pause, and only after that pause is the
        // restarter called.
        this.gameObject.transform.rotation = Quaternion.Euler(0, 0, 180);

        yield return new WaitForSeconds(.5f);

        restart.MoveRestarter();
          
    }
}
