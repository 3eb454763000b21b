// Stand-in of the Unity engine's physics and audio, not the engine: bodies are not simulated (the
// host moves objects and reports contacts), colliders are boxes for rays, clips are placeholders.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class ConfigurableJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest box ahead within maxDistance; as in the engine, a box the ray starts in is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject obj in Engine.objects)
			{
				Collider box = obj.GetComponent<Collider>();
				if (!box || !obj.activeInHierarchy) continue;
				Quaternion inverse = Quaternion.Inverse(obj.transform.rotation);
				Vector3 start = inverse * (origin - obj.transform.position), step = inverse * direction * (1f / direction.magnitude);
				float[] from = { start.x, start.y, start.z }, along = { step.x, step.y, step.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float near = (-half[i] - from[i]) / along[i], far = (half[i] - from[i]) / along[i];
					enter = Math.Max(enter, Math.Min(near, far));
					exit = Math.Min(exit, Math.Max(near, far));
				}
				if (enter >= 0 && enter <= exit && enter <= nearest) { nearest = enter; hitInfo.transform = obj.transform; }
			}
			return hitInfo.transform != null;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Keeps the last one-shot it played, until Stop, so that a run can show it; it is playing until
	// the longest of its one-shots has had its length of game time.
	public class AudioSource : Component
	{
		public float pitch = 1f;
		public AudioClip oneShot;
		public float oneShotVolume;
		public int oneShots;
		float ends;

		public bool isPlaying { get { return oneShot && Time.time < ends; } }

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShot = clip; oneShotVolume = volumeScale; oneShots++; ends = Math.Max(ends, Time.time + clip.length); }

		public void Stop() { oneShot = null; }
	}
}
