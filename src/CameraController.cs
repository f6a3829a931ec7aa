/*
 * Loads the saved level into a static field that other scripts read, then eases the object toward
 * a target point each physics step. The target follows the player, with an offset, while one is
 * assigned; otherwise it keeps its last value.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static int CurLevel;

    public float speed;

    public GameObject player;

    public float X_Move;

    public Object[] moves;
    private Vector2 pos;

    private float yVelocity = 0.0f;

    private float xVelocity = 0.0f;

    private float sizeVelocity = 0.0f;
    public float x;
    public float y;

    void Awake()
    {
        if (PlayerPrefs.HasKey("CurLevel"))
        {
            CurLevel = PlayerPrefs.GetInt("CurLevel");
        }
        else
        {
            PlayerPrefs.SetInt("CurLevel", 1);
            PlayerPrefs.Save();
            CurLevel = 1;
        }
    }

    void Start()
    {
        x = transform.position.x;
        y = CurLevel + 1.7f;
    }

    void Update()
    {

    }
    void FixedUpdate()
    {
        if (player != null)
        {
            x = player.transform.position.x + X_Move;
            y = player.transform.position.y + 1.7f;
        }
        // Smoothing time is fixedDeltaTime times speed, so a larger speed gives slower, softer
        // following.
        pos = new Vector2(Mathf.SmoothDamp(transform.position.x, x, ref xVelocity, Time.fixedDeltaTime * speed), Mathf.SmoothDamp(transform.position.y, y, ref yVelocity, Time.fixedDeltaTime * speed));
        transform.position = pos;
    }
}
