/*
 * Highlights one flag button in zastave, chosen by the PlayerPrefs int "pomIndeksJezik" (0 when
 * unset) each time the object is enabled. The chosen entry shows child 0, hides child 1 and plays
 * "dugmeAnimLoop"; every other entry does the reverse with the animation stopped.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class zastaveHolder : MonoBehaviour
{
    public GameObject[] zastave;

    void OnEnable()
    {
        int pomIndex = PlayerPrefs.GetInt("pomIndeksJezik");
        PodesiZastave(pomIndex);
    }
    
    /// <summary>
    /// An arg outside the array's range matches no entry, so every flag is shown unselected; each
    /// entry needs two children and an Animation holding that clip.
    /// </summary>
    public void PodesiZastave(int arg)
    {
        for (int i = 0; i < zastave.Length; i++)
        {
            if (i == arg)
            {
                for (int k = 0; k < 2; k++)
                {
                    zastave[i].transform.GetChild(0).gameObject.SetActive(true);
                    UpaliAnimaciju(i);
                    zastave[i].transform.GetChild(1).gameObject.SetActive(false);
                }
                
            }
            else
            {
                for (int k = 0; k < 2; k++)
                {
                    zastave[i].transform.GetChild(0).gameObject.SetActive(false);
                    UgasiAnimaciju(i);
                    zastave[i].transform.GetChild(1).gameObject.SetActive(true);
                }
            }
        }
    }
    private void UpaliAnimaciju(int arg)
    {
        zastave[arg].GetComponent<Animation>()["dugmeAnimLoop"].speed = 1.0f;
        zastave[arg].GetComponent<Animation>().Play("dugmeAnimLoop");
    }

    private void UgasiAnimaciju(int arg)
    {
        zastave[arg].GetComponent<Animation>().Stop("dugmeAnimLoop");
    }

}
