/*
 * Update is empty, so the knife check runs only when CheckKnife is called from elsewhere.
 */
using UnityEngine;

public class KnifeEnemyScript : MonoBehaviour {
	public LayerMask layerTrigger;
	RaycastHit2D rayCast;
	float valueCheck = 0.5f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Casts 0.5 units left from a point 2 units above the pivot. On the checked tag, it clears
	/// GameCt.sttplayer, plays a state on child 1's Animator and hides child 0, so the hit object
	/// needs at least two children.
	/// </summary>
	public void CheckKnife(){
		Vector3 vtTop = new Vector3 (this.transform.position.x, this.transform.position.y+2, this.transform.position.z);
		rayCast = Physics2D.Raycast (vtTop, Vector2.left, valueCheck ,layerTrigger);
		Debug.DrawRay (this.transform.position, Vector2.left, Color.yellow);
		if(rayCast){
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode ("Ig0MGwoE")) {
                 GameCt.sttplayer =false;
                Transform ctl = rayCast.collider.gameObject.transform.GetChild(1);
				Transform ak = rayCast.collider.gameObject.transform.GetChild(0);
					ctl.gameObject.GetComponent<Animator>().Play(Animator.StringToHash(EncryptManager.getInstance().decode ("FggIPV0=")));
					ak.gameObject.SetActive(false);
			}
		}
	}
}
