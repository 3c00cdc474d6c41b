/*
 * Moves the laser at a fixed angle of 270 and speed 2 each physics step, removing it only past y
 * ±5.5.
 */
using UnityEngine;

public class EnemyLaserMove : MonoBehaviour
{
    private float angle = 270;
    private float speed = 2.0f;

    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

    }

    void FixedUpdate()
    {
        GeneralTool.SetMove(rb, angle, speed);

        if (transform.position.y < -5.5 || transform.position.y > 5.5)
        {
            Destroy(gameObject);
        }
    }
}
