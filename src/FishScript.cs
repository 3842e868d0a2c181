/*
 * Each unpaused frame, a fish object probes the four edges of its own BoxCollider2D with 2D
 * raycasts filtered by layerTrigger, and reacts to the tag of the first collider hit. One tag
 * replaces the fish at once with a copy of the water prefab. Another tag lowers the shared
 * GameCt.heathplayer. That tag and the remaining tags fire the same animator trigger and schedule
 * a delayed Destroy. The die flag is the only state this component keeps between frames, and
 * GameCt.pause decides whether the probe runs at all.
 */
using UnityEngine;

public class FishScript : MonoBehaviour {
	/// <summary>
	/// Cached in Start and used by every death branch to set a trigger, so the fish needs an
	/// Animator component.
	/// </summary>
	private Animator _anim;
	/// <summary>
	/// Prefab spawned at the fish's position when the first-checked tag is hit.
	/// </summary>
	public GameObject water;
	/// <summary>
	/// Set when a death outcome begins. It gates only the water and health branches, so those two
	/// cannot fire again while the delayed Destroy is pending.
	/// </summary>
	bool die;
	public LayerMask layerTrigger;
	RaycastHit2D rayCast;
	void Start () {
		_anim = this.gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// While GameCt.pause is true no probe runs, so no tag reaction can happen during a pause.
		if (GameCt.pause == false) {
			CheckWater ();
		}
	}
	/// <summary>
	/// Casts along the edges in a fixed order: bottom edge rightward, left edge upward, top edge
	/// leftward, then right edge downward. For bounds min (0,0) and max (2,1), width is 2 and
	/// height is 1, so the rays run from (0,0) right 2, from (0,0) up 1, from (2,1) left 2 and from
	/// (2,1) down 1. The first edge that reaches a listed tag decides the outcome and returns, so
	/// later edges are skipped that frame.
	/// </summary>
	void CheckWater(){
		// The four corners are built from the collider bounds.
		Bounds bounds = this.gameObject.GetComponent<BoxCollider2D>().bounds;
		Vector2 vtBottomLeft = new Vector2 (bounds.min.x, bounds.min.y);
		Vector2 vtBottomRight = new Vector2 (bounds.max.x, bounds.min.y);
		Vector2 vtTopLeft = new Vector2(bounds.min.x, bounds.max.y);
		Vector2 vtTopRight = new Vector2(bounds.max.x, bounds.max.y);
		// Width and height equal max minus min on each axis, so each ray is exactly as long as the
		// edge it follows.
		float width = Vector2.Distance (vtTopRight, vtTopLeft);
		float height = Vector2.Distance (vtTopRight, vtBottomRight);
		// Only colliders on layerTrigger layers can be returned. A hit whose tag matches no branch
		// falls through to the next edge.
		rayCast = Physics2D.Raycast (vtBottomLeft, Vector2.right, width ,layerTrigger);
		if (rayCast) {
			// The water branch replaces the fish immediately, with no animation or delay.
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("BQAZBx0=") && die == false) {
				Instantiate(water,this.gameObject.transform.position,Quaternion.identity);
				Destroy(this.gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE") && die == false) {
				// On this edge the cost is 2 health and destruction waits 1 second. The same tag
				// on the other three edges costs 3 and waits 0.1 second. No health branch disables
				// the collider.
				GameCt.heathplayer-=2;
				print(EncryptManager.getInstance().decode ("TV5S"));
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				// The delay gives the triggered animation time to play, and Update keeps probing
				// until the object is gone.
				Destroy(this.gameObject,1);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("BhQCDAg=")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				// Physics queries ignore a disabled collider, so other objects no longer hit the
				// dying fish during the delay.
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,1);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD") || rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,1);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,1);
				return;
			}
		}
		// Reached only when the bottom edge found no listed tag. The tag table repeats for this
		// edge.
		rayCast = Physics2D.Raycast (vtBottomLeft, Vector2.up, height,layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("BQAZBx0=") && die == false) {
				Instantiate(water,this.gameObject.transform.position,Quaternion.identity);
				Destroy(this.gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE") && die == false) {
				GameCt.heathplayer-=3;
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				Destroy(this.gameObject,0.1f);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("BhQCDAg=")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,1);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD") || rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,0.1f);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,1);
				return;
			}
		}
		rayCast = Physics2D.Raycast (vtTopRight, Vector2.left, width ,layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("BQAZBx0=") && die == false) {
				Instantiate(water,this.gameObject.transform.position,Quaternion.identity);
				Destroy(this.gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE") && die == false) {
				GameCt.heathplayer-=3;
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				Destroy(this.gameObject,0.1f);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("BhQCDAg=")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,0.1f);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD") || rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,0.1f);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,1);
				return;
			}
		}
		// This is the last probe. If it also finds no listed tag, the fish is left untouched and
		// is checked again next frame.
		rayCast = Physics2D.Raycast (vtTopRight, Vector2.down, height,layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("BQAZBx0=") && die == false) {
				Instantiate(water,this.gameObject.transform.position,Quaternion.identity);
				Destroy(this.gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE") && die == false) {
				GameCt.heathplayer-=3;
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				Destroy(this.gameObject,0.1f);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("BhQCDAg=")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,0.1f);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD") || rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,0.1f);
				return;
			}
			else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A")){
				die=true;
				_anim.SetTrigger(EncryptManager.getInstance().decode("FggI"));
				this.gameObject.GetComponent<BoxCollider2D>().enabled= false;
				Destroy(this.gameObject,1);
				return;
			}
		}
	}
}
