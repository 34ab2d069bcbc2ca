/*
 * Moves a 2D character from on-screen button callbacks. The button methods set flags, and Update
 * turns them into a horizontal speed, a jump and an animator State. FixedUpdate then writes that
 * speed into the Rigidbody2D velocity. When no direction is held, the character keeps sliding at
 * slidespeed in the direction it faces. A short downward raycast against the ground or water
 * layers resets the jump counter, which caps jumps at jumpMaxTimes, and touching an object tagged
 * movingPlatform parents the character to it so it rides along.
 */
using UnityEngine;
using UnityEngine.UI; //使用这个命名空间

public class PlayerController : MonoBehaviour
{
	public float floatForce;
    public float speedvalue;
	public float slidespeed;
	public float jumpForce;
	public LayerMask groundLayer, WaterLayer;
    public int jumpMaxTimes;
    public AudioSource jumpAudio;

    private bool leftBtn, rightBtn, btnJump;
    private float playerSpeed;
	private bool isGrounded;
	private bool facingRight;
	private Animator anim;
    private Rigidbody2D rb;
    private int jumpTimes;

    // Use this for initialization
    void Start()
	{
		anim = GetComponent<Animator> ();
		rb = GetComponent<Rigidbody2D> ();
		facingRight = true;
        jumpTimes = 0;
        leftBtn = false;
        rightBtn = false;
        btnJump = false;
	}


	// Update is called once per frame
	void Update()
	{
		isOnGround ();
        animSet();
		Flip ();		//角色翻转
        if (leftBtn)
        {
            playerSpeed = -speedvalue;
        }
        if (rightBtn)
        {
            playerSpeed = speedvalue;
        }
        // With both buttons released, speed falls back to the slide speed, and its sign follows
        // the facing direction set by Flip in the previous step.
        if(!leftBtn && !rightBtn)
        {
            if (facingRight)
            {
                playerSpeed = slidespeed;
            }
            else
            {
                playerSpeed = -slidespeed;
            }
        }	//滑行
        // btnJump stays true until jumpBtnReleased, so each frame the button is held spends one
        // jump until jumpTimes reaches jumpMaxTimes.
        if (btnJump && (jumpTimes < jumpMaxTimes))
        {
            jumpTimes++;
            Jump();
            anim.SetInteger("State", 2);
        }   //跳跃
	}

    void FixedUpdate()
    {
        movePlayer(playerSpeed);
    }

    //动画状态配置
    void animSet()
    {
        // Slide speed counts as idle: with speedvalue 5 and slidespeed 1, a speed of 5 gives State
        // 1 and a speed of -1 gives State 0. While jumpTimes is above zero, the State 2 set by
        // Update is left in place.
        if (playerSpeed != 0 && Mathf.Abs(playerSpeed) != slidespeed && jumpTimes == 0)
            anim.SetInteger("State", 1);
        else if (jumpTimes == 0)
            anim.SetInteger("State", 0);
    }

    //根据输入速度移动
	void movePlayer(float speed)
	{
		// Only the horizontal part is replaced, so gravity and the jump's vertical velocity carry
		// on.
		rb.velocity = new Vector2 (speed,rb.velocity.y);
	}

    //用于跳跃
    void Jump()
    {
        rb.velocity = new Vector2(rb.velocity.x, jumpForce);
        jumpAudio.Play();
    }

    //判断当前是否处于地面上
    void isOnGround()
    {
        // The 0.55 ray length assumes the pivot sits about half a unit above the character's feet.
        // A rising character has just jumped, so the ray still near the ground resets nothing.
        if (rb.velocity.y <= 0 && Physics2D.Raycast(transform.position,
            Vector2.down, 0.55f, groundLayer).collider != null)
        {
            jumpTimes = 0;
        }

        // Water counts as ground for resetting jumps.
        if (rb.velocity.y <= 0 && Physics2D.Raycast(transform.position,
            Vector2.down, 0.55f, WaterLayer).collider != null)
        {
            jumpTimes = 0;
        }
    }

    //翻转角色
    void Flip()
	{
		if (playerSpeed > 0 && !facingRight || playerSpeed < 0 && facingRight)
		{
			facingRight = !facingRight;
			Vector3 Scaler = transform.localScale;
			Scaler.x *= -1;
			transform.localScale = Scaler;
		}
	}

    //测试碰撞是否在移动平台上，角色随平台走
	void OnCollisionEnter2D (Collision2D other)
	{
		if(other.transform.tag == "movingPlatform")
		{
			transform.parent = other.transform;
		}
	}

	void OnCollisionExit2D (Collision2D other)
	{
		if(other.transform.tag == "movingPlatform")
		{
			transform.parent = null;

		}
	}


    //BUTTONS
	public void Initialize()
	{
		// Called by RespawnController while the character is inactive. It clears the speed,
		// restores the gravity scale to 2 and detaches the character from any platform it was
		// riding.
		playerSpeed = 0;
		rb.gravityScale = 2f;
		transform.parent = null;
	}

	public void leftBtnPressed()
	{
		leftBtn = true;
    }

    public void leftBtnReleased()
    {
        leftBtn = false;
    }

    public void rightBtnPressed()
    {
        rightBtn = true;
    }

    public void rightBtnReleased()
    {
        rightBtn = false;
    }

    public void jumpBtnPressed()
    {
        btnJump = true;
    }

    public void jumpBtnReleased()
    {
        btnJump = false;
    }

    public void floatBtnPressed()
    {
        // Each call adds one force along the character's local up axis.
        rb.AddForce(transform.up * floatForce);
    }
}
