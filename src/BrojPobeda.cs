/*
 * For arg up to 10, activates only child arg-1 and leaves the rest unchanged; a larger arg
 * deactivates every child.
 */
using UnityEngine;

public class BrojPobeda : MonoBehaviour 
{
	void Start () 
	{
	}
	
	public void PodesiBrojPobeda(int arg)
	{
		if(arg<=10)
		{
			for(int i=0; i<transform.childCount; i++)
			{
				if(i==(arg-1))
				{
					transform.GetChild(i).gameObject.SetActive(true);
				}
			}
		}
		else
		{
			for(int i=0; i<transform.childCount; i++)
			{
			 		transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
	
}
