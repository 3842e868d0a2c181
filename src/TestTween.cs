/*
 * Starts iTween animations once in Start. core is moved by lobHeight and then by -lobHeight with
 * quad and cubic easings. This object moves linearly to the found target's x at a fixed y of
 * -1.307, and core's first child gets a looping 360-degree rotation about z.
 */
using UnityEngine;

public class TestTween : MonoBehaviour
{
	public GameObject core;
	GameObject targetPosition;
	
	public float lobHeight = 2f;
	public float lobTime = 2f;
	
	// Use this for initialization
	void Start ()
	{
		this.targetPosition = GameObject.Find(EncryptManager.getInstance().decode("Ag0MGwoE"));
		iTween.MoveBy(core, iTween.Hash(EncryptManager.getInstance().decode("Cw=="), this.lobHeight, EncryptManager.getInstance().decode("BggABw=="), this.lobTime / 2f, EncryptManager.getInstance().decode("FwAeBzsPQRc="), iTween.EaseType.easeOutQuad));
		// Because MoveBy is relative, the opposite sign brings core back to its starting offset
		// once both MoveBy tweens finish.
		iTween.MoveBy(core, iTween.Hash(EncryptManager.getInstance().decode("Cw=="), -this.lobHeight, EncryptManager.getInstance().decode("BggABw=="), this.lobTime / 2f, EncryptManager.getInstance().decode("FgQBAxY="), this.lobTime / 2f, EncryptManager.getInstance().decode("FwAeBzsPQRc="), iTween.EaseType.easeInCubic));
		// GameObject.Find runs only once here, so if no object has the decoded name,
		// targetPosition is null and this line throws.
		Vector3 point = new Vector3(this.targetPosition.transform.position.x, -1.307f, 0f);
		iTween.MoveTo(this.gameObject, iTween.Hash(EncryptManager.getInstance().decode("Ag4eCxsfXhw="), point, EncryptManager.getInstance().decode("BggABw=="), this.lobTime, EncryptManager.getInstance().decode("FwAeBzsPQRc="), iTween.EaseType.linear));
		iTween.RotateAdd(this.core.transform.GetChild(0).gameObject, iTween.Hash(EncryptManager.getInstance().decode("EwwCFwEC"), new Vector3(0f, 0f, 360f), EncryptManager.getInstance().decode("BggABw=="), 0.5f, EncryptManager.getInstance().decode("Hg4CEhsPQRc="), iTween.LoopType.loop, EncryptManager.getInstance().decode("FwAeBxsPQRc="), iTween.EaseType.linear));
	}
}
