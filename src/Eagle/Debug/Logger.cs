/*
 * Logs debug messages to the console and, while LogScreenDisplay is set, to an on-screen text area
 * that keeps the latest MaxLines messages. The static methods go through Instance, which on first
 * use creates a GameObject carrying this component and keeps it across scene loads. OnGUI joins
 * the stored lines and draws them with the style built in Awake.
 */
using UnityEngine;

namespace Eagle.Debug
{
	public class Logger : MonoBehaviour
	{
		[SerializeField]
		int MaxLines = 15;
	
		[SerializeField]
		GUIStyle guiStyle = new GUIStyle();
	
		[SerializeField]
		GUIStyleState guiStyleState = new GUIStyleState();
	
		System.Collections.Generic.IList<string> messages = new System.Collections.Generic.List<string>();
		static Logger instance = null;
		public static bool LogScreenDisplay;
		static Logger Instance
		{
			get
			{
				// Unity's bool conversion also treats a destroyed instance as missing, so a new
				// object is created in that case.
				if (!instance)
				{
					GameObject obj = new GameObject("_Eagle Debug Object");
					instance = obj.AddComponent<Logger>();
					DontDestroyOnLoad(instance);
				}
				return instance;
			}
		}
		
		public void Awake ()
		{
			guiStyle.fontSize = 16;
			guiStyle.contentOffset = new Vector2(5.0f, 5.0f);
			guiStyle.padding = new RectOffset(0, 12, 0, -5);
			guiStyleState.textColor = Color.white;
			guiStyleState.background = new Texture2D(1, 1, TextureFormat.ARGB32, true);
			guiStyleState.background.SetPixel(1, 1, new Color(0.2f, 0.2f, 0.2f, 0.6f));
			guiStyleState.background.Apply();
			guiStyle.normal = guiStyleState;
		}
		public static void Write(string text)
		{
			if (LogScreenDisplay) {
				WriteScreen(text);
			}
			WriteConsole(text);
		}

		public static void Write(object obj)
		{
			Write (obj.ToString());
		}
		
		public static void WriteScreen(string message)
		{
			System.Collections.Generic.IList<string> messages = Instance.messages;
			
			messages.Add(message);
			// Trims from the front: with MaxLines at 15, the 16th message pushes out the oldest.
			if (messages.Count > Instance.MaxLines)
			{
				messages.RemoveAt(0);
			}
		}
		
		public static void WriteScreen(object obj)
		{
			WriteScreen (obj.ToString());
		}

		public static void WriteConsole(string message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void WriteConsole(object obj)
		{
			UnityEngine.Debug.Log(obj);
		}
		
		public static void ClearScreen()
		{
			Instance.messages.Clear();
		}
		
		public void OnGUI()
		{
			// Messages are stored only through WriteScreen, which Write calls only while display
			// is on. Direct WriteScreen calls still store lines while display is off.
			if (LogScreenDisplay) {
				string text = string.Empty;
				foreach (string message in Instance.messages)
				{
					text += message + "\n";
				}
				GUILayout.TextArea(text, guiStyle);
			}
		}
	}
}
