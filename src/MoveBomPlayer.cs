/*
 * Each physics step casts up to six rays from this object's BoxCollider2D against colliders on
 * layerTrigger. On the first hit whose tag is handled, it spawns exp_bom with a sound, spawns
 * water, or spawns nothing, and then destroys itself. The rays run in a fixed order: first a
 * vertical and a horizontal ray through the centre, then one ray along each edge of the box. A
 * handled hit returns at once, so later rays are not cast, while an unhandled tag falls through to
 * the next ray. Only the two centre rays react to the tag decoded from "EAY=", and they do so
 * through vacham.
 */
using UnityEngine;


public class MoveBomPlayer : MonoBehaviour {
	public GameObject core;
	/// <summary>
	/// Contact counter changed only by the two centre rays: 0 before any contact with the "EAY="
	/// tag, 1 after the first contact, and 2 once the centre rays are clear again. The object
	/// explodes on that tag only while the counter is 2, so overlapping it from the start does not
	/// set it off.
	/// </summary>
	public int vacham;
	private GameObject targetPosition;

	public float lobHeight = 5f;
	public float lobTime = 2f;
	public float lobm = 2f;
	public GameObject exp_bom;
	public GameObject rambo;
	public GameObject water;
	/// <summary>
	/// Only colliders on these layers are seen by any of the rays.
	/// </summary>
	public LayerMask layerTrigger;
	private RaycastHit2D rayCast;
	private bool sttbom=true;
	private float cooldown=1f;

	/// <summary>
	/// Distance the centre rays reach beyond each side of the box, so a collider just touching the
	/// outside of the box is still found.
	/// </summary>
	private float valueCheck=0.1f;
	// Use this for initialization
	void Start () {
		// Looked up by name once, replacing any object set in the Inspector; GameObject.Find
		// returns null when no active object has that name.
		rambo = GameObject.Find (EncryptManager.getInstance ().decode("Ag0MGwoE"));
	}

	/// <summary>
	/// The checks run once per physics step rather than once per rendered frame.
	/// </summary>
	void FixedUpdate(){
		CheckBg ();
	}

