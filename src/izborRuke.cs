using UnityEngine;

/// <summary>
/// One player's hand at the table. Its children are the 49 hand images, numbered as
/// kontrolaRuku.OdaberiIPodesiRuke computes them; child 0 of each image is its red overlay.
/// </summary>
public class izborRuke : MonoBehaviour {

	/// <summary>
	/// Shows image kojaRuka and hides the rest. Roles 2 and 3 attack, and the attacking hand is drawn
	/// over the defending one.
	/// </summary>
	public void OdaberiRuku(int kojaRuka, int uloga)
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i == kojaRuka);
		}

		if(uloga == 2 || uloga == 3)
		{
			transform.GetChild(kojaRuka).GetComponent<Renderer>().sortingOrder = 2;
		}
		else
		{
			transform.GetChild(kojaRuka).GetComponent<Renderer>().sortingOrder = 1;
		}
	}

	public void ResetujCrvenilo()
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
		}
	}

	public void CrveniloGore(int kojaRuka)
	{
		Pocrveni(kojaRuka);
	}

	public void CrveniloDole(int kojaRuka)
	{
		Pocrveni(kojaRuka);
	}

	void Pocrveni(int kojaRuka)
	{
		transform.GetChild(kojaRuka).GetChild(0).gameObject.SetActive(true);
	}

}
