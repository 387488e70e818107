/*
 * Keeps a store screen in step with saved purchases. Every frame it reads one PlayerPrefs integer
 * per character, where a value of 1 marks it owned. An owned character's button is made
 * non-interactable and its dollar sign hidden. Any other value, including a missing key read as 0,
 * leaves it buyable. The public Buy methods only activate the matching object; no PlayerPrefs key
 * is written here.
 */
using UnityEngine;

public class StoreController : MonoBehaviour
{
    /// <summary>
    /// Objects activated by the Buy methods, one per character, in the same order as the button
    /// fields below.
    /// </summary>
    public GameObject body1Lovelace;
    public GameObject body2Archimedes;
    public GameObject body3Franklin;
    public GameObject body4lWu;
    public GameObject body5Germain;
    public GameObject body6Feynman;
    public GameObject body7Maxwell;
    public GameObject body8Einstein;
    public GameObject body9Descartes;
    public GameObject body10Kepler;
    public GameObject body11Planck;
    public GameObject body12Curie;
    public GameObject ch2Newton;
    public GameObject ch3Laplace;

    /// <summary>
    /// Store buttons whose Button component is toggled in Update; each pairs with the PlayerPrefs
    /// key named in its block.
    /// </summary>
    public GameObject body1;
    public GameObject body2;
    public GameObject body3;
    public GameObject body4;
    public GameObject body5;
    public GameObject body6;
    public GameObject body7;
    public GameObject body8;
    public GameObject body9;
    public GameObject body10;
    public GameObject body11;
    public GameObject body12;
    public GameObject ch2;
    public GameObject ch3;

    /// <summary>
    /// Needs 14 entries: indices 0 to 11 follow body1 to body12, 12 goes with ch2 and 13 with ch3.
    /// </summary>
    public GameObject[] dollarSign;

    // Update is called once per frame
    void Update()
    {
        // State is rewritten every frame, not only on change, so a purchase recorded in
        // PlayerPrefs shows up on the next frame without any call into this class.
        if(PlayerPrefs.GetInt("Lovelace") == 1)
        {
            body1.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[0].SetActive(false);
        }
        else
        {
            // The else branch also re-enables the button, so setting the key back to 0 makes the
            // character buyable again.
            body1.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[0].SetActive(true);
        }
        // Each block follows one pattern: bodyN uses dollarSign[N-1], so Archimedes pairs body2
        // with index 1.
        if(PlayerPrefs.GetInt("Archimedes") == 1)
        {
            body2.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[1].SetActive(false);
        }
        else
        {
            body2.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[1].SetActive(true);
        }
        if(PlayerPrefs.GetInt("Franklin") == 1)
        {
            body3.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[2].SetActive(false);
        }
        else
        {
            body3.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[2].SetActive(true);
        }
        // The Wu key pairs with the body4 button and the body4lWu object.
        if(PlayerPrefs.GetInt("Wu") == 1)
        {
            body4.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[3].SetActive(false);
        }
        else
        {
            body4.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[3].SetActive(true);
        }
        if(PlayerPrefs.GetInt("Germain") == 1)
        {
            body5.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[4].SetActive(false);
        }
        else
        {
            body5.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[4].SetActive(true);
        }
        if(PlayerPrefs.GetInt("Feynman") == 1)
        {
            body6.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[5].SetActive(false);
        }
        else
        {
            body6.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[5].SetActive(true);
        }
        if(PlayerPrefs.GetInt("Maxwell") == 1)
        {
            body7.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[6].SetActive(false);
        }
        else
        {
            body7.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[6].SetActive(true);
        }
        if(PlayerPrefs.GetInt("Einstein") == 1)
        {
            body8.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[7].SetActive(false);
        }
        else
        {
            body8.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[7].SetActive(true);
        }
        if(PlayerPrefs.GetInt("Descartes") == 1)
        {
            body9.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[8].SetActive(false);
        }
        else
        {
            body9.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[8].SetActive(true);
        }
        if(PlayerPrefs.GetInt("Kepler") == 1)
        {
            body10.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[9].SetActive(false);
        }
        else
        {
            body10.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[9].SetActive(true);
        }
        if(PlayerPrefs.GetInt("Planck") == 1)
        {
            body11.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[10].SetActive(false);
        }
        else
        {
            body11.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[10].SetActive(true);
        }
        if(PlayerPrefs.GetInt("Curie") == 1)
        {
            body12.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[11].SetActive(false);
        }
        else
        {
            body12.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[11].SetActive(true);
        }
        // Newton is checked before Laplace, and its key also gates the ch3 block below.
        if(PlayerPrefs.GetInt("Newton") == 1)
        {
            ch2.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[12].SetActive(false);
        }
        else
        {
            ch2.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[12].SetActive(true);
        }
        // ch3 unlocks only after Newton is bought: Newton 1 and Laplace 0 makes it buyable, while
        // Newton 0 disables it and hides its dollar sign even though Laplace is not owned.
        if(PlayerPrefs.GetInt("Laplace") == 1 || PlayerPrefs.GetInt("Newton") != 1)
        {
            ch3.GetComponent<UnityEngine.UI.Button>().interactable = false;
            dollarSign[13].SetActive(false);
        }
        else
        {
            ch3.GetComponent<UnityEngine.UI.Button>().interactable = true;
            dollarSign[13].SetActive(true);
        }
    }

    /// <summary>
    /// Only shows body1Lovelace; the button stays enabled until the Lovelace key reads 1.
    /// </summary>
    public void BuyBody1Lovelace(){
        body1Lovelace.SetActive(true);
    }
    public void BuyBody2Archimedes(){
        body2Archimedes.SetActive(true);
    }
    public void BuyBody3Franklin(){
        body3Franklin.SetActive(true);
    }
    public void BuyBody4Wu(){
        // Activates body4lWu, the object paired with the Wu key.
        body4lWu.SetActive(true);
    }
    public void BuyBody5Germain(){
        body5Germain.SetActive(true);
    }
    public void BuyBody6Feynman(){
        body6Feynman.SetActive(true);
    }
    public void BuyBody7Maxwell(){
        body7Maxwell.SetActive(true);
    }
    public void BuyBody8Einstein(){
        body8Einstein.SetActive(true);
    }
    public void BuyBody9Descartes(){
        body9Descartes.SetActive(true);
    }
    public void BuyBody10Kepler(){
        body10Kepler.SetActive(true);
    }
    public void BuyBody11Planck(){
        body11Planck.SetActive(true);
    }
    public void BuyBody12Curie(){
        body12Curie.SetActive(true);
    }
    /// <summary>
    /// Shows ch2Newton; ch3 stays locked until the Newton key is 1.
    /// </summary>
    public void BuyCH2Newton(){
        ch2Newton.SetActive(true);
    }
    /// <summary>
    /// Update leaves the ch3 button interactable only when Newton is owned and Laplace is not.
    /// </summary>
    public void BuyCH3Laplace(){
        ch3Laplace.SetActive(true);
    }
}
