// Stand-in for the Unity engine's host loop: the static world of objects, the Awake/Start/Update
// life cycle, coroutines and level scene loading. The host (the start, the tests) builds a scene,
// calls Awake, then runs frames; nothing is simulated or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int queuedFrame;
		}

		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> toAwake = new List<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static List<Routine> routines = new List<Routine>();
		static bool buildingLevel;
		static int frameCount;

		// host: builds the named level scene when Application.LoadLevelAsync asks for it
		public static Action<string> LevelSceneBuilder;

		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeInHierarchy); } }

		internal static void Register(GameObject gameObject)
		{
			gameObject.levelScene = buildingLevel;
			objects.Add(gameObject);
		}

		internal static void Created(Component component)
		{
			toAwake.Add(component);
		}

		static void Call(Component component, string methodName, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, AnyInstance, null, args.Select(a => a.GetType()).ToArray(), null);
			try
			{
				method?.Invoke(component, args);
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException);
			}
		}

		// As in Unity, a script's exception is logged and the frame goes on.
		static void Log(Exception e)
		{
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
		}

		// host: runs Awake on every component created since the last call, in creation order
		public static void Awake()
		{
			while (toAwake.Count > 0)
			{
				Component component = toAwake[0];
				toAwake.RemoveAt(0);
				Call(component, "Awake");
			}
		}

		static bool Runs(Component component)
		{
			return !component.gameObject.destroyed && component.gameObject.activeInHierarchy && (!(component is Behaviour) || ((Behaviour)component).enabled);
		}

		// host: one frame of 1/30 s: Start, Update, then the coroutines that are due
		public static void Frame()
		{
			Awake();
			frameCount++;
			Time.time += Time.deltaTime;
			Input.down.Clear();
			Input.down.UnionWith(Input.pressed);
			Input.pressed.Clear();
			List<Component> behaviours = objects.SelectMany(o => o.components).Where(c => c is MonoBehaviour).ToList();
			foreach (Component component in behaviours.Where(Runs).ToList())
			{
				if (started.Add(component))
				{
					Call(component, "Start");
				}
			}
			foreach (Component component in behaviours.Where(Runs).ToList())
			{
				Call(component, "Update");
			}
			List<Routine> due = routines;
			routines = new List<Routine>();
			foreach (Routine routine in due)
			{
				if (routine.owner.gameObject.destroyed)
				{
					continue;
				}
				if (routine.queuedFrame == frameCount || routine.resumeAt > Time.time + 0.0001f)
				{
					routines.Add(routine);
					continue;
				}
				Step(routine);
			}
			Input.down.Clear();
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
		}

		static void Step(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
				{
					return;
				}
			}
			catch (Exception e)
			{
				Log(e);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			routine.queuedFrame = frameCount;
			routines.Add(routine);
		}

		// host: calls the named method, any visibility, on every component that has it, as SendMessage does
		public static void SendMessage(string methodName, params object[] args)
		{
			foreach (Component component in objects.SelectMany(o => o.components).ToList())
			{
				Call(component, methodName, args);
			}
		}

		internal static void LoadLevel(string levelName)
		{
			foreach (GameObject gameObject in objects.Where(o => o.levelScene))
			{
				gameObject.isDestroyed = true;
			}
			objects.RemoveAll(o => o.levelScene);
			buildingLevel = true;
			try
			{
				LevelSceneBuilder(levelName);
			}
			finally
			{
				buildingLevel = false;
			}
			Awake();
		}

		// host: empties the world so that a fresh scene can be built
		public static void Clear()
		{
			objects.ForEach(o => o.isDestroyed = true);
			objects.Clear();
			toAwake.Clear();
			started.Clear();
			routines.Clear();
			Input.pressed.Clear();
			Input.down.Clear();
			Input.axes.Clear();
			Time.time = 0;
			Application.quit = false;
			Application.loadedLevelName = "";
			AudioListener.pause = false;
			AudioListener.volume = 1;
			Social.Clear();
		}
	}
}
