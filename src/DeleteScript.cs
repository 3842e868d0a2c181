/*
 * Destroys its own game object at once when DeleteOb is called.
 */
using UnityEngine;

public class DeleteScript : MonoBehaviour {
	public void DeleteOb()
	{
		GameObject.Destroy(this.gameObject);
	}
	
}
