/*
 * Clears all saved progress while keeping the language setting, then returns to the main menu
 * after 115 seconds of credits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Credits : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The language is read before DeleteAll so the choice survives; with no saved value it
        // becomes "English".
        string language = PlayerPrefs.GetString("Language", "English");
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Language", language);
        StartCoroutine(CreditSeq());
    }

    IEnumerator CreditSeq()
    {
        yield return new WaitForSeconds(115);
        SceneManager.LoadScene("MainMenu");
    }
}
