// Stand-in for Unity's UI (UnityEngine.UI): Image, Text and Button, with only the members that src/ calls,
// plus the wiring that a prefab gives a button (onClick) and a panel's raycastTarget (see Engine.Pressable).
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public bool raycastTarget;	// a full-screen panel: it covers the buttons drawn before it
	}

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Image image;
		public System.Action onClick;	// the method that the prefab wires to it
	}
}
