// Stand-in for Unity's player loop, which is not here: the scene, the frames that run the behaviours'
// Awake, Start and Update (found by name, only while active in the hierarchy), and a player's presses.
// The start (example/) and the tests drive it; src/ never calls it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Scene = new List<GameObject>();	// the root objects
		public static bool Quitting;	// set by Application.Quit
		static int frame;

		// a new scene at time 0, with the player prefs of that file
		public static void Reset(string prefsFile)
		{
			Scene.Clear();
			frame = 0;
			Time.time = 0;
			Quitting = false;
			PlayerPrefs.Open(prefsFile);
		}

		public static void Frame()
		{
			frame++;
			Time.time = frame * 0.1f;
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in Scene) all.AddRange(go.GetComponentsInChildren<MonoBehaviour>());
			foreach (MonoBehaviour b in all) if (Runs(b) && !b.started)
			{
				Wake(b.gameObject);
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in all) if (Runs(b) && b.started) Call(b, "Update");
			Input.phase = 0;
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++) Frame();
		}

		// Awake for the behaviours that go live now
		internal static void Wake(GameObject go)
		{
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>()) if (Runs(b) && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.gameObject.activeInHierarchy && b.gameObject.live;
		}

		static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// what a player can press now, in drawing order: buttons that are interactable, and colliders;
		// a panel (an Image with raycastTarget) covers the buttons drawn before it
		public static List<GameObject> Pressable()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Scene) Pressable(go, list);
			return list;
		}

		static void Pressable(GameObject go, List<GameObject> list)
		{
			if (!go.activeSelf) return;
			Image panel = go.GetComponent<Image>();
			if (panel != null && panel.raycastTarget) list.RemoveAll(o => o.GetComponent<Button>() != null);
			Button b = go.GetComponent<Button>();
			if ((b != null && b.interactable) || go.GetComponent<Collider>() != null) list.Add(go);
			foreach (Transform t in go.transform.children) Pressable(t.gameObject, list);
		}

		// presses the object of that name: a button is clicked; a collider gets a frame with the mouse
		// button down on it and one with the button up; false when nothing of that name can be pressed
		public static bool Press(string name)
		{
			GameObject go = Pressable().Find(o => o.name == name);
			if (go == null) return false;
			Button b = go.GetComponent<Button>();
			if (b != null) b.onClick();
			else
			{
				MouseDown(go);
				MouseUp();
			}
			return true;
		}

		public static void MouseDown(GameObject go)
		{
			Input.hit = go.GetComponent<Collider>();
			Input.phase = 1;
			Frame();
		}

		public static void MouseUp()
		{
			Input.phase = 2;
			Frame();
			Input.hit = null;
		}
	}
}
