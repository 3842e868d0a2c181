/*
 * Moves this object on request: SetFishRun lifts it 1.5 units at once, and FishMove starts an
 * iTween.MoveTo with the x position plus 10, lobTime and linear easing, under keys from
 * EncryptManager.decode.
 */
using UnityEngine;

public class FishEnemyScript : MonoBehaviour {

	/// <summary>
	/// Duration given to the tween in FishMove.
	/// </summary>
	public float lobTime = 3;
				
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void SetFishRun()
	{
		
		this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y +1.5f,this.gameObject.transform.position.z);
	}

	public void  FishMove()
	{
		iTween.MoveTo(gameObject,iTween.Hash(EncryptManager.getInstance().decode("Cg=="),gameObject.transform.position.x+10, EncryptManager.getInstance().decode("BggABw==") ,lobTime, EncryptManager.getInstance().decode("FwAeBzsPQRc="),iTween.EaseType.linear));
	}

}
