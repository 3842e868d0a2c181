/*
 * Runs a boat that waits until the player is on board, then carries the player along while
 * spawning fish at a timed rate. Each frame SetStateEnm refreshes the fire timer, CheckPlayer
 * reads a ray just above the deck to start or stop the ride, and MoveBoat moves the boat and
 * parents the player to it. SpawFish runs only while the boat is moving. The static GameCt.boat1
 * and boat2 flags record which boat the player boarded and are cleared when that boat leaves the
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoatScript : MonoBehaviour
{

    public GameObject player;
    public GameObject olderman;
    public GameObject fish;
    public GameObject posBullet;
    /// <summary>
    /// Fish spawned so far; it is compared to numfish and never lowered, so the total per boat is
    /// capped.
    /// </summary>
    public int demFish;
    private float timeFire;
    /// <summary>
    /// Selects which GameCt flag this boat sets and clears; only 1 and 2 are handled.
    /// </summary>
    public int maboat;
    // Use this for initialization
    void Start()
    {
        // The olderman animator stays off until the boat moves.
        _anim = olderman.GetComponent<Animator>();
        _anim.enabled = false;

    }

    // Update is called once per frame
    void Update () {
        SetStateEnm();
        CheckPlayer();
        MoveBoat();
        if (stopmove == false)
        {
            SpawFish();
        }
    }

    public Vector2 speed = new Vector2(1, 1);
    public Vector2 direction = new Vector2(1, 0);
    /// <summary>
    /// True until the player is found on deck, so the boat starts still.
    /// </summary>
    private bool stopmove = true;
    public int numfish = 5;
    private Animator _anim;
    bool isFire = true;
    public float timeRate = 2.0f;

    private float valueCheck = 0.1f;

    public LayerMask layerTrigger;
    RaycastHit2D rayCast;
    void CheckPlayer()
    {
        var box = GetComponent<BoxCollider2D>();
        var bounds = box.bounds;
        Vector2 LeftDown = new Vector2(bounds.min.x, bounds.min.y);
        // The ray runs 0.2 units above the collider's top, so it crosses whatever rests on the
        // deck.
        Vector2 LeftUp = new Vector2(bounds.min.x, bounds.max.y + 0.2f);
        Vector2 RightUp = new Vector2(bounds.max.x, bounds.max.y + 0.2f);

        var width = Vector2.Distance(RightUp, LeftUp);
        Debug.DrawRay(RightUp, Vector2.left * width, Color.red);

        rayCast = Physics2D.Raycast(RightUp, Vector2.left, width, layerTrigger);
        if (rayCast)
        {
            if (rayCast.collider.gameObject.tag == "Player")
            {
                if (maboat == 1)
                {
                    GameCt.boat1 = true;
                }
                if (maboat == 2)
                {
                    GameCt.boat2 = true;
                }
                stopmove = false;
            }
            else if (rayCast.collider.gameObject.tag == "bg")
            {
                // Reaching an object tagged bg halts the boat, and with it fish spawning.
                stopmove = true;
            }
        }
    }
    void MoveBoat()
    {
        if (stopmove == false)
        {
            // Parenting makes the player move with the boat's Translate; it is redone on every
            // moving frame.
            player.transform.SetParent(transform);
            _anim.enabled = true;


            Vector3 movement = new Vector3(
            speed.x * direction.x,
            speed.y * direction.y,
            0);
            movement *= Time.deltaTime;
            transform.Translate(movement);
        }
        else
        {
            _anim.enabled = false;
        }
        
    }
    
    void SpawFish()
    {
        // With timeRate 2 and numfish 5, one fish can appear every 2 seconds, five in total.
        if (isFire == true && demFish < numfish)
        {
            SoundEffectHelper.Instance.Makesoundwater();
            isFire = false;
            // Rotated 180 degrees about Y, so the fish faces the opposite way from the prefab's
            // default.
            Instantiate(fish, posBullet.transform.position, Quaternion.Euler(new Vector3(0, 180, 0)));
            demFish = demFish + 1;
        }
    }
    void OnBecameVisible()
    {
    }
    void OnBecameInvisible()
    {
        if (maboat == 1)
        {
            print("ok chua");
            GameCt.boat1 = false;

        }
        if (maboat == 2)
        {
            print("SAO ma ko");
            GameCt.boat2 = false;

        }
    }
    void SetStateEnm()
    {
        // timeFire starts at 0, so the first frame already allows a spawn. After that, isFire is
        // set again once per timeRate seconds, even while the boat is stopped.
        if (Time.time > timeFire)
        {
            isFire = true;
            timeFire = Time.time + timeRate;
        }
    }
}
