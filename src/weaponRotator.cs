/*
 * Spins the rigidbody by rotace degrees per second; at 550 with a 0.02-second physics step, that
 * is 11 degrees per step.
 */
using UnityEngine;

public class weaponRotator : MonoBehaviour {
    Rigidbody2D rb;
    public float rotace = 550f;
    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody2D>();

    }
	
	void FixedUpdate () {
         
        rb.MoveRotation(rb.rotation + rotace * Time.fixedDeltaTime);

    }
}
