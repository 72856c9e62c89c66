/*
 * The static constructor runs once, before any test, and records every non-constant static field
 * of the three assemblies. The instance constructor, which xUnit runs for every test, writes those
 * values back. Load and Frames drive scenes through the host. Find and Get use Scene.Find, so they
 * also reach inactive objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh game: every static of the game, the stand-ins and the host goes
/// back to its value before the first test, and kept collections are emptied.
/// </summary>
public abstract class GameTest
{
	static readonly Dictionary<FieldInfo, object> start = new Dictionary<FieldInfo, object> ();
	static readonly List<ICollection> empty = new List<ICollection> ();

	static GameTest ()
	{
		foreach (Assembly assembly in new[] { typeof(FBMainMenu).Assembly, typeof(GameObject).Assembly, typeof(Host).Assembly })
			foreach (Type type in assembly.GetTypes ().Where (t => !t.ContainsGenericParameters))
				foreach (FieldInfo f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral) {
						start [f] = f.GetValue (null);
						// Arrays are left out because they have no parameterless instance Clear
						// for the reset below to call.
						if (start [f] is ICollection && !(start [f] is Array) && ((ICollection)start [f]).Count == 0)
							empty.Add ((ICollection)start [f]);
					}
	}

	protected GameTest ()
	{
		// Readonly fields cannot be written back, so their collections are reset only by the Clear
		// loop below.
		foreach (KeyValuePair<FieldInfo, object> field in start)
			if (!field.Key.IsInitOnly)
				field.Key.SetValue (null, field.Value);
		foreach (ICollection collection in empty)
			collection.GetType ().GetMethod ("Clear", Type.EmptyTypes).Invoke (collection, null);
	}

	protected static void Load (string scene, params string[] frames)
	{
		Host.Load (scene);
		Frames (frames);
	}

	protected static void Frames (params string[] frames)
	{
		foreach (string frame in frames)
			Host.Frame (frame);
	}

	protected static GameObject Find (string name)
	{
		return Scene.Find (name);
	}

	protected static T Get<T> (string name) where T : class
	{
		return Scene.Find (name).GetComponent<T> ();
	}

	protected static object Field (object target, string name)
	{
		return target.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue (target);
	}
}
