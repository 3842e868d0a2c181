// Stand-in of the Unity engine: animator, camera, sprites, sound and the UI text and image. There is
// no renderer and no audio device: the host reads the animator's state and Engine.Played instead.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Records the clip in Engine.Played, standing in for the audio device.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Engine.Played.Add(clip);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect = 1.6f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get {
				foreach (GameObject go in Engine.objects) {
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled && go.tag == "MainCamera" && go.InScene && go.activeInHierarchy) {
						return cam;
					}
				}
				return null;
			}
		}
	}

	/// <summary>
	/// Keeps the bools, layer weights, the state last played and the triggers set, for the host to
	/// read; clips are art and are not played, so the floats that drive them are not kept.
	/// </summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();

		public List<string> triggers { get; } = new List<string>();
		public int state { get; private set; }

		public static int StringToHash(string name)
		{
			unchecked {
				int hash = (int)2166136261;
				foreach (char c in name) {
					hash = (hash ^ c) * 16777619;
				}
				return hash;
			}
		}

		public void Play(int stateNameHash) { state = stateNameHash; }
		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { }
		public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
		public float GetLayerWeight(int layerIndex) { float v; return weights.TryGetValue(layerIndex, out v) ? v : layerIndex == 0 ? 1 : 0; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
