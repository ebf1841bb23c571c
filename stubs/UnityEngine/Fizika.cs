// Stand-in for the Unity engine (UnityEngine): orthographic cameras, the screen and raycasts against
// box colliders, with only the members that the project's scripts call.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, -1);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, -1);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, -1);
		}

		/// <summary>
		/// The nearest enabled BoxCollider of an active object that the ray enters within
		/// maxDistance; the layer mask is not used.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float najblizi = float.PositiveInfinity;
			// Only BoxCollider counts, the layer mask is ignored, and the box takes no rotation or
			// scale from its object, unlike Unity.
			foreach (GameObject g in Domacin.AktivniObjekti())
			{
				BoxCollider k = g.GetComponent<BoxCollider>();
				if (k == null || !k.enabled)
				{
					continue;
				}
				float d = Ulaz(origin, direction, g.transform.position + k.center, k.size);
				if (d <= maxDistance && d < najblizi)
				{
					najblizi = d;
					hitInfo.collider = k;
				}
			}
			return hitInfo.collider != null;
		}

		static float Ulaz(Vector3 o, Vector3 d, Vector3 c, Vector3 s)
		{
			float[] po = { o.x, o.y, o.z }, pd = { d.x, d.y, d.z }, pc = { c.x, c.y, c.z }, ps = { s.x, s.y, s.z };
			// Entry starts at 0, so a ray whose origin is inside a box hits it at distance 0,
			// where Unity reports no hit.
			float ulaz = 0, izlaz = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float min = pc[i] - Math.Abs(ps[i]) / 2, max = pc[i] + Math.Abs(ps[i]) / 2;
				if (pd[i] == 0)
				{
					if (po[i] < min || po[i] > max)
					{
						return float.PositiveInfinity;
					}
					continue;
				}
				float t1 = (min - po[i]) / pd[i], t2 = (max - po[i]) / pd[i];
				ulaz = Math.Max(ulaz, Math.Min(t1, t2));
				izlaz = Math.Min(izlaz, Math.Max(t1, t2));
			}
			return ulaz <= izlaz ? ulaz : float.PositiveInfinity;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1080 by 1920, whereas Unity reports the real display size.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>
	/// An orthographic camera looking along +z: a screen pixel maps to world units through
	/// orthographicSize, half the view's height.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		float Jedinica
		{
			get { return 2 * orthographicSize / Screen.height; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 k = transform.position;
			return new Vector3(k.x + (position.x - Screen.width / 2f) * Jedinica, k.y + (position.y - Screen.height / 2f) * Jedinica, k.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 tacka = ScreenToWorldPoint(position);
			tacka.z = transform.position.z;
			return new Ray(tacka, Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 k = transform.position;
			return new Vector3((position.x - k.x) / Jedinica + Screen.width / 2f, (position.y - k.y) / Jedinica + Screen.height / 2f, position.z - k.z);
		}
	}
}
