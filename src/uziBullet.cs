using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles the shooting functionality of the Uzi weapon.
/// </summary>
public class uziBullet : MonoBehaviour
{

    // The Rigidbody2D component of the bullet clone.
    private Rigidbody2D clone;

    // The AudioSource component for playing shoot sounds.
    private AudioSource source;

    // The muzzle flash SpriteRenderer.
    public SpriteRenderer uziMuzzle;

    // The speed at which the bullet travels.
    public float bulletSpeed;

    // The prefab of the bullet.
    public Rigidbody2D bullet;

    // The shoot sound clip.
    public AudioClip uziSound;

    // Reference to the slepice controller script.
    public slepiceController slepice;

    // The shells GameObject.
    public GameObject shells;

    // Timer for controlling the shooting behavior.
    private float timer;

    // Timer for controlling the burst cycle.
    private float timer2;

    // Indicates whether the shoot sound has been played.
    private bool played;

    /// <summary>
    /// Called when the script instance is being loaded.
    /// Initializes the audio source and disables the muzzle flash and shells.
    /// </summary>
    void Awake()
    {
        // Awake runs before any Start, so the muzzle flash and shells are hidden before the first
        // frame renders.
        source = GetComponent<AudioSource>();
        uziMuzzle.enabled = false;
        shells.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Updates the shooting behavior and handles the muzzle flash, the burst cycle, and disabling bullets when the slepice is dead.
    /// </summary>
    void Update()
    {
        // Both timers run on scaled time, so a timeScale of 0 while paused freezes the burst
        // cycle.
        timer += Time.deltaTime;
        timer2 += Time.deltaTime;

        // Shoot the bullet every 0.2 seconds during the first 2 seconds of the cycle.
        if (timer >= 0.2f && timer2 < 2f)
        {
            // Resetting to zero rather than subtracting 0.2 drops the frame overshoot, so real
            // spacing is slightly above 0.2 seconds.
            timer = 0f;
            shoot();
        }

        // Show the muzzle flash and activate the shells when shooting.
        if (timer >= 0f && !played && timer2 < 3f && slepice.slepiceAlive && !slepice.slepiceRB.isKinematic)
        {
            shells.SetActive(true);
            source.PlayOneShot(uziSound, 0.4f);
            played = true;
            StartCoroutine("muzzle");
        }

        // Restart the cycle after 3 seconds.
        if (timer2 > 3f)
        {
            // Clearing played here lets the next cycle replay the sound, flash and shells; shots
            // stop between 2 and 3 seconds, giving a 1 second gap.
            timer2 = 0f;
            played = false;
        }

        // Hide the shells after 2 seconds.
        if (timer2 > 2f)
        {
            // Runs every frame from 2 to 3 seconds, so shells stay hidden in the pause between
            // bursts.
            shells.SetActive(false);
        }

        // Disable the colliders of all bullets when the slepice is dead.
        if (!slepice.slepiceAlive && clone != null)
        {
            shells.SetActive(false);

            GameObject[] allBulletsToDisable = GameObject.FindGameObjectsWithTag("bullet");
            foreach (GameObject handle in allBulletsToDisable)
            {
                // Every object tagged "bullet" must carry a BoxCollider2D, or GetComponent returns
                // null and this throws.
                handle.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Coroutine to handle the muzzle flash duration.
    /// </summary>
    IEnumerator muzzle()
    {
        if (slepice.slepiceAlive)
        {
            uziMuzzle.enabled = true;
            // The flash lasts 2.2 seconds, outlasting the 2 second firing window; death in that
            // time does not hide it early.
            yield return new WaitForSeconds(2.2f);
            uziMuzzle.enabled = false;
        }
    }

    /// <summary>
    /// Handles the actual shooting of the bullet and the addition of forward force to it.
    /// </summary>
    void shoot()
    {
        if (slepice.slepiceAlive && !slepice.slepiceRB.isKinematic)
        {
            // Clone the bullet prefab and set its position and rotation based on the gun's transform.
            clone = Instantiate(bullet, transform.position, transform.rotation);
            clone.AddForce(Vector2.right * bulletSpeed); // Add forward force to the bullet.
            clone.tag = "bullet";
            // Each bullet is removed after 1.2 seconds whether or not it hit anything.
            Destroy(clone.gameObject, 1.2f);
        }
    }
}
