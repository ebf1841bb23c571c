/*
 * Loads text the same way as xmlParser but for its own Tekstovi set and index table. On every
 * enable, PromeniJezik loads the resource named by the "jezik" pref. It applies the Thai font and
 * offsets once and undoes them for other languages through BioTaiJezik. It then fills each text
 * and scale from the indexed child node and fixes "Arapski" text last. With no key handling, it
 * refreshes only when re-enabled or when PromeniJezik is called directly.
 */
using UnityEngine;
using System.Xml;

public class xmlParser1 : MonoBehaviour
{

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;

    TextAsset aset;


    /// <summary>
    /// Each child index appears twice, so neighbouring pairs of meshes show the same node's text
    /// and scale.
    /// </summary>
    int[] brojkeZaTekstove = { 
                    22,22,
                    23,23,
                    24,24,
                    25,25, 
                    26,26,
                    27,27,
                    29,29,
                    30,30, 
                    50,50
                    
                    };

    

    bool BioTaiJezik;

    // Use this for initialization
    void OnEnable()
    {

        PromeniJezik();

    }


    public void PromeniJezik()
    {

        // There is no fallback, so "jezik" must already be stored before this object is enabled,
        // for example by PodesiJezikIzEklipsa.
        string JezikKojiSeKoristi = PlayerPrefs.GetString("jezik");

        float veliFonta = 1f;
        Vector3 veli = new Vector3(1, 1, 1);
        // If no resource has this name, aset is null and the parse below throws.
        aset = (TextAsset)Resources.Load("Lokalizacija/" + JezikKojiSeKoristi);

        XmlDocument novi = new XmlDocument();
        novi.LoadXml(aset.ToString());
        XmlNode baza = novi.FirstChild;

        // A repeated Thai call leaves fonts and positions alone, so offsets never stack.
        if (JezikKojiSeKoristi == "Tajlandski" && !BioTaiJezik)
        {


            PromeniFontZaTai();
            BioTaiJezik = true;
        }
        else if (JezikKojiSeKoristi != "Tajlandski")
        {


            VratiObicanFont();

        }

      
        for (int pom = 0; pom < brojkeZaTekstove.Length; pom++)
        {

            Tekstovi[pom].text = baza.ChildNodes[brojkeZaTekstove[pom]].InnerText;


            // The first attribute, parsed with the invariant culture, sets a uniform scale: "1.2"
            // gives (1.2, 1.2, 1.2).
            veliFonta = float.Parse(baza.ChildNodes[brojkeZaTekstove[pom]].Attributes[0].Value, System.Globalization.CultureInfo.InvariantCulture);

            veli.x = veliFonta;
            veli.y = veliFonta;
            veli.z = veliFonta;

            Tekstovi[pom].transform.localScale = veli;

        }

        if (JezikKojiSeKoristi == "Arapski")
        {


            // Runs after filling, so the fix is applied to fresh XML text.
            SrediArapskiObicni();

        }
    }

    void PromeniFontZaTai()
    {

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
            float pomeraj = 0;
            // This offset table must match the one in VratiObicanFont. For example, i = 16 goes
            // down 0.4 here and back up 0.4 there.
            if ((i >= 14 && i <= 15) ||
                 (i == 0 || i == 3 || i == 4 || i == 6 || i == 8 || i == 11))
            {
                // Subtracting a negative value lifts these texts; i = 3 moves up 0.5.
                pomeraj = -.5f;

            }
            else if (i == 16 ||
                     i == 17)
            {
                pomeraj = 0.4f;
            }
           
            else
            {
                // Any other index, such as i = 1, drops 0.5.
                pomeraj = 0.5f;
            }

            Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y - pomeraj, Tekstovi[i].transform.position.z);

        }
    }

    void VratiObicanFont()
    {

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;

            // Positions are undone only after a Thai shift; fonts reset every time.
            if (BioTaiJezik)
            {

                float pomeraj = 0;
                if ((i >= 14 && i <= 15) ||
                     (i == 0 || i == 3 || i == 4 || i == 6 || i == 8 || i == 11))
                {
                    pomeraj = -.5f;

                }
                else if (i == 16 ||
                         i == 17)
                {
                    pomeraj = 0.4f;
                }

                else
                {
                    pomeraj = 0.5f;
                }

                Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y + pomeraj, Tekstovi[i].transform.position.z);
            }

        }

        if (BioTaiJezik)
        {
            // Cleared so each shift is undone exactly once.
            BioTaiJezik = false;
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            // Works on the text PromeniJezik has just set from the XML.
            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);


        }

    }


}