	void CheckBg(){
		// The BoxCollider2D is fetched on every step, so the object must keep one; its bounds are
		// world-space and axis-aligned.
		Bounds boxCollider = GetComponent<BoxCollider2D>().bounds;

		Vector2 v2_bottomLeft = new Vector2(boxCollider.min.x, boxCollider.min.y);
		Vector2 v2_bottomRight = new Vector2(boxCollider.max.x, boxCollider.min.y);
		// The four centre points sit valueCheck outside the box, on the midlines of its sides.
		Vector2 v2_up = new Vector2((boxCollider.min.x+boxCollider.max.x)/2,boxCollider.max.y+valueCheck);
		Vector2 v2_down = new Vector2((boxCollider.min.x+boxCollider.max.x)/2,boxCollider.min.y-valueCheck);
		Vector2 v2_left = new Vector2(boxCollider.min.x-valueCheck,(boxCollider.min.y+boxCollider.max.y)/2);
		Vector2 v2_right = new Vector2(boxCollider.max.x+valueCheck,(boxCollider.min.y+boxCollider.max.y)/2);
		Vector2 v2_topLeft = new Vector2(boxCollider.min.x, boxCollider.max.y);
		Vector2 v2_topRight = new Vector2(boxCollider.max.x, boxCollider.max.y);

		// For a box 2 wide and 1 high, the vertical centre ray is 1 + 0.2 = 1.2 long and the
		// horizontal one is 2 + 0.2 = 2.2 long.
		float distanceDoc = Vector2.Distance(v2_up, v2_down);
		float distanceNgang = Vector2.Distance(v2_left, v2_right);
		// The edge rays use the bare width and height and start exactly on the corners.
		float distanceNgang1 = Vector2.Distance(v2_topRight, v2_topLeft);
		float distanceDoc1 = Vector2.Distance(v2_topRight, v2_bottomRight);

		// Physics2D.Raycast returns only the nearest hit, so a handled collider lying behind an
		// unhandled one on the same ray is not seen by this ray.
		rayCast = Physics2D.Raycast (v2_up, Vector2.down, distanceDoc,layerTrigger);
		Debug.DrawRay (v2_up, Vector2.down*distanceDoc, Color.yellow);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("EAY=")) {
				// The first contact with this tag only moves vacham to 1; while it stays at 1, the
				// hit is ignored but still ends the step.
				if (vacham == 0) {
					vacham = vacham + 1;
				}
				// Contact after the centre rays have been clear explodes. Every hit with this tag
				// returns, so the edge rays are skipped.
				if (vacham == 2) {
					print (EncryptManager.getInstance ().decode("BAAOCg4b") + vacham);
					Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
					SoundEffectHelper.Instance.MakesoundExpbigbom ();
					Destroy (gameObject);
				}
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BgADCQ==")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("HggDCg==")) {
				// Unlike the other explosion branches, this one places the effect at the hit
				// collider's position, not at this object's position.
				Instantiate (exp_bom, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BhQCDAg=")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BQAZBx0=")) {
				// This tag spawns water instead of an explosion and plays no sound.
				Instantiate (water, gameObject.transform.position, Quaternion.identity);
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("EwMUERw=")) {
				// This tag removes the object with no effect and no sound.
				Destroy (gameObject);
				return;
			}
		} else {
			// Only a step in which neither centre ray meets anything moves vacham from 1 to 2; a hit
			// with some other tag does not.
			if (vacham == 1 && !Physics2D.Raycast (v2_left, Vector2.right, distanceNgang,layerTrigger)) {
				vacham = vacham + 1;
				print (EncryptManager.getInstance ().decode("BAAOCg4b") + vacham);
			}
		}
		// The horizontal centre ray repeats the vertical ray's tag handling; it is reached only
		// when the vertical ray hit nothing or hit an unhandled tag.
		rayCast = Physics2D.Raycast (v2_left, Vector2.right, distanceNgang,layerTrigger);
		Debug.DrawRay (v2_left, Vector2.down*distanceNgang, Color.yellow);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("EAY=")) {
				if (vacham == 0) {
					vacham = vacham + 1;
				}
				if (vacham == 2) {
					print (EncryptManager.getInstance ().decode("BAAOCg4b") + vacham);
					Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
					SoundEffectHelper.Instance.MakesoundExpbigbom ();
					Destroy (gameObject);
				}
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BgADCQ==")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("HggDCg==")) {
				Instantiate (exp_bom, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BhQCDAg=")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BQAZBx0=")) {
				Instantiate (water, gameObject.transform.position, Quaternion.identity);
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("EwMUERw=")) {
				Destroy (gameObject);
				return;
			}
		} else {
			// A clear horizontal ray at vacham 1 moves the counter to 2 here, whatever the
			// vertical ray hit without ending the step.
			if (vacham == 1) {
				vacham = vacham + 1;
				print (EncryptManager.getInstance ().decode("BAAOCg4b") + vacham);
			}
		}
		// The four edge rays run bottom, left, top and right in that order; they ignore the "EAY="
		// tag and leave vacham alone.
		rayCast = Physics2D.Raycast (v2_bottomLeft, Vector2.right, distanceNgang1,layerTrigger);
		Debug.DrawRay (v2_bottomLeft, Vector2.right*distanceNgang1, Color.yellow);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BgADCQ==")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("HggDCg==")) {
				Instantiate (exp_bom, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BhQCDAg=")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BQAZBx0=")) {
				Instantiate (water, gameObject.transform.position, Quaternion.identity);
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("EwMUERw=")) {
				Destroy (gameObject);
				return;
			}
		}

		// Runs up the left edge from the bottom-left corner, for the height of the box.
		rayCast = Physics2D.Raycast (v2_bottomLeft, Vector2.up, distanceDoc1,layerTrigger);
		Debug.DrawRay (v2_bottomLeft, Vector2.up*distanceDoc1, Color.yellow);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BgADCQ==")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("HggDCg==")) {
				Instantiate (exp_bom, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BhQCDAg=")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BQAZBx0=")) {
				Instantiate (water, gameObject.transform.position, Quaternion.identity);
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("EwMUERw=")) {
				Destroy (gameObject);
				return;
			}
		}

		// Runs right to left along the top edge, starting at the top-right corner.
		rayCast = Physics2D.Raycast (v2_topRight, Vector2.left, distanceNgang1,layerTrigger);
		Debug.DrawRay (v2_topRight, Vector2.left*distanceNgang1, Color.yellow);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BgADCQ==")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("HggDCg==")) {
				Instantiate (exp_bom, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BhQCDAg=")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BQAZBx0=")) {
				Instantiate (water, gameObject.transform.position, Quaternion.identity);
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("EwMUERw=")) {
				Destroy (gameObject);
				return;
			}
		}

		// This is the last check, down the right edge; if it finds no handled tag, the object
		// survives the step with only any vacham change made above.
		rayCast = Physics2D.Raycast (v2_topRight, Vector2.down, distanceDoc1,layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BgADCQ==")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("HggDCg==")) {
				Instantiate (exp_bom, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BhQCDAg=")) {
				Instantiate (exp_bom, gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom ();
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("BQAZBx0=")) {
				Instantiate (water, gameObject.transform.position, Quaternion.identity);
				Destroy (gameObject);
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode("EwMUERw=")) {
				Destroy (gameObject);
				return;
			}
		}
	}

	void MoveTwo(){
	}



}
