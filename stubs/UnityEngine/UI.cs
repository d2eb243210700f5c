// Stand-in for the Unity engine's UI, event system and audio mixer (not Unity itself): they keep
// the values set on them; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { }

	public class Text : Graphic
	{
		public string text = "";
	}

	public class InputField : Behaviour
	{
		public string text = "";
		public Graphic placeholder;
		public bool isFocused;

		public void Select() { isFocused = true; }

		public void ActivateInputField() { isFocused = true; }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();

		public bool SetFloat(string name, float value)
		{
			values[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Scripts name this namespace only; scenes load through Application.</summary>
	public static class SceneManager { }
}
