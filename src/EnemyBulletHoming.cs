/*
 * Enemy bullet that moves at a set angle and speed and is removed outside x ±3 or y ±5.5. While
 * inside the vertical band NowBulletPos checks, it re-aims at the object named Player on every
 * physics step. Outside that band it keeps its last angle and flies straight.
 */
using UnityEngine;

public class EnemyBulletHoming : MonoBehaviour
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

        if(NowBulletPos())
        {
            ChageAngle();
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Any collider with IEnemyWeponDamage takes power and consumes the bullet; other colliders
        // let it pass.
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

    private void ChageAngle()
    {
        // The player is looked up by name on each call, so it must be named Player.
        var player = GameObject.Find("Player");
        angle = GeneralTool.GetAim(transform.position, player.transform.position);
    }

    private bool NowBulletPos()
    {
        if(Gd.gd_select_difficulty < 3 && transform.position.y > -1.5 && transform.position.y < 1.5)
        {
            return true;
        }
        else if(transform.position.y > -2.5 && transform.position.y < 2.5)
        {
            return true;
        }
        return false;
    }
}
