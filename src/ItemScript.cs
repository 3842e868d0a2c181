using UnityEngine;

/// <summary>
/// Pickup that adds diem to the score when the player touches any edge of its collider.
/// </summary>
public class ItemScript : MonoBehaviour {
	public int diem;
	public LayerMask layerTrigger;
	RaycastHit2D rayCast;
	/// <summary>
	/// This field is never read; CheckPlayer declares a local with the same name.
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
		Vector2 vtTop = new Vector2 (bounds.min.x, bounds.min.y);
		Vector2 vtRight = new Vector2 (bounds.max.x, bounds.min.y);
		Vector2 vtLeft = new Vector2(bounds.min.x, bounds.max.y);
		Vector2 vtBot = new Vector2(bounds.max.x, bounds.max.y);
		float valueCheck = Vector2.Distance (vtBot, vtLeft);
		float valueChecky = Vector2.Distance (vtBot, vtRight);
		rayCast = Physics2D.Raycast (vtTop, Vector2.right, valueCheck ,layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE")) {
				SoundEffectHelper.Instance.MakeSoundItem();
				// Destroying right after scoring means the pickup is counted only once.
				GameScore.Instance.UpdateScoreTextUI(diem);
				Destroy(this.gameObject);
				return;
			}
		}
		rayCast = Physics2D.Raycast (vtTop, Vector2.up, valueChecky,layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE")) {
				SoundEffectHelper.Instance.MakeSoundItem();
				GameScore.Instance.UpdateScoreTextUI(diem);
				Destroy(this.gameObject);
				return;
			}
		}
		rayCast = Physics2D.Raycast (vtBot, Vector2.left, valueCheck ,layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance ().decode ("Ig0MGwoE")) {
				SoundEffectHelper.Instance.MakeSoundItem();
				GameScore.Instance.UpdateScoreTextUI(diem);
				Destroy(this.gameObject);
				return;
			}
		}
		rayCast = Physics2D.Raycast (vtBot, Vector2.down, valueChecky,layerTrigger);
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
