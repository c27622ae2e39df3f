// Stand-in for the Unity engine's UI (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement):
// the members the game's scripts and the start program use. Nothing is drawn; the start program
// prints what the UI shows and clicks a button by invoking its onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener (Action call) { listeners.Add(call); }
			public void Invoke () { foreach (var call in listeners) call(); }
		}

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene of that build index replaces this one at the end of the frame.</summary>
		public static void LoadScene (int sceneBuildIndex) { Host.LoadNext(sceneBuildIndex); }
	}
}
