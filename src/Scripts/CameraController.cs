/*
 * Makes the main camera follow the player after each frame's movement and keeps the view inside
 * the tilemap. When a map is set, Start derives clamp limits by shrinking the map's bounds by half
 * the camera's view size. It also passes the raw map bounds to the player's static instance, which
 * PlayerController sets in Awake.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class CameraController : MonoBehaviour
{
    public GameObject player;
    public bool horizonalOn;
    public Tilemap theMap;
    private Vector3 bottomLeftLimit;
    private Vector3 topRightLimit;
    private float halfHeight;
    private float halfWidth;

    void Start()
    {
        if (theMap)
        {
            halfHeight = Camera.main.orthographicSize;
            halfWidth = halfHeight * Camera.main.aspect;
            // Shrinks the bounds to the painted tiles, so the limits follow the visible map rather
            // than empty tilemap space.
            theMap.CompressBounds();
            // With orthographicSize 5 and aspect 16/9, halfWidth is about 8.89, so a map min of
            // (0,0) gives a lowest camera centre of (8.89,5).
            bottomLeftLimit = theMap.localBounds.min + new Vector3(halfWidth, halfHeight, 0);
            topRightLimit = theMap.localBounds.max + new Vector3(-halfWidth, -halfHeight, 0);

            PlayerController.instance.SetBounds(theMap.localBounds.min, theMap.localBounds.max);
        }
        Debug.Log("");
    }

    void Update()
    {
    }

    /// <summary>
    /// Runs after every Update, so the camera reads the player's position for this frame.
    /// </summary>
    void LateUpdate()
    {
        if (player)
        {
            // When true, the camera follows both axes; otherwise it keeps its own height.
            if (horizonalOn)
            {
                transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(player.transform.position.x, transform.position.y, transform.position.z);
            }
        }
        if (theMap)
        {
            // Clamping comes after following, so the limits always win over the player's position.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, bottomLeftLimit.x, topRightLimit.x),
                Mathf.Clamp(transform.position.y, bottomLeftLimit.y, topRightLimit.y),
                transform.position.z);
        }
    }
}
