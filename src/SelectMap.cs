using UnityEngine;

/// <summary>
/// Has no behaviour; every method is empty.
/// </summary>
public class SelectMap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	void OnClick()
	{

	}

}
