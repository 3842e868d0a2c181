/*
 * Gives a destructible obstacle a hit count that drops when projectiles or the player touch its
 * collider edges, and removes it with an item drop once the count runs out. Each frame Update
 * probes the box edges with raycasts in CheckLife while sttdie is false, then Checkheath tests the
 * count. CheckLife only lowers heathenemy and Checkheath only reads it, so that field is what
 * links the two. On death, sttdie stops further probing, the collider is switched off and the
 * object is removed after a delay.
 */
using UnityEngine;

public class BarrierScript : MonoBehaviour
{
    public GameObject expbullet;
    /// <summary>
    /// Remaining hits: Fire and fire1 take 1, FireBom takes 2 and the player takes 5. With the
    /// default of 2, one FireBom or two Fire hits destroy the barrier, and player contact always
    /// does.
    /// </summary>
    public int heathenemy = 2;
    private Animator _animator;
    private GameObject targetPosition;
    /// <summary>
    /// Guard for the death block in Checkheath; it is 1 until that block runs, then 2.
    /// </summary>
    private int kt = 1;
    public int die;
    public bool sttdie;
    public GameObject boss;
    /// <summary>
    /// Drop prefabs chosen by item in Checkheath; the numbering is shifted by one there.
    /// </summary>
    public GameObject itemdiem1;
    public GameObject itemdiem2;
    public GameObject itemdiem3;
    public GameObject itemdiem4;
    public GameObject itemdiem5;
    public GameObject itemdiem6;
    public GameObject itemdiem7;
    public GameObject itemdiem8;
    public GameObject itemdiem9;
    public GameObject itemdiem10;
    public GameObject itemdiem11;
    public GameObject itemdiem12;
    /// <summary>
    /// Extra object spawned on death, but only when loaivc is 1.
    /// </summary>
    public GameObject bomno;
    public GameObject expbom;

    /// <summary>
    /// Only the value 1 is tested; it adds the bomno spawn on death.
    /// </summary>
    public int loaivc;

    /// <summary>
    /// Picked once in Start, so which item falls is fixed before any hit lands.
    /// </summary>
    private int item;
    // Use this for initialization
    void Start()
	{
	    _animator = GetComponent<Animator>();
        targetPosition = GameObject.Find("Player");
	    // Random.Range with int bounds excludes the upper bound, so item is 1 to 12.
	    item = Random.Range(1, 13);
	}
    /// <summary>
    /// The edge rays only see colliders on these layers.
    /// </summary>
    public LayerMask layerTrigger;
    RaycastHit2D rayCast;
    // Update is called once per frame
    void Update()
	{
	    
            // Probing stops once the barrier is dead, so it takes no hits during its death delay.
            if (!sttdie)
            {
                CheckLife();
            }
    
        Checkheath();
    }

