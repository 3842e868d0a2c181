/*
 * Makes a pickup that, on each unpaused frame, traces its BoxCollider2D edges with four raycasts
 * in the same order as the fish probe. When a ray touches a collider with the checked tag, the
 * pickup plays the item sound, adds its diem points through GameScore and destroys itself.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour {
	/// <summary>
	/// Points passed to GameScore.UpdateScoreTextUI, which adds them to GameCt.score.
	/// </summary>
	public int diem;
	public LayerMask layerTrigger;
	RaycastHit2D rayCast;
	/// <summary>
	/// This field is never read.
	/// </summary>
	float valueCheck = 0.1f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (GameCt.pause == false) {
			CheckPlayer ();
		}
	}
	void CheckPlayer(){
		Bounds bounds = this.GetComponent<BoxCollider2D>().bounds;
		Vector2 vtBottomLeft = new Vector2 (bounds.min.x, bounds.min.y);
		Vector2 vtBottomRight = new Vector2 (bounds.max.x, bounds.min.y);
		Vector2 vtTopLeft = new Vector2(bounds.min.x, bounds.max.y);
		Vector2 vtTopRight = new Vector2(bounds.max.x, bounds.max.y);
		float width = Vector2.Distance (vtTopRight, vtTopLeft);
		float height = Vector2.Distance (vtTopRight, vtBottomRight);
		// Each ray follows one edge, running from the bottom-left or top-right corner over the
		// width or height. Only layerTrigger layers can be hit.
		rayCast = Physics2D.Raycast (vtBottomLeft, Vector2.right, width ,layerTrigger);
		if (rayCast) {
			// Destroy takes effect only after the frame's updates. Returning here keeps the later
			// rays from awarding diem a second time in the same call.
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE")) {
				SoundEffectHelper.Instance.MakeSoundItem();
				GameScore.Instance.UpdateScoreTextUI(diem);
				Destroy(this.gameObject);
				return;
			}
		}
		rayCast = Physics2D.Raycast (vtBottomLeft, Vector2.up, height,layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE")) {
				SoundEffectHelper.Instance.MakeSoundItem();
				GameScore.Instance.UpdateScoreTextUI(diem);
				Destroy(this.gameObject);
				return;
			}
		}
		rayCast = Physics2D.Raycast (vtTopRight, Vector2.left, width ,layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE")) {
				SoundEffectHelper.Instance.MakeSoundItem();
				GameScore.Instance.UpdateScoreTextUI(diem);
				Destroy(this.gameObject);
				return;
			}
		}
		rayCast = Physics2D.Raycast (vtTopRight, Vector2.down, height,layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE")) {
				SoundEffectHelper.Instance.MakeSoundItem();
				GameScore.Instance.UpdateScoreTextUI(diem);
				Destroy(this.gameObject);
				return;
			}
		}
	}
}
