// The host: does the Unity engine's part for src/Scripts. It builds each scene in code, runs 0.1 s frames
// with plain physics, reads the keys held from standard input and prints the state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public class Program
{
    /// <summary>
    /// Every object of the current scene, in creation order, which is the order Send delivers
    /// messages in.
    /// </summary>
    static List<GameObject> objects;
    // The tagged objects that the player is inside, and the player itself while on the ground.
    static HashSet<GameObject> touching;
    static GameObject player, camera, panel;
    static GameManager manager;

    /// <summary>
    /// A tag adds a BoxCollider2D, which Frame passes along with trigger messages; untagged objects
    /// are never trigger-checked.
    /// </summary>
    static GameObject Make(string tag = null, float x = 0)
    {
        var made = new GameObject { tag = tag };
        made.transform.position = new Vector3(x, 0, 0);
        objects.Add(made);
        if (tag != null)
        {
            made.AddComponent<BoxCollider2D>();
        }
        return made;
    }

    /// <summary>
    /// Active objects are picked before any message goes out, so one switched off during the pass
    /// still gets it.
    /// </summary>
    static void Send(string methodName) => objects.Where(o => o.activeSelf).ToList().ForEach(o => o.SendMessage(methodName));

    /// <summary>
    /// Only build index 1 gets the player level; any other index holds just a GameScreens object.
    /// All fields are wired before Awake, and every Awake runs before any Start.
    /// </summary>
    static void Load(int buildIndex)
    {
        SceneManager.active = new Scene { buildIndex = buildIndex };
        objects = new();
        touching = new();
        player = buildIndex == 1 ? Make() : null;
        if (!player)
        {
            Make().AddComponent<GameScreens>();
        }
        else
        {
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<PlayerController>();
            manager = Make().AddComponent<GameManager>();
            manager.doorKey = Make("Key", -10);
            manager.door = Make("Door", 50);
            manager.doorCollider = manager.door.GetComponent<BoxCollider2D>();
            manager.doorSprite = manager.door.AddComponent<SpriteRenderer>();
            manager.openDoor = new Sprite();
            manager.doorText = Make().AddComponent<Text>();
            Make("Water", 20);
            Make("Lava", -20);
            var map = Make().AddComponent<Tilemap>();
            map.localBounds = new Bounds { min = new Vector3(-25, -5, 0), max = new Vector3(55, 15, 0) };
            camera = Make();
            var follow = camera.AddComponent<CameraController>();
            follow.player = player;
            follow.horizonalOn = true;
            follow.theMap = map;
            var button = Make();
            button.AddComponent<Animator>();
            panel = Make();
            panel.AddComponent<Animator>();
            // Starts inactive, so Send skips it until something activates it.
            panel.SetActive(false);
            button.AddComponent<PanelButton>().textPanel = panel;
        }
        Send("Awake");
        Send("Start");
    }

    static void Frame(List<KeyCode> keys)
    {
        Time.time += 0.1f;
        // Last frame's keys become the earlier set, so GetKeyDown fires only on the first frame a
        // key is held, even when it stays held across lines.
        Input.SetKeys(keys);
        if (player)
        {
            var body = player.GetComponent<Rigidbody2D>();
            var p = player.transform.position;
            // A velocity of (50, 3) from (0, 0) moves the player to (5, 0.3); a y below 0 is
            // lifted to 0, which is the ground.
            float x = p.x + body.velocity.x * 0.1f, y = Math.Max(0, p.y + body.velocity.y * 0.1f);
            // With the door closed, x stops at 49, short of the door's trigger span from 50 to 55.
            x = manager.doorCollider.enabled ? Math.Min(x, 49) : x;
            player.transform.position = new Vector3(x, y, 0);
            // Gravity takes 1 from the vertical velocity each airborne frame; landing zeroes it.
            body.velocity = new Vector2(body.velocity.x, y > 0 ? body.velocity.y - 1 : 0);
            // Add and Remove return true only on a change, so each enter or exit message goes out
            // once, with a null argument.
            if (y == 0 ? touching.Add(player) : touching.Remove(player))
            {
                player.SendMessage(y == 0 ? "OnCollisionEnter2D" : "OnCollisionExit2D");
            }
            foreach (var tagged in objects.Where(o => o.tag != null && o.activeSelf))
            {
                // For the key at -10, the player is inside from -10 up to just under -5.
                bool inside = x - tagged.transform.position.x is >= 0 and < 5;
                if (inside ? touching.Add(tagged) : touching.Remove(tagged))
                {
                    player.SendMessage(inside ? "OnTriggerEnter2D" : "OnTriggerExit2D", tagged.GetComponent<BoxCollider2D>());
                }
            }
        }
        Send("Update");
        MonoBehaviour.RunInvokes();
        Send("LateUpdate");
        // The request is cleared before Load, so one made during the new scene's Awake or Start
        // waits for the next frame.
        if (SceneManager.requested is int next)
        {
            SceneManager.requested = null;
            Load(next);
        }
    }

    static string State()
    {
        var state = "scene " + SceneManager.GetActiveScene().buildIndex;
        if (!player)
        {
            return state;
        }
        var p = player.transform.position;
        var c = camera.transform.position;
        return state + $" player ({p.x:0.0}, {p.y:0.0}) grounded {PlayerController.instance.isGrounded} inWater {PlayerController.instance.inWater}"
            + $" camera ({c.x:0.0}, {c.y:0.0}) key {manager.doorKey.activeSelf} door {(manager.doorCollider.enabled ? "closed" : "open")}"
            + $" text {manager.doorText.color.r} panel {panel.activeSelf}";
    }

    public static void Main()
    {
        Load(0);
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var keys = words.Where(w => Enum.IsDefined(typeof(KeyCode), w)).Select(Enum.Parse<KeyCode>).ToList();
            // Message words go out before the line's frames run. A word starting with a digit
            // counts only as the first word, so in "RightArrow 3" the 3 is dropped and one frame
            // runs.
            foreach (var word in words.Where(w => !char.IsDigit(w[0]) && !Enum.IsDefined(typeof(KeyCode), w)))
            {
                Send(word);
            }
            // An empty line runs one frame with no keys; a first word like "3a" makes int.Parse
            // throw.
            int frames = words.Length > 0 && char.IsDigit(words[0][0]) ? int.Parse(words[0]) : 1;
            for (int i = 0; i < frames && !Application.quit; i++)
            {
                Frame(keys);
            }
            Console.WriteLine(Application.quit ? "quit" : State());
        }
    }
}
