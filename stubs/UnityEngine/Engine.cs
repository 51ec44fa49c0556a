// Stand-in for the Unity engine (not the engine itself): the part a host program drives. It keeps
// the scene's objects, runs frames of 1/60 s (Start, FixedUpdate, contacts, Update, coroutines,
// delayed destroys) and loads scenes through the builders the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int level = -1;
		internal static int pendingLevel = -1;
		internal static bool quit;

		/// <summary>Frames run since the last scene load.</summary>
		public static int framesSinceLoad { get; private set; }
		/// <summary>True once a script has called Application.Quit.</summary>
		public static bool quitRequested { get { return quit; } }
		/// <summary>What the scripts threw; each is also logged and the frame goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>Adds a scene to the build, at the next index.</summary>
		public static void AddScene(string name, Action build)
		{
			if (LevelIndex(name) < 0)
				scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static int LevelIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static string LevelName(int index) { return index < 0 ? "" : scenes[index].Key; }

		/// <summary>A new start: no objects, time 0, no input, PlayerPrefs read again from the file.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects)
				MarkDestroyed(g);
			objects.Clear();
			scripts.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			errors.Clear();
			Physics.Forget();
			Input.Forget();
			PlayerPrefs.Forget();
			Time.time = 0;
			level = pendingLevel = -1;
			quit = false;
		}

		/// <summary>Drops every root not kept with DontDestroyOnLoad and builds the scene.</summary>
		public static void LoadLevel(int index)
		{
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.keptOnLoad)
					Remove(g);
			Forget();
			pendingLevel = -1;
			level = index;
			framesSinceLoad = 0;
			scenes[index].Value();
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour)
				scripts.Add((MonoBehaviour)c);
		}

		internal static void DestroyLater(Object o, float at)
		{
			toDestroy.Add(new KeyValuePair<Object, float>(o, at));
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
		}

		/// <summary>Marks the object and its children destroyed; Forget then drops them.</summary>
		static void Remove(GameObject g)
		{
			foreach (Transform child in g.transform.children)
				Remove(child.gameObject);
			MarkDestroyed(g);
		}

		static void Forget()
		{
			objects.RemoveAll(g => g.destroyed);
			scripts.RemoveAll(s => s.destroyed);
			foreach (GameObject g in objects)
				g.transform.children.RemoveAll(c => c.destroyed);
		}

		internal static void Call(Action message)
		{
			if (message == null)
				return;
			try { message(); }
			catch (Exception e) { errors.Add(e); Debug.LogException(e); }
		}

		internal static void Call(Action<Collision> message, Collision c)
		{
			if (message != null)
				Call(() => message(c));
		}

		static void Starts()
		{
			for (bool again = true; again; )
			{
				again = false;
				foreach (MonoBehaviour s in scripts.ToArray())
					if (!s.started && s.isActiveAndEnabled)
					{
						s.started = again = true;
						Call(s.start);
					}
			}
		}

		static void Each(Func<MonoBehaviour, Action> message)
		{
			foreach (MonoBehaviour s in scripts.ToArray())
				if (s.started && s.isActiveAndEnabled)
					Call(message(s));
		}

		static void Resume(bool afterFixedUpdate)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
					c.done = true;
				else if (c.afterFixedUpdate == afterFixedUpdate && (afterFixedUpdate || Time.time >= c.resumeAt))
					Call(c.Advance);
			}
			coroutines.RemoveAll(c => c.done);
		}

		/// <summary>Runs one frame; a scene asked for during it loads at its end.</summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			framesSinceLoad++;
			Starts();
			Each(s => s.fixedUpdate);
			Resume(true);
			Physics.Step();
			Each(s => s.update);
			Resume(false);
			List<KeyValuePair<Object, float>> due = toDestroy.FindAll(d => Time.time >= d.Value);
			foreach (KeyValuePair<Object, float> d in due)
			{
				toDestroy.Remove(d);
				if (d.Key is GameObject)
					Remove((GameObject)d.Key);
			}
			if (due.Count > 0)
				Forget();
			Input.EndFrame();
			if (pendingLevel >= 0)
				LoadLevel(pendingLevel);
		}
	}
}
