// Stands in for the Unity engine: the transform tree, with position and scale but no rotation.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private Transform _parent;
		internal List<Transform> _children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
		}

		/// <summary>
		/// The list this transform is ordered in: its parent's children, or the scene's roots.
		/// </summary>
		internal List<Transform> Siblings
		{
			get { return _parent == null ? PlayerLoop._roots : _parent._children; }
		}

		public void SetParent( Transform parent )
		{
			Siblings.Remove( this );
			_parent = parent;
			Siblings.Add( this );
		}

		public int childCount
		{
			get { return _children.Count; }
		}

		public Transform GetChild( int index )
		{
			return _children[index];
		}

		public int GetSiblingIndex()
		{
			return Siblings.IndexOf( this );
		}

		public void SetSiblingIndex( int index )
		{
			Siblings.Remove( this );
			Siblings.Insert( index, this );
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex( Siblings.Count - 1 );
		}

		/// <summary>
		/// Undoes the parents' positions and scales, outermost first.
		/// </summary>
		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Matrix4x4 outer = _parent == null ? new Matrix4x4( Vector3.one, Vector3.zero ) : _parent.worldToLocalMatrix;
				Vector3 scale = new Vector3( 1 / localScale.x, 1 / localScale.y, 1 / localScale.z );
				return new Matrix4x4( Vector3.Scale( outer.scale, scale ), Vector3.Scale( outer.offset - localPosition, scale ) );
			}
		}
	}

	public class RectTransform : Transform
	{
	}
}
