/*
 * Drives the opposing character: it hops at short random intervals, loses health-bar width when
 * struck by tagged projectiles and runs the win sequence once the bar is nearly empty. Health
 * lives only in the x scale of EnemyhealthBar, which is copied into HealthScale on each hit. Each
 * frame Update clamps the bar, times the next jump, then checks for death, in that order. On death
 * it flags the win, freezes the player character, records progress for the current level in
 * PlayerPrefs and starts a coroutine that slows time before moving on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyScript : MonoBehaviour
{
    Animator enemyAnim;

    [HideInInspector] public Rigidbody2D rb;

    float timer;
    float wait;
    public float EnemyjumpForce;

    public GameObject EnemyhealthBar;
    Vector3 HealthScale;

    public levelCleared cleared;
    AudioSource source;
    public AudioClip[] birdSounds;
    public AudioClip slepiceLong;

    public slepiceController slepice;

    public AudioClip minigunEnd;

    public float reduceHealth;
    public float reduceHealthPlasma;

    public bool enemyAlive;

    int levelLoaded;

    // Use this for initialization
    void Start()
    {
        // levelLoaded is read once from the object named "MANAGER". It picks both the PlayerPrefs
        // key written on death and where Wait goes afterwards.
        levelLoaded = GameObject.Find("MANAGER").GetComponent<MANAGER>().LevelLoaded;
        source = GetComponent<AudioSource>();
        enemyAnim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        HealthScale = EnemyhealthBar.transform.localScale;

        Debug.Log("LEVEL LOADED IS:" + levelLoaded);

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // A fresh limit between 0.4 and 0.7 s is drawn every frame, so the jump fires on the first
        // frame whose accumulated time exceeds the value drawn in that same frame.
        wait = Random.Range(0.4f, 0.7f);

        keepHealthtoZero();

        TimeToJump();

        KillEnemy();

    }

    void KillEnemy()
    {
        // keepHealthtoZero runs first in Update and snaps any width at or below 0.1 to 0, so this
        // check is met as soon as the bar has been clamped.
        if (HealthScale.x <= 0.05f)
        {
            // enemyAlive guards the body, so the flags, sounds, coroutine and save happen once
            // even though the health check stays true on every later frame.
            if (enemyAlive)
            {
                GameManager.gameWin = true;
                enemyAlive = false;

                enemyAnim.speed = 0;

                slepice.slepiceRB.isKinematic = true;
                slepice.slepiceAlive = false;
                slepice.slepiceRB.velocity = Vector2.zero;

                source.PlayOneShot(slepiceLong);

                // StartCoroutine runs Wait up to its first yield right away, so time is already
                // slowed while the level switch below runs.
                StartCoroutine("Wait");

                // When weaponSelected is 7, an extra closing clip plays on top of slepiceLong.
                if(GameManager.weaponSelected == 7)
                {
                    source.PlayOneShot(minigunEnd, 3f);
                }

                // Levels 1 to 10 each store "ok" under "l<N>Done" and save at once; any other
                // value only logs a message and saves nothing.
                switch (levelLoaded)
                {
                    case 1:
                        PlayerPrefs.SetString("l1Done","ok");
                        PlayerPrefs.Save();
                        print("level1 finished succesfully");
                        
                        break;
                    case 2:
                        PlayerPrefs.SetString("l2Done", "ok");
                        PlayerPrefs.Save();
                        print("level2 finished succesfully");
                        break;
                    case 3:
                        PlayerPrefs.SetString("l3Done", "ok");
                        PlayerPrefs.Save();
                        print("level3 finished succesfully");
                        break;
                    case 4:
                        PlayerPrefs.SetString("l4Done", "ok");
                        PlayerPrefs.Save();
                        print("level4 finished succesfully");
                        break;
                    case 5:
                        PlayerPrefs.SetString("l5Done", "ok");
                        PlayerPrefs.Save();
                        print("level5 finished succesfully");
                        break;
                    case 6:
                        PlayerPrefs.SetString("l6Done", "ok");
                        PlayerPrefs.Save();
                        print("level6 finished succesfully");
                        break;
                    case 7:
                        PlayerPrefs.SetString("l7Done", "ok");
                        PlayerPrefs.Save();
                        print("level7 finished succesfully");
                        break;
                    case 8:
                        PlayerPrefs.SetString("l8Done", "ok");
                        PlayerPrefs.Save();
                        print("level8 finished succesfully");
                        break;
                    case 9:
                        PlayerPrefs.SetString("l9Done", "ok");
                        PlayerPrefs.Save();
                        print("level9 finished succesfully");
                        break;
                    case 10:
                        PlayerPrefs.SetString("l10Done", "ok");
                        PlayerPrefs.Save();
                        print("level10 finished succesfully");
                        break;
                    default:
                        print("SOMETHING NOT WORKING WITH PLAYER PREFS");
                        break;
                }

            }
        }
    }

    void TimeToJump()
    {
        // Jumps stop once the enemy is dead or its body is kinematic; slepiceController sets
        // kinematic on the object named "enemy" when the player is hit.
        if (timer >= wait && enemyAlive && !rb.isKinematic)
        {
            timer = 0f;
            EnemyJump();

        }
    }

    void keepHealthtoZero()
    {
        // Any width at or below 0.1 is set to exactly 0. The live scale is read first so that the
        // y and z components are kept.
        if (HealthScale.x <= 0.1f)
        {
            HealthScale = EnemyhealthBar.transform.localScale;
            HealthScale.x = 0;
            EnemyhealthBar.transform.localScale = HealthScale;
        }
    }

    IEnumerator Wait()
    {
        Time.timeScale = .1f;
        // Scaling the fixed step by the same factor (0.02 × 0.1 = 0.002) keeps physics stepping
        // just as often in real time while game time runs at one tenth speed.
        Time.fixedDeltaTime = 0.02f * Time.timeScale;

        // WaitForSeconds counts scaled time, so at a time scale of 0.1 this 0.2 s pause lasts
        // about 2 s of real time.
        yield return new WaitForSeconds(.2f);

        Time.timeScale = 1f;
        // Normal speed and the 0.02 s fixed step are restored before the later waits, so those run
        // at normal speed.
        Time.fixedDeltaTime = 0.02f;

        yield return new WaitForSeconds(.5f);

        // After the enemy is flipped upside down, level 10 loads build scene index 11 after 2 more
        // seconds, and every other level calls cleared.Move.
        this.gameObject.transform.rotation = Quaternion.Euler(0, 0, 180);
        if (levelLoaded != 10)
        {
            cleared.Move();
        }
        if (levelLoaded == 10)
        {
            yield return new WaitForSeconds(2f);
            SceneManager.LoadScene(11);
        }
        
    }

    void EnemyJump()
    {
        rb.AddForce(Vector3.up * EnemyjumpForce);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("bullet"))
        {
            // The live scale is read before subtracting, so each hit works from the bar's current
            // width; for example, a width of 1 hit twice with reduceHealth 0.3 becomes 0.4.
            HealthScale = EnemyhealthBar.transform.localScale;
            HealthScale.x -= reduceHealth;

            EnemyhealthBar.transform.localScale = HealthScale;

            // Integer Random.Range excludes its upper bound, so one of birdSounds[0] to [4] is
            // picked and the array needs at least five clips.
            source.PlayOneShot(birdSounds[Random.Range(0, 5)], 2f);

        }
        // plasmaBullet hits subtract reduceHealthPlasma instead and play their sound at the
        // default volume.
        if (other.gameObject.CompareTag("plasmaBullet"))
        {
            HealthScale = EnemyhealthBar.transform.localScale;
            HealthScale.x -= reduceHealthPlasma;

            EnemyhealthBar.transform.localScale = HealthScale;

            source.PlayOneShot(birdSounds[Random.Range(0, 5)]);
        }

    }
}
