// Stand-in of the Unity engine's player loop, not the engine: the host's side, which runs the
// behaviours of the active objects frame by frame and hands them the messages the host sends.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();
		static List<(MonoBehaviour owner, IEnumerator routine, float time)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();

		// A new scene: nothing in it, time at 0 and no input held.
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			coroutines.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.axes.Clear();
		}

		// Takes an object and its children out of the scene, to be kept as a prefab.
		public static GameObject Prefab(GameObject obj)
		{
			foreach (GameObject part in Tree(obj)) objects.Remove(part);
			return obj;
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.awoken) { behaviour.awoken = true; Call(behaviour, "Awake"); }
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started) { behaviour.started = true; Call(behaviour, "Start"); }
			foreach (MonoBehaviour behaviour in Behaviours()) Call(behaviour, "Update");
			foreach (var coroutine in coroutines.ToArray())
				if (coroutine.time <= Time.time)
				{
					coroutines.Remove(coroutine);
					if (coroutine.owner) Resume(coroutine.owner, coroutine.routine);
				}
			foreach (MonoBehaviour behaviour in Behaviours()) Call(behaviour, "LateUpdate");
			foreach (MonoBehaviour behaviour in Behaviours()) Call(behaviour, "OnGUI");
			foreach (var destroy in destroys.ToArray())
				if (destroy.time <= Time.time)
				{
					destroys.Remove(destroy);
					foreach (GameObject part in Tree(destroy.obj))
					{
						part.destroyed = true;
						objects.Remove(part);
						foreach (Component component in part.components) component.destroyed = true;
					}
				}
			Input.keyDown = null;
			GUILayout.clicked = null;
		}

		// Sends a message (OnTriggerEnter, OnCollisionEnter...) to the behaviours of an object.
		public static void Send(GameObject target, string message, object argument)
		{
			foreach (Component component in target.components.ToArray())
				if (component is MonoBehaviour behaviour) Call(behaviour, message, argument);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			coroutines.Add((owner, routine, Time.time + (wait == null ? 0f : wait.seconds)));
		}

		static List<MonoBehaviour> Behaviours()
		{
			var behaviours = new List<MonoBehaviour>();
			foreach (GameObject obj in objects)
				if (obj.activeInHierarchy)
					foreach (Component component in obj.components)
						if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
			return behaviours;
		}

		// As the engine does, an exception in a behaviour is printed and the loop goes on.
		static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
		{
			MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null || !behaviour.gameObject.activeInHierarchy) return;
			try { found.Invoke(behaviour, arguments); }
			catch (TargetInvocationException e)
			{ Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + behaviour.GetType().Name + "." + method + ")"); }
		}

		static IEnumerable<GameObject> Tree(GameObject obj)
		{
			yield return obj;
			foreach (Transform child in obj.transform.children)
				foreach (GameObject part in Tree(child.gameObject)) yield return part;
		}
	}
}
