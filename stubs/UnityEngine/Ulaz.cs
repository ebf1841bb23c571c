// Stand-in for the Unity engine (UnityEngine): touch, mouse and key input, which the host sets for
// each frame through Domacin.PostaviUlaz and PustiTaster.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public enum KeyCode
	{
		Escape,
		X,
		Z
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;

		public Touch(int fingerId, Vector2 position, TouchPhase phase)
		{
			this.fingerId = fingerId;
			this.position = position;
			this.phase = phase;
		}
	}

	public static class Input
	{
		static Touch[] dodiri = new Touch[0];
		static bool misDole, misGore;
		static Vector3 mis;
		static readonly HashSet<KeyCode> pusteni = new HashSet<KeyCode>();

		public static int touchCount
		{
			get { return dodiri.Length; }
		}

		public static Touch[] touches
		{
			get { return (Touch[])dodiri.Clone(); }
		}

		public static Touch GetTouch(int index)
		{
			return dodiri[index];
		}

		public static Vector3 mousePosition
		{
			get { return mis; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && misDole;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && misGore;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return pusteni.Contains(key);
		}

		/// <summary>
		/// Host side: the touches of the next frame; the first one also acts as the mouse, as on a
		/// phone.
		/// </summary>
		public static void PostaviUlaz(params Touch[] noviDodiri)
		{
			dodiri = noviDodiri;
			if (noviDodiri.Length > 0)
			{
				mis = noviDodiri[0].position;
				misDole = noviDodiri[0].phase == TouchPhase.Began;
				misGore = noviDodiri[0].phase == TouchPhase.Ended;
			}
		}

		/// <summary>
		/// Host side: a key released in the next frame.
		/// </summary>
		public static void PustiTaster(KeyCode key)
		{
			pusteni.Add(key);
		}

		internal static void Ocisti()
		{
			dodiri = new Touch[0];
			misDole = misGore = false;
			pusteni.Clear();
		}
	}
}
