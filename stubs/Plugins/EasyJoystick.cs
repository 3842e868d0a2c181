// Replacement of the EasyJoystick plug-in: the on-screen stick, whose axis the host's touch sets.
using System;
using UnityEngine;

public class MovingJoystick
{
	public Vector2 joystickAxis;

	/// <summary>The stick's angle from straight up, positive to the right and negative to the left.</summary>
	public float Axis2Angle(bool inDegree)
	{
		double angle = Math.Atan2(joystickAxis.x, joystickAxis.y);
		return (float)(inDegree ? angle * 180.0 / Math.PI : angle);
	}
}

public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveHandler(MovingJoystick move);

	/// <summary>Raised each frame while the stick is off centre.</summary>
	public static event JoystickMoveHandler On_JoystickMove;
	/// <summary>Raised once when the stick is let go.</summary>
	public static event JoystickMoveHandler On_JoystickMoveEnd;

	Vector2 axis;
	bool released;

	/// <summary>The host's finger holds the stick at axis (each part from -1 to 1).</summary>
	public void Touch(Vector2 axis)
	{
		this.axis = axis;
	}

	public void Release()
	{
		released = axis != Vector2.zero;
		axis = Vector2.zero;
	}

	void Update()
	{
		MovingJoystick move = new MovingJoystick { joystickAxis = axis };
		if (axis != Vector2.zero) {
			if (On_JoystickMove != null) {
				On_JoystickMove(move);
			}
		} else if (released) {
			released = false;
			if (On_JoystickMoveEnd != null) {
				On_JoystickMoveEnd(move);
			}
		}
	}
}
