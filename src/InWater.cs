/*
 * Switches the player between land and water modes. FixedUpdate probes for water at InWaterCheck,
 * stores the result on the shared TimeCounter and clamps vertical speed while submerged. Update
 * uses that flag to set gravity, the sprite colour and whether the jump or the float button is
 * shown.
 */
using UnityEngine;

public class InWater : MonoBehaviour
{
    public GameObject floatBtn;
    public GameObject JumpBtn;
    public LayerMask WaterLayer;
    public Transform InWaterCheck;
    public float maxFloatSpeed;
    public float maxDropSpeed;
    public float checkRadius;
    private Rigidbody2D player;
    private TimeCounter tc;
    private float gravityScaleStore;
    private Color playerColor;
    // Start is called before the first frame update
    void Start()
    {
        tc = FindObjectOfType<TimeCounter>();
        player = GetComponent<Rigidbody2D>();
        // Water gravity is fixed here at 0.5, while land gravity is set to 2 in Update.
        gravityScaleStore = 0.5f;
        playerColor = GetComponent<SpriteRenderer>().color;
    }

    private void Update()
    {
        if(tc.InWater == false)
        {
            player.gravityScale = 2f;
            transform.GetComponent<SpriteRenderer>().color = new Color(playerColor.r, playerColor.g, playerColor.b, 255);
            floatBtn.SetActive(false);
            if (JumpBtn.activeInHierarchy == false)
            {
                JumpBtn.SetActive(true);
            }
        }
        else
        {
            JumpBtn.SetActive(false);
            if (floatBtn.activeInHierarchy == false)
            {
                floatBtn.SetActive(true);
            }
            player.gravityScale = gravityScaleStore;
            transform.GetComponent<SpriteRenderer>().color = playerColor;
        }
    }

    private void FixedUpdate()
    {
        tc.InWater = Physics2D.OverlapCircle(InWaterCheck.position, checkRadius, WaterLayer);
        if(tc.InWater == true)
        {
            if (player.velocity.y > 0)
            {
                if (player.velocity.y >= maxFloatSpeed)
                {
                    player.velocity = new Vector2(player.velocity.x, maxFloatSpeed);
                }
            }

            if (player.velocity.y < 0)
            {
                // Example: with maxDropSpeed 3 a fall at -5 is clamped to -3, while rising at 2
                // with maxFloatSpeed 4 is left alone.
                if (Mathf.Abs(player.velocity.y) >= maxDropSpeed)
                {
                    player.velocity = new Vector2(player.velocity.x, -maxDropSpeed);
                }
            }
        }
    }
}
