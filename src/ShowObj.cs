/*
 * Animates objects up to scale (1,1,1) with iTween, whose option keys are decoded at runtime.
 * Start runs the tween on this object with spring easing. Two seconds later it invokes a method
 * whose name is also decoded.
 */
using UnityEngine;

public class ShowObj : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject,iTween.Hash(EncryptManager.getInstance().decode("AQIMDgo="),new Vector3(1,1,1),EncryptManager.getInstance().decode("BggABw=="),1f,EncryptManager.getInstance().decode("FwAeBzsPQRc="),iTween.EaseType.spring));
		Invoke (EncryptManager.getInstance().decode("OggJByIfQgEIAgw="), 2f);
	}

	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Runs the same tween as Start on the given object, but with linear easing and no delayed
	/// invoke.
	/// </summary>
	public void ShowDialog(GameObject obj){
		iTween.ScaleTo(obj,iTween.Hash(EncryptManager.getInstance().decode("AQIMDgo="),new Vector3(1,1,1),EncryptManager.getInstance().decode("BggABw=="),1f,EncryptManager.getInstance().decode("FwAeBzsPQRc="),iTween.EaseType.linear));
	}
}
