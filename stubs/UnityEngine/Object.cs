// Stands in for the Unity engine: objects, components and behaviours, with no renderer.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies a prefab's components onto a new root object and wakes it at once, as Unity does.
		/// </summary>
		public static GameObject Instantiate( GameObject original )
		{
			GameObject clone = new GameObject( original.name + "(Clone)" );
			foreach ( Component component in original._components )
			{
				Component copy = (Component)component.MemberwiseClone();
				copy._gameObject = clone;
				copy._awake = false;
				copy._started = false;
				clone._components.Add( copy );
			}
			PlayerLoop.Wake( clone.transform );
			return clone;
		}

		/// <summary>
		/// No scene is ever unloaded here, so every object already lives until it is destroyed.
		/// </summary>
		public static void DontDestroyOnLoad( Object target )
		{
		}

		public static void Destroy( Object target )
		{
			( (GameObject)target ).DestroyTree();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> _components = new List<Component>();
		private bool _active = true;
		internal bool _destroyed;

		public Transform transform { get; private set; }

		public GameObject( string name )
		{
			this.name = name;
			transform = new RectTransform();
			transform._gameObject = this;
			transform.SetParent( null );
		}

		public bool activeSelf
		{
			get { return _active; }
		}

		internal bool activeInHierarchy
		{
			get { return _active && !_destroyed && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
		}

		/// <summary>
		/// Once the loop runs, an object that comes on wakes its components at once, as in Unity.
		/// </summary>
		public void SetActive( bool value )
		{
			_active = value;
			if ( value && PlayerLoop._running )
			{
				PlayerLoop.Wake( transform );
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component._gameObject = this;
			_components.Add( component );
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			if ( transform is T )
			{
				return transform as T;
			}
			foreach ( Component component in _components )
			{
				if ( component is T )
				{
					return component as T;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds an active object by name anywhere in the scene.
		/// </summary>
		public static GameObject Find( string name )
		{
			foreach ( GameObject gameObject in PlayerLoop.ActiveObjects() )
			{
				if ( gameObject.name == name )
				{
					return gameObject;
				}
			}
			return null;
		}

		internal void DestroyTree()
		{
			for ( int i = transform.childCount - 1; i >= 0; i-- )
			{
				transform.GetChild( i ).gameObject.DestroyTree();
			}
			foreach ( Component component in _components )
			{
				if ( component._awake )
				{
					PlayerLoop.Send( component, "OnDestroy" );
				}
			}
			_destroyed = true;
			transform.Siblings.Remove( transform );
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;
		internal bool _awake;
		internal bool _started;

		public GameObject gameObject
		{
			get { return _gameObject; }
		}

		public Transform transform
		{
			get { return _gameObject.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return _gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}
}
