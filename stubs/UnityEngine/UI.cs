// Stand-in for the Unity engine (not the engine): the UnityEngine.UI components the scripts use.
namespace UnityEngine.UI
{
	public class CanvasScaler : Behaviour { }
	public class GraphicRaycaster : Behaviour { }
	public class Outline : Behaviour { }
	public class Button : Behaviour { public bool interactable = true; }

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool IsActive () { return enabled && gameObject.activeInHierarchy; }
	}

	public class Image : Graphic { public Sprite sprite; }
	public class Text : Graphic { public string text = string.Empty; }
}
