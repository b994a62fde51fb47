// Stand-in for what Unity draws, plays, animates and simulates (UnityEngine, UnityEngine.UI): nothing is
// drawn, heard or simulated here. Each keeps the values the game sets, for the host to show.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

	public static class RenderSettings {
		public static Material skybox;
		public static Color fogColor;
		public static FogMode fogMode;
		public static float fogDensity;
	}

	public class Material : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public bool mute;
		public readonly List<AudioClip> played = new List<AudioClip>();
		/// <summary>
		/// Always false here, unlike Unity, where it is true while a clip plays; PlayOneShot only
		/// records the clip.
		/// </summary>
		public bool isPlaying => false;
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component { }

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public enum AvatarIKGoal { LeftHand, RightHand }
	public enum AvatarIKHint { LeftElbow, RightElbow }
	public enum HumanBodyBones { Spine, Chest }

	public class Animator : Behaviour {
		public readonly Dictionary<string, object> set = new Dictionary<string, object>();
		public void SetLookAtPosition(Vector3 lookAtPosition) => set["look at"] = lookAtPosition;
		public void SetLookAtWeight(float weight) => set["look at weight"] = weight;
		public void SetBoneLocalRotation(HumanBodyBones bone, Quaternion rotation) => set[bone + " rotation"] = rotation;
		public void SetIKHintPositionWeight(AvatarIKHint hint, float weight) => set[hint + " hint weight"] = weight;
		public void SetIKPositionWeight(AvatarIKGoal goal, float weight) => set[goal + " position weight"] = weight;
		public void SetIKPosition(AvatarIKGoal goal, Vector3 position) => set[goal + " position"] = position;
		public void SetIKRotationWeight(AvatarIKGoal goal, float weight) => set[goal + " rotation weight"] = weight;
		public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) => set[goal + " rotation"] = rotation;
	}

	public static class Gizmos {
		public static Color color;
		public static readonly List<string> drawn = new List<string>();
		public static void DrawLine(Vector3 from, Vector3 to) => drawn.Add($"line {from} {to} {color}");
		public static void DrawSphere(Vector3 center, float radius) => drawn.Add($"sphere {center} {radius} {color}");
		public static void DrawCube(Vector3 center, Vector3 size) => drawn.Add($"cube {center} {size} {color}");
	}

	public class MeshRenderer : Component {
		public int sortingOrder;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public class HideInInspectorAttribute : Attribute { }
}

namespace UnityEngine.UI {
	public class Image : Behaviour { }

	public class Button : Behaviour { }

	public class Text : Behaviour {
		public string text = "";
	}
}
