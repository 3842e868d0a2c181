// Replacement of the iTween plug-in: MoveTo, MoveBy, ScaleTo and RotateAdd, each a component on its
// target that advances with Time.deltaTime and removes itself when done, unless it loops.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		spring,
		easeOutQuad,
		easeInCubic,
	}

	public enum LoopType
	{
		none,
		loop,
	}

	enum Kind
	{
		MoveTo,
		MoveBy,
		ScaleTo,
		RotateAdd,
	}

	Kind kind;
	Hashtable args;
	float time = 1;
	float delay;
	EaseType easeType = EaseType.linear;
	LoopType loopType = LoopType.none;
	float elapsed;
	bool begun;
	Vector3 from;
	Vector3 to;
	Vector3 applied;

	/// <summary>Pairs of argument name and value; names are matched without regard to case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveTo); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveBy); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleTo); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateAdd); }

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		if (args.ContainsKey("time")) {
			tween.time = Convert.ToSingle(args["time"]);
		}
		if (args.ContainsKey("delay")) {
			tween.delay = Convert.ToSingle(args["delay"]);
		}
		if (args["easetype"] is EaseType ease) {
			tween.easeType = ease;
		}
		if (args["looptype"] is LoopType loop) {
			tween.loopType = loop;
		}
	}

	/// <summary>The vector under key (a vector or a transform's position), with any x, y, z given alone laid over start.</summary>
	Vector3 Target(string key, Vector3 start)
	{
		object value = args[key];
		Vector3 v = value is Transform t ? t.position : value is Vector3 v3 ? v3 : value is Vector2 v2 ? (Vector3)v2 : start;
		if (args.ContainsKey("x")) {
			v.x = Convert.ToSingle(args["x"]);
		}
		if (args.ContainsKey("y")) {
			v.y = Convert.ToSingle(args["y"]);
		}
		if (args.ContainsKey("z")) {
			v.z = Convert.ToSingle(args["z"]);
		}
		return v;
	}

	void Begin()
	{
		begun = true;
		applied = Vector3.zero;
		switch (kind) {
		case Kind.MoveTo:
			from = transform.position;
			to = Target("position", from);
			break;
		case Kind.ScaleTo:
			from = transform.localScale;
			to = Target("scale", from);
			break;
		default:
			from = Vector3.zero;
			to = Target("amount", Vector3.zero);
			break;
		}
	}

	static float Ease(EaseType type, float t)
	{
		switch (type) {
		case EaseType.easeOutQuad:
			return 1 - (1 - t) * (1 - t);
		case EaseType.easeInCubic:
			return t * t * t;
		case EaseType.spring:
			// Overshoots and settles on the end value.
			return 1 - (float)(Math.Cos(t * 4.5 * Math.PI) * Math.Pow(1 - t, 2));
		default:
			return t;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		if (!begun) {
			Begin();
		}
		float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
		Vector3 value = Vector3.Lerp(from, to, Ease(easeType, t));
		switch (kind) {
		case Kind.MoveTo:
			transform.position = value;
			break;
		case Kind.ScaleTo:
			transform.localScale = value;
			break;
		case Kind.MoveBy:
			transform.Translate(value - applied);
			break;
		case Kind.RotateAdd:
			Vector3 turn = value - applied;
			transform.rotation = transform.rotation * Quaternion.Euler(turn);
			break;
		}
		applied = value;
		if (t < 1) {
			return;
		}
		if (loopType == LoopType.none) {
			Destroy(this);
			return;
		}
		// A loop starts over: a relative tween adds its amount again.
		elapsed = delay;
		applied = Vector3.zero;
	}
}
