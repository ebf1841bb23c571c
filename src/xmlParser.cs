/*
 * Fills the Tekstovi meshes from an XML text resource named by the "jezik" pref. Entry pom of
 * brojkeZaTekstove picks which child of the document's first node feeds Tekstovi[pom], and that
 * child's first attribute sets the mesh scale. PromeniJezik runs on every enable and after each Z
 * or X press in Update, which cycles the pref through ImenaLok. Before filling, it swaps fonts and
 * shifts positions for "Tajlandski" and undoes that shift for any other language through the
 * shared BioTaiJezik flag. After filling, "Arapski" text goes through ArabicFixer.
 */
using UnityEngine;
using System.Xml;

public class xmlParser  : MonoBehaviour {

    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;

    TextAsset aset;

    /// <summary>
    /// Child-node indices listed by Tekstovi position. Tekstovi needs at least this many entries,
    /// and every index must exist in each language file.
    /// </summary>
    int[] brojkeZaTekstove = { 1,1, 
                    21,21, 
                    28,28,
4,4,
13,13,
                    5,5,
                    47,47,
                    3,3,

                    37,37,
                    38,38,
                    39,39, 
                    36,36,

                    8,8,
                    8,8,
                    48,48,
                    48,48,

                    30,30,
                    30,30,
                    29,29,
                    29,29,

                    30,30,
                    30,30,
                    29,29,
                    29,29,

                    49,49, 
                    31,31, 
                    31,31, 

                    6,6, 
                    6,6,

                    40,43, 
                    46,45,

                    16,16, 
                    17,17, 
                    15,15, 
                    18,18, 
                    14,14, 
                    32,32, 

                    38,38,
                    32,32,
                    38,38,
                    15,15,
                    15,15,
                    38,38,
                    32,32,
                    38,38,
                    32,32,

                    55,56, 
                    57,59,
                    59,60,
                    60,61,

                    61,12,
                    46,45,
                
                    };

    /// <summary>
    /// Resource names under Resources/Lokalizacija; their order is the Z/X cycling order.
    /// </summary>
    string[] ImenaLok = { 
                    "Engleski", 
                    "Francuski", 
                    "Spanski", 
                    "Ruski", 
                    "Portugalski",
                    "Nemacki", 
                    "Arapski",
                    "Holandski", 
                    "Turski", 
                    "Danski",
                    "Italijanski",
                    "Vijetnamski", 
                    "Malezijski", 
                    "Indonezanski", 
                    "Tajlandski",
                    "Poljski",
                    "Srpski",
                    "Hrvatski",
                    "Grcki",
                    };

    /// <summary>
    /// Cycle position. It starts at 0 whatever language is saved, so the first Z always picks
    /// "Francuski".
    /// </summary>
    int brojPom;

    /// <summary>
    /// True while the Thai offsets are applied to positions; it keeps them from being applied or
    /// undone twice.
    /// </summary>
    bool BioTaiJezik;

	// Use this for initialization
	void OnEnable () {

        PromeniJezik();

	}

    void Update()
    {
            if (Input.GetKeyUp(KeyCode.Z))
        {


       
            brojPom++;
            // Wraps past the last name back to index 0; the X branch wraps below 0 to the last
            // name.
            if (brojPom > ImenaLok.Length - 1)
            {

                brojPom = 0;
            }

            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezikeSve();
        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;

            if (brojPom < 0)
            {

                brojPom = ImenaLok.Length - 1;
            }
               PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
                PromeniJezikeSve();
        	
        }

    }

    public void PromeniJezikeSve()
    {
        // Read only for the log line; PromeniJezik reads the pref again.
        string JezikKojiSeKoristi = PlayerPrefs.GetString("jezik");
        PromeniJezik();

        Debug.Log("Izabran je jezik " + JezikKojiSeKoristi);
    }

