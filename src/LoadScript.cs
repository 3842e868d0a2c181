using UnityEngine;

/// <summary>
/// Start overlay that shows the on-screen controls and unpauses the game.
/// </summary>
public class LoadScript : MonoBehaviour {
	public GameObject joystick;
	public GameObject bttattack;
	public GameObject bttbom;
	public GameObject bttjump;
	public GameObject bttpause;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Hides itself last, so the overlay is shown only once.
	/// </summary>
	void ActiveButton(){
		joystick.SetActive (true);
		bttattack.SetActive (true);
		bttbom.SetActive (true);
		bttjump.SetActive (true);
		bttpause.SetActive (true);
		GameCt.pause = false;
		this.gameObject.SetActive (false);
	}
}
