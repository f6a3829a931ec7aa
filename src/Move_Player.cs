/*
 * Drives the player at a constant horizontal speed and jumps when Tap_Controller.Tap is set while
 * grounded. Touching Land refreshes a grace timer, so the static status_jump stays true for
 * Col_time seconds after contact, and Player_Animation reads that flag. Setting player_stop from
 * elsewhere freezes the body.
 */
using UnityEngine;

public class Move_Player : MonoBehaviour
{
    public float speed;

    public Vector2 jumpForce;
    public float Col_time;
    public float check_Col_time;

    private Rigidbody2D rigidbody;
    private Vector2 movement;


    public static bool player_stop = false;

    public static bool status_jump = false;

    public GameObject jump;

    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();
        status_jump = false;
        player_stop = false;
    }

    void OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.tag == "Land")
        {
            check_Col_time = Col_time;
            status_jump = true;
        }
    }

    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "Land")
        {
            status_jump = false;
        }
    }
    void Update()
    {
        if (Tap_Controller.Tap == true && status_jump == true)
        {

            rigidbody.AddForce(jumpForce);
            Tap_Controller.Tap = false;
            status_jump = false;
            // A negative timer makes the check below clear status_jump in the same frame, which
            // blocks a second jump until Land contact refreshes it.
            check_Col_time = -1;
        }
        check_Col_time -= Time.deltaTime;
        if (check_Col_time > 0)
        {
            status_jump = true;
        }
        else
        {
            status_jump = false;
        }
    }
    void FixedUpdate()
    {
        if (player_stop == false)
        {

            rigidbody.velocity = new Vector2(speed, rigidbody.velocity.y);
        }
        else
        {
            // Making the body kinematic stops gravity and forces from moving it once it is
            // stopped.
            rigidbody.isKinematic = true;
            rigidbody.velocity = new Vector2(0, 0);
        }

    }

    public void Jumping()
    {

        if (Tap_Controller.Tap == true)
        {
        }
    }
}
