/*
 * Moves a hazard leftward once it first appears on screen and resolves contact along its left edge
 * each frame. Update translates it, then CheckBomEnemy applies damage from shots or player
 * contact, then CheckHeathEnemy destroys it with an explosion when heath reaches zero. Player
 * damage is applied to the shared static GameCt.heathplayer.
 */
using UnityEngine;

public class BikeScript : MonoBehaviour {

    /// <summary>
    /// A Fire shot takes 1 and a FireBom or bom contact takes 5, so with the default of 5 one bomb
    /// or five shots destroy the bike.
    /// </summary>
    public int heath = 5;
    public Vector2 speed = new Vector2(1, 1);
    /// <summary>
    /// Overwritten to (-1, 0) on every moving frame, so a value set in the inspector has no effect
    /// once movement begins.
    /// </summary>
    public Vector2 direction = new Vector2(1, 0);
    private GameObject rambo;
    public GameObject bomexp;
    public GameObject expbom;
    public GameObject expbullet;
    private bool right;
    /// <summary>
    /// Amount taken from the player's health on the single contact.
    /// </summary>
    public int heathminus;
    /// <summary>
    /// Stays true after the first player contact; nothing resets it.
    /// </summary>
    private bool vacham;
    private bool start;
    /// <summary>
    /// Movement starts the first time any camera renders the bike, and start is never reset.
    /// </summary>
    void OnBecameVisible()
    {
        start = true;
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (start==true)
        {
            direction = new Vector2(-1, 0);

           

            Vector3 movement = new Vector3(
                speed.x * direction.x,
                speed.y * direction.y,
                0);

            // Scaling by deltaTime makes speed.x units per second, so with speed (1, 1) the bike
            // moves 1 unit left each second.
            movement *= Time.deltaTime;
            transform.Translate(movement);
            CheckBomEnemy();
            CheckHeathEnemy();
        }
        
    }
    public LayerMask layerTrigger;
    RaycastHit2D rayCast;
    void CheckBomEnemy()
    {
        var box = GetComponent<BoxCollider2D>();
        var bounds = box.bounds;
        Vector2 LeftDown = new Vector2(bounds.min.x, bounds.min.y);
        Vector2 RightDown = new Vector2(bounds.max.x, bounds.min.y);
        Vector2 RightUp = new Vector2(bounds.max.x, bounds.max.y);

        var height = Vector2.Distance(RightUp, RightDown);
        
        // Only the left edge is probed, which is the leading side when moving left.
        rayCast = Physics2D.Raycast(LeftDown, Vector2.up, height, layerTrigger);
        if (rayCast)
        {
            // vacham makes player damage apply once; shots leave it alone, so a shot bike still
            // hurts the player.
            if (rayCast.collider.gameObject.tag == "Player" && vacham == false)
            {
                vacham = true;
                GameCt.heathplayer = GameCt.heathplayer - heathminus;
                if (gameObject.tag=="bom")
                {
                    Instantiate(bomexp, gameObject.transform.position, Quaternion.identity);
                    SoundEffectHelper.Instance.MakesoundExpbigbom();
                    Destroy(gameObject);
                }
                return;
            }
            else if (rayCast.collider.gameObject.tag == "Fire")
            {
                heath = heath - 1;
                Instantiate(expbullet, gameObject.transform.position, Quaternion.identity);
                SoundEffectHelper.Instance.Makesoundattackgunwall();
                Destroy(rayCast.collider.gameObject);
                return;
            }
            else if (rayCast.collider.gameObject.tag == "FireBom" || rayCast.collider.gameObject.tag == "bom")
            {
                // A bom-tagged object is left in place, so an overlapping one takes 5 from this
                // bike on every frame.
                heath = heath - 5;
                Instantiate(expbom, gameObject.transform.position, Quaternion.identity);
                SoundEffectHelper.Instance.MakesoundExpbom();
                if (rayCast.collider.gameObject.tag == "FireBom")
                {
                    Destroy(rayCast.collider.gameObject);
                }
                return;

            }
        }
        Debug.DrawRay(LeftDown, Vector2.up * height, Color.red);
    }
    void CheckHeathEnemy()
    {
        if(heath<=0)
        {
            Instantiate(bomexp, gameObject.transform.position, Quaternion.identity);
            SoundEffectHelper.Instance.MakesoundExpbom();
            Destroy(gameObject);
        }
    }
}