    /// <summary>
    /// Casts three rays along the collider's left, top and right edges and applies the first
    /// matching tag it finds. Each branch returns, so at most one hit is counted per frame even
    /// when several objects overlap. A hit whose tag matches none of the four falls through to the
    /// next ray.
    /// </summary>
    void CheckLife()
    {
        var box = GetComponent<BoxCollider2D>();
        var bounds = box.bounds;
        Vector2 LeftDown = new Vector2(bounds.min.x, bounds.min.y);
        Vector2 RightDown = new Vector2(bounds.max.x, bounds.min.y);
        Vector2 LeftUp = new Vector2(bounds.min.x, bounds.max.y);
        Vector2 RightUp = new Vector2(bounds.max.x, bounds.max.y);

        // Each ray below uses the length of the edge it runs along.
        var width = Vector2.Distance(RightUp, LeftUp);
        var height = Vector2.Distance(RightUp, RightDown);

        // Left edge, cast upward from the bottom-left corner.
        rayCast = Physics2D.Raycast(LeftDown, Vector2.up, height, layerTrigger);
        if (rayCast)
        {


            // Fire shots are destroyed on contact, so each one counts only once.
            if (rayCast.collider.gameObject.tag == "Fire")
            {
                Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
                SoundEffectHelper.Instance.Makesoundattackgunwall();
                _animator.SetTrigger("Exp");
                Destroy(rayCast.collider.gameObject);
                heathenemy = heathenemy - 1;
                return;
            }

            else if (rayCast.collider.gameObject.tag == "fire1")
            {
                // fire1 objects are not destroyed here, so one that stays on the edge lowers the
                // count again on every frame.
                _animator.SetTrigger("Exp");
                heathenemy = heathenemy - 1;
                return;
            }
            else if (rayCast.collider.gameObject.tag == "FireBom")
            {
                Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
                SoundEffectHelper.Instance.Makesoundattackgunwall();
                _animator.SetTrigger("Exp");
                Destroy(rayCast.collider.gameObject);
                heathenemy = heathenemy - 2;
                return;
            }
            else if (rayCast.collider.gameObject.tag == "Player")
            {
                // Player contact blows up the barrier and removes the player object; its 5 damage
                // is more than the default health of 2.
                Instantiate(expbom, gameObject.transform.position, Quaternion.identity);
                SoundEffectHelper.Instance.Makesoundattackgunwall();
                _animator.SetTrigger("Exp");
               Destroy(rayCast.collider.gameObject);
                heathenemy = heathenemy - 5;
                return;
            }
        }
        // Top edge, cast leftward from the top-right corner.
        rayCast = Physics2D.Raycast(RightUp, Vector2.left, width, layerTrigger);
        if (rayCast)
        {
            if (rayCast.collider.gameObject.tag == "Fire")
            {
                Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
                SoundEffectHelper.Instance.Makesoundattackgunwall();
                _animator.SetTrigger("Exp");
                Destroy(rayCast.collider.gameObject);
                heathenemy = heathenemy - 1;
                return;
            }
            else if (rayCast.collider.gameObject.tag == "fire1")
            {
                _animator.SetTrigger("Exp");
                heathenemy = heathenemy - 1;
                return;
            }
            else if (rayCast.collider.gameObject.tag == "FireBom")
            {
                _animator.SetTrigger("Exp");
                SoundEffectHelper.Instance.Makesoundattackgunwall();
                Destroy(rayCast.collider.gameObject);
                heathenemy = heathenemy - 2;
                return;
            }
            else if (rayCast.collider.gameObject.tag == "Player")
            {
                Instantiate(expbom, gameObject.transform.position, Quaternion.identity);
                SoundEffectHelper.Instance.Makesoundattackgunwall();
                _animator.SetTrigger("Exp");
               Destroy(rayCast.collider.gameObject);
                heathenemy = heathenemy - 5;
                return;
            }
        }
        // Right edge, cast downward from the top-right corner.
        rayCast = Physics2D.Raycast(RightUp, Vector2.down, height, layerTrigger);
        if (rayCast)
        {
            if (rayCast.collider.gameObject.tag == "Fire")
            {
                Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
                SoundEffectHelper.Instance.Makesoundattackgunwall();
                _animator.SetTrigger("Exp");
                Destroy(rayCast.collider.gameObject);
                heathenemy = heathenemy - 1;
                return;
            }
            else if (rayCast.collider.gameObject.tag == "fire1")
            {
                _animator.SetTrigger("Exp");
                heathenemy = heathenemy - 1;
                return;
            }
            else if (rayCast.collider.gameObject.tag == "FireBom")
            {
                Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
                SoundEffectHelper.Instance.Makesoundattackgunwall();
                _animator.SetTrigger("Exp");
                Destroy(rayCast.collider.gameObject);
                heathenemy = heathenemy - 2;
                return;
            }
            else if (rayCast.collider.gameObject.tag == "Player")
            {
                Instantiate(expbom, gameObject.transform.position, Quaternion.identity);
                SoundEffectHelper.Instance.Makesoundattackgunwall();
                _animator.SetTrigger("Exp");
                Destroy(rayCast.collider.gameObject);
                heathenemy = heathenemy - 5;
                return;
            }
        }

    }
    /// <summary>
    /// Runs every frame and does nothing while heathenemy is above zero.
    /// </summary>
    void Checkheath()
    {
        if (heathenemy <=0)
        {

            // kt makes the drop, sound and collider changes happen once, because this method keeps
            // running on each later frame until the object is gone.
            if (kt == 1)

            {
                sttdie = true;
                _animator.SetTrigger("die");
                // For values 2 to 12, item n drops itemdiem(n-1), and item 1 drops itemdiem12. For
                // example, item 5 spawns itemdiem4.
                if (item == 1)
                {
                    Instantiate(itemdiem12, gameObject.transform.position, Quaternion.identity);

                }
                if (item == 2)
                {
                    Instantiate(itemdiem1, gameObject.transform.position, Quaternion.identity);
                }
                if (item == 3)
                {
                    Instantiate(itemdiem2, gameObject.transform.position, Quaternion.identity);
                }
                if (item == 4)
                {
                    Instantiate(itemdiem3, gameObject.transform.position, Quaternion.identity);
                }
                if (item == 5)
                {
                    Instantiate(itemdiem4, gameObject.transform.position, Quaternion.identity);
                }
                if (item == 6)
                {
                    Instantiate(itemdiem5, gameObject.transform.position, Quaternion.identity);
                }
                if (item == 7)
                {
                    Instantiate(itemdiem6, gameObject.transform.position, Quaternion.identity);
                }
                if (item == 8)
                {
                    Instantiate(itemdiem7, gameObject.transform.position, Quaternion.identity);
                }
                if (item == 9)
                {
                    Instantiate(itemdiem8, gameObject.transform.position, Quaternion.identity);
                }
                if (item == 10)
                {
                    Instantiate(itemdiem9, gameObject.transform.position, Quaternion.identity);
                }
                if (item == 11)
                {
                    Instantiate(itemdiem10, gameObject.transform.position, Quaternion.identity);
                }
                if (item == 12)
                {
                    Instantiate(itemdiem11, gameObject.transform.position, Quaternion.identity);
                }
                if (loaivc == 1)
                {
                    Instantiate(bomno, gameObject.transform.position, Quaternion.identity);
                }
                SoundEffectHelper.Instance.MakesoundExpbigbom();
                // With the collider disabled, the dying barrier no longer takes part in physics or
                // raycasts.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
            SoundEffectHelper.Instance.MakesoundExpbigbom();
                kt = 2;
            }

            // Requested again on each frame after death; the 1.5 second delay leaves time for the
            // die animation before removal.
            Destroy(gameObject, 1.5f);

        }
    }
    /// <summary>
    /// Removes the barrier at once, without Checkheath's delay or drop, and schedules bomno for
    /// removal after half a second.
    /// </summary>
    public void DesTroy()
    {
        Destroy(gameObject);
        Destroy(bomno, 0.5f);
    }
}
