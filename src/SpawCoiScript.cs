/*
 * Pause instantiates the khoi prefab and then the coi prefab, both unrotated at posBullet's
 * position.
 */
using UnityEngine;

public class SpawCoiScript : MonoBehaviour {
	public GameObject coi;
	public GameObject posBullet;
	public GameObject khoi;

	public void Pause () {
		Instantiate (khoi, posBullet.transform.position, Quaternion.identity);
		Instantiate (coi, posBullet.transform.position, Quaternion.identity);
	}
	

}
