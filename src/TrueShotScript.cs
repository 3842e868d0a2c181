/*
 * Declares Start, Update and OnCollisionEnter2D handlers whose bodies hold no statements.
 */
using UnityEngine;

public class TrueShotScript : MonoBehaviour
{
	private GameObject scoreUITextGo;
	
	private GameObject obj1;

	private void Start()
	{
	}
	
	private void Update()
	{
	}
	
	private void OnCollisionEnter2D(Collision2D coll)
	{
	}
}
