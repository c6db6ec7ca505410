/*
 * Each physics step turns this object so that its local x axis points opposite its rigidbody
 * velocity, using the Atan2 angle of the negated vector.
 */
using UnityEngine;

public class rotateSip : MonoBehaviour
{
    Rigidbody2D rb;
    Vector2 scale;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        var v3 = rb.velocity;
        float angle = Mathf.Atan2(-v3.y, -v3.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }
}
