/*
 * Plays, stops and pauses the Zvuci AudioSources by index. PustiLoop plays only while the "muzika"
 * pref is "ukljucena", and PustiZvuk only while "zvuk" is. Stopping and pausing always work.
 */
using UnityEngine;

public class kontrolaZvuka : MonoBehaviour
{

    public AudioSource[] Zvuci;

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public void PustiLoop(int zvuk)
    {


        // Skips a source that is already playing, so repeated calls never restart it.
        if (PlayerPrefs.GetString("muzika") == "ukljucena" && !Zvuci[zvuk].isPlaying)
        {

            Zvuci[zvuk].Play();
        }
    }

    public void ZaustaviLoop(int zvuk)
    {

        Zvuci[zvuk].Stop();
    }

    public void PauzirajLoop(int zvuk)
    {


        Zvuci[zvuk].Pause();
    }

    public void PustiZvuk(int zvuk)
    {


        if (PlayerPrefs.GetString("zvuk") == "ukljucena" && !Zvuci[zvuk].isPlaying)
        {
            Zvuci[zvuk].Play();
        }
    }

    public void ZaustaviZvuk(int zvuk)
    {
        Zvuci[zvuk].Stop();
    }

}
