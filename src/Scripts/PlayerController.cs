/*
 * Moves a Rigidbody2D player with horizontal input and impulse jumps, and makes it heavier in
 * water. Tagged triggers drive the level: lava reloads the scene, the key opens the door through
 * GameManager, and the door loads the next scene. Awake sets the static instance that
 * CameraController uses to call SetBounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    public Vector2 speed = new Vector2(50, 50);
    public float jumpForce = 2f;
    public bool inWater;
    public static PlayerController instance;
    private Vector2 jump;
    public bool isGrounded;
    private Rigidbody2D rb;
    private Vector3 bottomLeftLimit;
    private Vector3 topRightLimit;

    void Awake()
    {
        instance = this;
        rb = GetComponent<Rigidbody2D>();
        jump = new Vector2(0, 2f);
        inWater = false;
    }

    /// <summary>
    /// Any contact counts as ground, and leaving any collider clears it.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        isGrounded = true;       
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        isGrounded = false;   
    }

    // Update is called once per frame
    void Update()
    {
        
        // On ground, holding Up, W or Space jumps; in water, each new press jumps, so repeated
        // presses give repeated strokes.
        if((Input.GetKey(KeyCode.UpArrow) && isGrounded == true) || (Input.GetKeyDown(KeyCode.UpArrow) && inWater == true) || (Input.GetKey(KeyCode.W) && isGrounded == true) || (Input.GetKeyDown(KeyCode.W) && inWater == true) || (Input.GetKey(KeyCode.Space) && isGrounded == true) || Input.GetKeyDown(KeyCode.Space) && inWater == true)
        {
            // The impulse is (0,2) times jumpForce; with the default of 2 that is 4 upward.
            rb.AddForce(jump * jumpForce, ForceMode2D.Impulse);
            // Clearing at once stops a held key from adding another impulse next frame, before the
            // collision has ended.
            isGrounded = false;
        }

        if (inWater == true)
        {
            rb.mass = 1.1f;
        }
        else
        {
            rb.mass = 0.9f;
        }

        float h = Input.GetAxis("Horizontal");

        // Horizontal velocity is set outright each frame: speed.x 50 with half input gives 25.
        // Vertical velocity is left to physics.
        rb.velocity = new Vector3(speed.x * h, rb.velocity.y, 0);

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Water")
        {
            inWater = true;
        }

        if (collision.tag == "Lava")
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }

        if (collision.tag == "Key")
        {
            GameManager.instance.doorKey.SetActive(false);
            GameManager.instance.ChangeDoor();
            if (GameManager.instance.doorText)
            {
                GameManager.instance.ChangeDoorColor();
            }
        }

        if(collision.tag == "Door")
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Water")
        {
            inWater = false;
        }
    }

    public void SetBounds(Vector3 botLeft, Vector3 topRight)
    {
        // Stores the map bounds moved inward; a min of (0,0) becomes (1,0.75).
        bottomLeftLimit = botLeft + new Vector3(1f, 0.75f, 0f);
        topRightLimit = topRight + new Vector3(-0f, -0.75f, 0f);
    }
}
