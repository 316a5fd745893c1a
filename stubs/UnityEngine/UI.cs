// Stands in for the Unity engine's UI, events and drag input: plain data, drawn by nothing.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color;
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}

	public class InputField : MonoBehaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private UnityAction _listeners;

		public void AddListener( UnityAction call )
		{
			_listeners += call;
		}

		public void Invoke()
		{
			if ( _listeners != null )
			{
				_listeners();
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector3 position;
	}

	public interface IBeginDragHandler
	{
		void OnBeginDrag( PointerEventData eventData );
	}

	public interface IDragHandler
	{
		void OnDrag( PointerEventData eventData );
	}

	public interface IEndDragHandler
	{
		void OnEndDrag( PointerEventData eventData );
	}
}
