/*
 * Handles the player's respawn and keeps a shared flag about nearby objects. When lives remain and
 * sttplayer is clear, Pause spends a life and puts rambo back in the scene, on a boat or vuc
 * object if the matching GameCt flag is set. It also resets ammo and bombs, spawns defend and
 * raises GameCt.hoisinh, which PlaneEnemyScript reads to pause itself. Update runs CheckLinh on
 * each unpaused frame to write GameCt.kclinh from two short horizontal rays.
 */
using UnityEngine;

public class PauseAnimationScript : MonoBehaviour {
	private Animator _anim;

	public GameObject rambo;
	public GameObject defend;

	public GameObject boat1;
	public GameObject boat2;
	public GameObject vuc;
	public GameObject vuc1;

	//check quan khac
	public LayerMask layerTrigger1;
	RaycastHit2D rayCast1;
	private float valueCheck1 = 0.1f;



	void OnBecameInvisible() {
	}


	// Use this for initialization
	void Start() {
		_anim = gameObject.GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update() {
		if (!GameCt.pause) {
			CheckLinh();
		}
	}
	//animation delay die
	public void Pause() {
		// sttplayer is set to true below, so further calls do nothing until another script clears
		// it.
		if (GameCt.sttplayer == false) {
			if (GameCt.player > 0) {
				GameCt.heathplayer = 5;
				GameCt.player--;

				// Placement priority is boat1, then boat2, then vuc; with none set, rambo goes one
				// unit right of GameCt.leftcam and 4 units above its current y. Otherwise rambo
				// lands 2 units above the chosen object, and vuc1 replaces vuc when GameCt.dung is
				// set.
				if (!GameCt.boat1 && !GameCt.boat2 && !GameCt.vuc) {
					print(EncryptManager.getInstance().decode("NQAuFl5LEQ==") + GameCt.boat1);
					print(EncryptManager.getInstance().decode("NQAuFl1LEQ==") + GameCt.boat2);
					rambo.transform.position = new Vector3(GameCt.leftcam + 1, rambo.transform.position.y + 4, rambo.transform.position.z);
				} else {
					if (GameCt.boat1) {
						rambo.transform.position = new Vector3(boat1.transform.position.x, boat1.transform.position.y + 2, boat1.transform.position.z);
					} else {
						if (GameCt.boat2) {
							rambo.transform.position = new Vector3(boat2.transform.position.x, boat2.transform.position.y + 2, boat2.transform.position.z);
						} else {
							if (GameCt.vuc) {

								if (!GameCt.dung) {
									rambo.transform.position = new Vector3(vuc.transform.position.x, vuc.transform.position.y + 2, vuc.transform.position.z);
								} else {
									rambo.transform.position = new Vector3(vuc1.transform.position.x, vuc1.transform.position.y + 2, vuc1.transform.position.z);
								}

							}
						}
					}
				}
				// defend is spawned at this object's position rather than at the spot rambo was
				// just moved to.
				Instantiate(defend, transform.position, Quaternion.identity);
				GameCt.sttplayer = true;
				//update item player
				GameCt.numbulletaka = 0;
				GameCt.numbulletcoi = 0;
				GameCt.coi = false;
				// Gives layer 0 full weight and turns layer 1 off, so the state played here is the
				// one shown.
				_anim.SetLayerWeight(0, 1f);
				_anim.Play(Animator.StringToHash(EncryptManager.getInstance().decode("AAQbCxkXXQ==")));
				_anim.SetLayerWeight(1, 0f);
				GameCt.loaichet = 1;
				GameCt.numbom = 10;
				GameCt.hoisinh = true;
				// Invoke looks up a method on this component by its string name and calls it after
				// 2.5 seconds.
				Invoke(EncryptManager.getInstance().decode("PQcLKgAfYhsPBQ=="), 2.5f);
			}
		}
	}
	/// <summary>
	/// Clears the GameCt.hoisinh flag that Pause raises.
	/// </summary>
	void OffHoiSinh() {
		GameCt.hoisinh = false;
	}
	public void SoundDie1() {
		SoundEffectHelper.Instance.MakesoundPlayerDie();
	}
	public void SoundDie4() {
		SoundEffectHelper.Instance.MakesoundPlayerDie1();
	}

	void CheckLinh() {
		Vector2 right;
		Vector2 left1;

		// right and left1 are used only for their distance, which is always 0.6, so each ray is
		// 0.6 long wherever the object is.
		right = new Vector2(transform.localPosition.x + 0.3f, transform.localPosition.y - 0.2f);
		left1 = new Vector2(transform.localPosition.x - 0.3f, transform.localPosition.y - 0.2f);
		float distLeftToRight1 = Vector2.Distance(left1, right);
		rayCast1 = Physics2D.Raycast(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - 0.2f), Vector2.right, distLeftToRight1, layerTrigger1);
		Debug.DrawRay(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - 0.2f), Vector2.right * distLeftToRight1, Color.yellow);
		// A tag match on the right ray sets kclinh and skips the left ray; otherwise the left ray
		// decides, clearing kclinh both on a miss and on another tag.
		if (rayCast1) {
			if (rayCast1.collider.gameObject.tag == EncryptManager.getInstance().decode("HggDCg==")) {
				GameCt.kclinh = true;
				return;
			} else {
				GameCt.kclinh = false;
			}
		}
		rayCast1 = Physics2D.Raycast(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - 0.2f), Vector2.left, distLeftToRight1, layerTrigger1);
		Debug.DrawRay(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - 0.2f), Vector2.left * distLeftToRight1, Color.yellow);
		if (rayCast1) {
			if (rayCast1.collider.gameObject.tag == EncryptManager.getInstance().decode("HggDCg==")) {
				GameCt.kclinh = true;
				return;
			} else {
				GameCt.kclinh = false;
			}
		} else {
			GameCt.kclinh = false;


		}
	}
}
