// Stands in for the Unity engine's player loop: the scene's roots and one fixed step at a time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static List<Transform> _roots = new List<Transform>();
		internal static bool _running;

		/// <summary>
		/// Advances the scene by one fixed step: Awake, Start once, FixedUpdate, then Update, on
		/// active objects and enabled behaviours only.
		/// </summary>
		public static void Step()
		{
			_running = true;
			List<Component> components = new List<Component>();
			foreach ( GameObject gameObject in ActiveObjects() )
			{
				components.AddRange( gameObject._components );
			}
			foreach ( Component component in components )
			{
				Wake( component );
			}
			foreach ( string method in new[] { "Start", "FixedUpdate", "Update" } )
			{
				foreach ( Component component in components )
				{
					Behaviour behaviour = component as Behaviour;
					if ( behaviour == null || !behaviour.enabled || !component.gameObject.activeInHierarchy )
					{
						continue;
					}
					if ( method == "Start" )
					{
						if ( component._started )
						{
							continue;
						}
						component._started = true;
					}
					Send( component, method );
				}
			}
		}

		/// <summary>
		/// Destroys every object, so each OnDestroy runs, and leaves an empty scene.
		/// </summary>
		public static void Clear()
		{
			while ( _roots.Count > 0 )
			{
				Object.Destroy( _roots[0].gameObject );
			}
			_running = false;
		}

		internal static List<GameObject> ActiveObjects()
		{
			List<GameObject> found = new List<GameObject>();
			Collect( _roots, found );
			return found;
		}

		private static void Collect( List<Transform> transforms, List<GameObject> found )
		{
			foreach ( Transform transform in transforms.ToArray() )
			{
				if ( transform.gameObject.activeSelf )
				{
					found.Add( transform.gameObject );
					Collect( transform._children, found );
				}
			}
		}

		internal static void Wake( Transform root )
		{
			List<GameObject> found = new List<GameObject>();
			Collect( new List<Transform> { root }, found );
			foreach ( GameObject gameObject in found )
			{
				gameObject._components.ForEach( Wake );
			}
		}

		private static void Wake( Component component )
		{
			if ( !component._awake && component.gameObject.activeInHierarchy )
			{
				component._awake = true;
				Send( component, "Awake" );
			}
		}

		/// <summary>
		/// Calls a message method such as Update by name, public or private, the most-derived
		/// declaration first.
		/// </summary>
		internal static void Send( Component component, string method )
		{
			for ( Type type = component.GetType(); type != null; type = type.BaseType )
			{
				MethodInfo info = type.GetMethod( method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes );
				if ( info != null )
				{
					info.Invoke( component, null );
					return;
				}
			}
		}
	}

	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime = 0.02f;
	}
}
