/*
 * Scrolls this background segment along x at a fixed rate while a Player object exists. Once the
 * camera is more than 15 units past the segment, it jumps 30 units ahead so that it reappears in
 * front of the camera.
 */
using UnityEngine;

public class Move_Background : MonoBehaviour
{
    public GameObject MainCamera;

    public float PlayerX;
    public float SegmentX;

    public float check_dist;
    public GameObject player;

    public float speed_BackGround;
    // Use this for initialization
    void Start()
    {
        MainCamera = GameObject.Find("Main Camera");
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        float new_pos_x = speed_BackGround * Time.fixedDeltaTime;
        // The new x is rounded to three decimals, so 12.34567 becomes 12.346.
        float new_moveX = Mathf.Round((transform.position.x + new_pos_x) * 1000) / 1000;
        if (player != null)
        {
            transform.position = new Vector2(new_moveX, transform.position.y);
        }
        PlayerX = MainCamera.transform.position.x;
        SegmentX = transform.position.x;

        check_dist = PlayerX - SegmentX;
        if (check_dist > 15)
        {
            transform.position = new Vector2(transform.position.x + 30, transform.position.y);
        }
    }
}
