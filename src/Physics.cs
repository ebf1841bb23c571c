/*
 * Mirrors four UnityEngine.Physics.Raycast overloads but reports no hit while
 * Komunikacija.Chartboost is set, blocking clicks in scripts that call them. Code in the global
 * namespace that writes Physics.Raycast reaches this class, because a type in the enclosing
 * namespace takes precedence over one imported by a using directive.
 */
using UnityEngine;

public class Physics {

	public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
	{
		if (Komunikacija.Chartboost)
		{
			Debug.Log ("blokiran klik zbog chartboost");
			// The real raycast still runs because an out parameter must be assigned before
			// returning; its hit data is filled, but the result is reported as false.
			UnityEngine.Physics.Raycast (ray, out hitInfo, maxDistance);
			return false;
		} 
		else 
		{
			return UnityEngine.Physics.Raycast (ray, out hitInfo, maxDistance);
		}
	}
	
	public static bool Raycast(Ray ray, out RaycastHit hitInfo)
	{
		if (Komunikacija.Chartboost)
		{
			Debug.Log ("blokiran klik zbog chartboost");
			UnityEngine.Physics.Raycast (ray, out hitInfo);
			return false;
		} 
		else 
		{
			return UnityEngine.Physics.Raycast (ray, out hitInfo);
		}
	}

	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
	{
		if (Komunikacija.Chartboost)
		{
			Debug.Log ("blokiran klik zbog chartboost");
			UnityEngine.Physics.Raycast (origin, direction, out hitInfo);
			return false;
		} 
		else 
		{
			return UnityEngine.Physics.Raycast (origin, direction, out hitInfo);
		}
	}

	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
	{
		if (Komunikacija.Chartboost)
		{
			Debug.Log ("blokiran klik zbog chartboost");
			UnityEngine.Physics.Raycast (origin, direction, out hitInfo, maxDistance, layerMask);
			return false;
		} 
		else 
		{
			return UnityEngine.Physics.Raycast (origin, direction, out hitInfo, maxDistance, layerMask);
		}	
	}

}
