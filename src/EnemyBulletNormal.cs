/*
 * Straight-flying enemy bullet. The spawner sets its angle, speed and power; it moves each physics
 * step and is removed when it leaves x ±3 or y ±5.5.
 */
using UnityEngine;

public class EnemyBulletNormal : MonoBehaviour
{
    public GeneralData Gd;

    private float angle;
    private float speed = 2.0f;
    private int power;

    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

   void FixedUpdate()
    {
        GeneralTool.SetMove(rb, angle, speed);
        if (transform.position.x < -3.0f || transform.position.x > 3.0f || transform.position.y < -5.5 || transform.position.y > 5.5)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Only colliders carrying IEnemyWeponDamage take the stored power, and the bullet
        // disappears on that hit; other colliders are passed through.
        var effect = coll.gameObject.GetComponent<IEnemyWeponDamage>();
        if (effect != null)
        {
            effect.EnemyWeponDamage(power);
            Destroy(gameObject);
        }
    }

    public void SetPower(int new_power)
    {
        power = new_power;
    }

    public void SetSpeed(float new_speed)
    {
        speed = new_speed;
    }

    public void SetAngle(float new_angle)
    {
        angle = new_angle;
    }
}