    public void PromeniJezik()
    {

        // Falls back to "Engleski" when no language is stored.
        string JezikKojiSeKoristi = PlayerPrefs.GetString("jezik", "Engleski");

        float veliFonta = 1f; 
        Vector3 veli = new Vector3(1, 1, 1);
        // If no resource has this name, aset is null and the next line throws.
        aset = (TextAsset)Resources.Load("Lokalizacija/" + JezikKojiSeKoristi);

        XmlDocument novi = new XmlDocument();
        novi.LoadXml(aset.ToString());
        // Children are addressed by position, so an XML comment node in a file shifts every later
        // index.
        XmlNode baza = novi.FirstChild;

        // A repeated Thai call runs neither branch, so fonts stay and offsets never stack.
        if (JezikKojiSeKoristi == "Tajlandski" && !BioTaiJezik)
        {

           
            PromeniFontZaTai();
            BioTaiJezik = true;
        }
        else if (JezikKojiSeKoristi != "Tajlandski")
        {
            

            // Runs for every non-Thai language. It resets fonts each time but moves texts only
            // after a Thai shift.
            VratiObicanFont();

        }


        for (int pom = 0; pom < brojkeZaTekstove.Length; pom++)
        {

            // Several positions can read the same node; positions 0 and 1 both read child 1.
            Tekstovi[pom].text = baza.ChildNodes[brojkeZaTekstove[pom]].InnerText;


            // The invariant culture reads "0.8" as 0.8 even on a decimal-comma locale, giving
            // scale (0.8, 0.8, 0.8). A node with no attributes throws.
            veliFonta = float.Parse(baza.ChildNodes[brojkeZaTekstove[pom]].Attributes[0].Value, System.Globalization.CultureInfo.InvariantCulture);

            veli.x = veliFonta;
            veli.y = veliFonta;
            veli.z = veliFonta;

            Tekstovi[pom].transform.localScale = veli;

        }

        if (JezikKojiSeKoristi == "Arapski")
        {


            // Runs after the texts are refilled, so the fix is applied to fresh XML text and never
            // to text fixed before.
            SrediArapskiObicni();

        }
    }

    void PromeniFontZaTai()
    {

        // Walks the same positions as PromeniJezik's fill loop, so the font swap covers exactly
        // the meshes that get text.
        for (int i = 0; i < brojkeZaTekstove.Length;i++ )
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
            float pomeraj = 0;
            // The first matching range wins, so branch order decides the offset. This table must
            // stay identical to the one in VratiObicanFont.
            if ((i >= 6 && i <= 9) ||
                 (i >= 62 && i <= 71) ||
                 (i >= 16 && i <= 21) ||
                 (i >= 95 && i <= 98) || i>=61 )
            {
                pomeraj = 0.3f;

            }
            else if (i == 56 || i == 57 || (i >=40 && i<=47) )
            {
                // The shift subtracts the offset, so a negative value raises the text; i = 40
                // moves up 0.4.
                pomeraj = -0.4f;
            }
            else if (i >= 24 && i <= 25)
            {
                pomeraj = 1.2f;
            }
            else if (i >= 26 && i <= 27)
            {
                pomeraj = -1.2f;
            }
            else if ( (i >= 84 && i <= 87) || 
                      (i>=76 && i<=79) ||
                       i==82 || i==83)
            {
                pomeraj = -0.4f;
            }
            else
            {
                // Any index not listed above, such as i = 0, gets this 0.5 offset and drops by
                // 0.5.
                pomeraj = 0.5f;
            }

            // Lowers each text by pomeraj. VratiObicanFont adds the same amount back; for example i
            // = 24 goes down 1.2 and then up 1.2.
            Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y - pomeraj, Tekstovi[i].transform.position.z);

        }
    }

    void VratiObicanFont()
    {

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;

            // Positions move back only after a Thai shift; fonts reset regardless.
            if (BioTaiJezik)
            {

                float pomeraj = 0;
                if ((i >= 6 && i <= 9) ||
                    (i >= 62 && i <= 71) ||
                    (i >= 16 && i <= 21) ||
                    (i >= 95 && i <= 98) || i >= 61)
                {
                    pomeraj = 0.3f;

                }
                else if (i == 56 || i == 57 || (i >= 40 && i <= 47))
                {
                    pomeraj = -0.4f;
                }
                else if (i >= 24 && i <= 25)
                {
                    pomeraj = 1.2f;
                }
                else if (i >= 26 && i <= 27)
                {
                    pomeraj = -1.2f;
                }
                else if ((i >= 84 && i <= 87) ||
                          (i >= 76 && i <= 79) ||
                           i == 82 || i == 83)
                {
                    pomeraj = -0.4f;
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
            // Cleared after the loop so each Thai shift is undone exactly once.
            BioTaiJezik = false;
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            // Reads from Tekstovi rather than the XML, so it depends on PromeniJezik having just
            // refilled them.
            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);

            
        }
    
    }


}
