/*
 * Holds the level's door, key and tutorial text behind a static instance, and handles global keys:
 * Escape quits, R reloads the scene, and Keypad 7, 8 and 9 load the next scene by build index.
 * PlayerController calls the door methods when the key is picked up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    public static GameManager instance;
    public GameObject doorKey;
    public GameObject door;
    public BoxCollider2D doorCollider;
    public SpriteRenderer doorSprite;
    public Sprite openDoor;
    [Header("Tutorial")]
    public Text doorText;

    // Start is called before the first frame update
    void Start()
    {
        // The instance is assigned in Start, so a call through it before this Start runs finds
        // null.
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
            Debug.Log("Application has quit");
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }

        // GetKeyDown is true only in the frame a key goes down, so all three keys must go down in
        // the same frame.
        if (Input.GetKeyDown(KeyCode.Keypad7) && Input.GetKeyDown(KeyCode.Keypad8) && Input.GetKeyDown(KeyCode.Keypad9))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }

    }

    public void ChangeDoor()
    {
        doorSprite.sprite = openDoor;
        // This toggles rather than disables, so a second call turns the collider back on.
        doorCollider.enabled = !doorCollider.enabled;



    }

    public void ChangeDoorColor()
    {
        doorText.color = new Color(253, 233, 0);
    }
}
