/*
 * Makes the camera follow the player with SmoothDamp on each physics step, then clamps it to
 * bounds worked out in Start. In fly mode the bounds come from the "Limit Map" colliders;
 * otherwise they come from the sky sprite's width and endmap. Setting MoveCamera replaces
 * following with the fixed MovePos. ShakeCamera adds a random offset each step until an Invoke of
 * StopShake ends it.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    private Transform player;
    public Vector2 MovePos = Vector2.zero;
    private SpriteRenderer spriteBounds;
    private float leftBound;


    public float SmoothTimeX;
    public float SmoothTimeY;
    Vector2 velocity;
    public Transform endmap;
    public float horzExtent;

    public bool LeftCamera;

    public int currentCoins;

    public bool MoveCamera;

    float Right, Left, Top, Bottom;

    public bool IsFly;
    float FixPositionY;

    Vector3 CameraPosition;
    public bool IsShake;
    float TimeDestroy = 0.3f, Shake = 0.05f;
    bool ShakeRunning;

    void Start()
    {
        player = GameObject.Find("Player").transform;

        float vertExtent = Camera.main.orthographicSize;
        // Half the view width in world units, the orthographic size times the aspect ratio; size 5
        // at 1920×1080 gives about 8.89.
        horzExtent = vertExtent * Screen.width / Screen.height;

        if (IsFly)
        {
            GameObject LimitMap = GameObject.Find("Limit Map");

            Transform LimitRight = LimitMap.transform.FindChild("Limit Right");
            Transform LimitLeft = LimitMap.transform.FindChild("Limit Left");
            Transform LimitTop = LimitMap.transform.FindChild("Limit Top");
            Transform LimitBottom = LimitMap.transform.FindChild("Limit Bottom");

            // Each limit is shifted by the half view extent and half its collider's size on that
            // axis. In the Clamp below, Right serves as the lower x limit and Left as the upper
            // one.
            Right = LimitRight.position.x + horzExtent + LimitRight.GetComponent<BoxCollider2D>().size.x / 2;
            Left = LimitLeft.position.x - horzExtent - LimitLeft.GetComponent<BoxCollider2D>().size.x / 2;
            Top = LimitTop.position.y - vertExtent - LimitTop.GetComponent<BoxCollider2D>().size.y / 2;
            Bottom = LimitBottom.position.y + vertExtent + LimitBottom.GetComponent<BoxCollider2D>().size.y / 2;

            // Keeps the camera 2 units above the player in fly mode; otherwise the offset stays 0.
            FixPositionY = 2f;
        }
        else
        {
            spriteBounds = GameObject.Find("sky").GetComponentInChildren<SpriteRenderer>();
            // The lower x limit is half the view width minus half the sky sprite width, less 7
            // more units. The upper limit stops the view's right edge at endmap.
            leftBound = horzExtent - spriteBounds.sprite.bounds.size.x / 2;

            Right = leftBound - 7f;

            Left = endmap.position.x - horzExtent;
            Bottom = 0f;
            Top = 1.9f;
        }

        currentCoins = Library.GetCoins();
    }

    void FixedUpdate()
    {
        if (!MoveCamera)
        {
            if (player != null)
            {
                float x_pos = 0;

                if (LeftCamera)
                {
                    // Moves the target right by the half view width less the player's width, which
                    // puts the player near the left edge of the view.
                    x_pos = horzExtent - player.GetComponent<SpriteRenderer>().bounds.size.x;
                }

                float posX = Mathf.SmoothDamp(transform.position.x, player.position.x + x_pos, ref velocity.x, SmoothTimeX);
                float posY = Mathf.SmoothDamp(transform.position.y, player.position.y + FixPositionY, ref velocity.y, SmoothTimeY);

                transform.position = new Vector3(posX, posY, -10f);
            }
            // Keeps the followed position so the random offset is applied to this step's position.
            CameraPosition = transform.localPosition;

            if (IsShake)
            {
                // Schedules StopShake once per shake; calling ShakeCamera again mid-shake changes
                // strength and duration but does not reschedule.
                if (!ShakeRunning)
                {
                    ShakeRunning = true;
                    Invoke("StopShake", TimeDestroy);
                }
                Vector3 RandomShake = Random.insideUnitSphere * Shake;
                transform.localPosition = CameraPosition + RandomShake;
            }

            // The clamp runs after the shake, so the offset cannot carry the camera past the
            // bounds, and z is pinned at -10.
            Vector3 pos = transform.position;
            transform.position = new Vector3(
                Mathf.Clamp(pos.x, Right, Left),
                Mathf.Clamp(pos.y, Bottom, Top),
                Mathf.Clamp(pos.z, -10, -10)
            );
        }
        else
        {
            // Placed straight at MovePos, without smoothing or clamping.
            transform.position = new Vector3(MovePos.x, MovePos.y, -10f);
        }
    }
    void StopShake()
    {
        ShakeRunning = IsShake = false;
    }
    public void ShakeCamera(float Shake, float timeDestroy)
    {
        TimeDestroy = timeDestroy;
        this.Shake = Shake;
        IsShake = true;
    }
}
