// Plain stand-in of Unity's behaviours and player loop, written so the game's scripts run outside Unity; not Unity's code.
// Engine.Tick is the host's part: the one call that Unity itself would make.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Started;
		[NonSerialized] private readonly List<(IEnumerator Routine, int Frame)> m_Coroutines = new List<(IEnumerator, int)>();
		[NonSerialized] private readonly List<(string Method, float Time)> m_Invokes = new List<(string, float)>();

		// Runs to the first yield at once; every yield resumes on the next tick.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) m_Coroutines.Add((routine, Engine.Frame));
		}

		public void Invoke(string methodName, float time) => m_Invokes.Add((methodName, Time.time + time));

		internal void Resume()
		{
			foreach (var coroutine in m_Coroutines.Where(c => c.Frame < Engine.Frame).ToList())
			{
				m_Coroutines.Remove(coroutine);
				if (coroutine.Routine.MoveNext()) m_Coroutines.Add((coroutine.Routine, Engine.Frame));
			}
			foreach (var call in m_Invokes.Where(c => c.Time <= Time.time).ToList())
			{
				m_Invokes.Remove(call);
				Message(call.Method);
			}
		}

		// Messages are found by name, private ones too, as Unity does.
		internal void Message(string method)
		{
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (info != null)
				{
					info.Invoke(this, null);
					return;
				}
			}
		}
	}

	public static class Engine
	{
		internal static readonly List<GameObject> s_Scene = new List<GameObject>();

		internal static int Frame { get; private set; }

		// Each frame: Start once on new active behaviours, Update, coroutines and Invoke calls, then time advances.
		public static void Tick(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame++;
				List<MonoBehaviour> live = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
				foreach (MonoBehaviour behaviour in live.Where(b => !b.m_Started))
				{
					behaviour.m_Started = true;
					behaviour.Message("Start");
				}
				foreach (MonoBehaviour behaviour in live.Where(b => b != null)) behaviour.Message("Update");
				foreach (MonoBehaviour behaviour in live.Where(b => b != null)) behaviour.Resume();
				Time.time += Time.deltaTime;
			}
		}
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
		public static float time { get; internal set; }
	}

	public class WaitForEndOfFrame { }

	public class WaitForFixedUpdate { }
}
