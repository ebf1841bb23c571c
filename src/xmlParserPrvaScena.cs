/*
 * Loads a localization XML chosen by the PlayerPrefs key "jezik" from Resources, and writes
 * selected node texts and scales into the TextMesh array. PromeniJezik runs on each enable, and
 * after every Z key press, which steps through ImenaLok and saves the new name first. Font
 * swapping keys off the "Tajlandski" name, with BioTaiJezik tracking whether the lowered position
 * is in effect, and "Arapski" text is reshaped last.
 */
using System.Xml;
using UnityEngine;
using ArabicSupport;


public class xmlParserPrvaScena : MonoBehaviour
{
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;
    
    public TextMesh[] Tekstovi;
    TextAsset aset;
    int brojPom;
    bool BioTaiJezik;
    /// <summary>
    /// Child indices into the root node, one per TextMesh, so Tekstovi needs at least this many
    /// entries.
    /// </summary>
    int[] brojkeZaTekstove = new int[] {58, 58, 58};
    string[] ImenaLok = new string[] {"Engleski","Francuski","Spanski"
                                        ,"Ruski","Portugalski","Nemacki","Arapski"
                                        ,"Holandski","Turski","Danski","Italijanski",
                                        "Vijetnamski", "Malezijski",
                                        "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Grcki"};
    private void Start()
    {
        
    }

    private void OnEnable() 
    {
        PromeniJezik();    
    }


    public void PromeniJezik()
    {
        
        string pomString = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("*************************** Jezik je *************************** " + pomString);
        float skaliranje=1f;
        Vector3 skalaVektor = new Vector3(1f,1f, 1f);

        // The path is "Lokalizacija/" plus the stored name with no extension, e.g.
        // Lokalizacija/Engleski; a missing asset leaves aset null and the next call throws.
        aset = (TextAsset)Resources.Load("Lokalizacija/" + pomString);

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        
        // FirstChild is taken as the element holding the text nodes, so the file should begin with
        // that element rather than with a declaration.
        XmlNode Rootnode = doc.FirstChild;
        //DODAVANJE FONTA ULTIMATIVNO
        if (pomString == "Tajlandski" && !BioTaiJezik)
        {
            // Switches only on the first "Tajlandski" load; if BioTaiJezik is already set, neither
            // branch runs, and the font and shifted positions stay as they are.
            PromeniFontZaTai();
            BioTaiJezik = true;
        }
        else if(pomString != "Tajlandski" )
        {
            VratiObicanFont();
        }
        
        
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = Rootnode.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // The first attribute of each node holds the scale, written with a dot whatever the
            // device's number format.
            skaliranje = float.Parse(Rootnode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value, System.Globalization.CultureInfo.InvariantCulture);
            skalaVektor.x = skaliranje;
            skalaVektor.y = skaliranje;
            skalaVektor.z = skaliranje;
            Tekstovi[i].transform.localScale = skalaVektor;
        }
        
        if (pomString == "Arapski")
        {
            // Runs after the loop so it reshapes the freshly loaded text; run before the loop, its
            // result would be overwritten.
            SrediArapskiObicni();
        }
    }
    private void PromeniFontZaTai() 
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
            float pomeraj = 0.4f;
            // Texts drop 0.4 world units for the Thai font; VratiObicanFont raises them by the
            // same amount to undo it.
            Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x,Tekstovi[i].transform.position.y - pomeraj,Tekstovi[i].transform.position.z);

        }
    }
     private void VratiObicanFont() 
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
            // Raises the texts only when the drop was applied, so repeated switches between other
            // names don't move them.
            if (BioTaiJezik)
            {
                float pomeraj = 0.4f;
                Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x,Tekstovi[i].transform.position.y + pomeraj,Tekstovi[i].transform.position.z);
            }
        }
        if (BioTaiJezik)
        {
            BioTaiJezik = false;
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text); // MOZE I OVAKO DA SE STAMPA NA NORMALNOM UNITI FONTU 
        }
    }

    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Z)) 
        {
            brojPom++;
            // ImenaLok has 19 names, so index 18 wraps to 0; brojPom starts at 0 whatever is
            // stored, so the first press selects Francuski.
            if (brojPom > ImenaLok.Length-1)
            {
                brojPom = 0;
            }
            PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
            PromeniJezik();
        }
    }
}
