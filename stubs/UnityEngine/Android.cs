// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject). The Android
// activity around Unity is a host program and is not rebuilt: a call on currentActivity prints one
// line and goes to the host (Domacin.NaPozivAktivnosti), which answers through
// Domacin.PosaljiPoruku as UnitySendMessage would.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string imeKlase;

		public AndroidJavaObject(string className)
		{
			imeKlase = className;
		}

		public void Call(string methodName, params object[] args)
		{
			string poziv = methodName + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")";
			Domacin.Izlaz.WriteLine("aktivnost: " + poziv);
			Domacin.PoziviAktivnosti.Add(poziv);
			if (Domacin.NaPozivAktivnosti != null)
			{
				Domacin.NaPozivAktivnosti(methodName, args);
			}
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		/// <summary>
		/// Only UnityPlayer.currentActivity is there: the activity's stand-in.
		/// </summary>
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (imeKlase == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject))
			{
				return (FieldType)(object)new AndroidJavaObject("currentActivity");
			}
			throw new InvalidOperationException("nema polja " + imeKlase + "." + fieldName);
		}
	}
}
