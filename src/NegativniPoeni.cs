using UnityEngine;

/// <summary>
/// A player's penalty marks; each child is one mark.
/// </summary>
public class NegativniPoeni : MonoBehaviour {

	/// <summary>
	/// Shows the first arg marks and hides the rest; more than there are marks hides them all, as
	/// BrojPobeda does past 10.
	/// </summary>
	public void PodesiNegativnePoene(int arg)
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i < arg && arg <= transform.childCount);
		}
	}

	/// <summary>
	/// Shows every mark, as for a locked hand.
	/// </summary>
	public void PodesiNegativnePoene1()
	{
		PodesiNegativnePoene(transform.childCount);
	}

}
