/*
 * While any camera sees this object's renderer, every frame makes rambo a child of map.
 */
using UnityEngine;

public class SetParent : MonoBehaviour
{
	bool start;
	public GameObject map;
	public GameObject rambo;

	void OnBecameVisible()
	{
		start = true;
		}

	void OnBecameInvisible()
	{
		start = false;
	}
	
	void Start () {
		
	}
	
	void Update () {
		if (start) {
			rambo.transform.SetParent(map.transform);
		}
	}
}
