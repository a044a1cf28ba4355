/*
 * Fills each Text in texts from the English or Indonesia array by matching index, using Indonesia
 * whenever the saved language is not "English".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LanguageTranslator : MonoBehaviour
{
    public string[] English;
    public string[] Indonesia;
    public Text[] texts;

    // Start is called before the first frame update
    void Start()
    {
        Scene scene = SceneManager.GetActiveScene();
        int day = PlayerPrefs.GetInt("CurrentDay", 1);
        
        if (PlayerPrefs.GetString("Language") == "English")
        {
            for (int i = 0; i < English.Length; i++)
            {
                texts[i].text = English[i];
            }

            // In the Phone scene, texts 0, 5, 10 and 15 take day-based entries instead; day 3
            // picks indices 2, 7, 12 and 17, so each of those texts reads from its own group of
            // five.
            if (scene.name == "Phone")
            {
                texts[0].text = English[day-1];
                texts[5].text = English[day+4];
                texts[10].text = English[day+9];
                texts[15].text = English[day+14];
            }
        }
        else
        {
            for (int i = 0; i < Indonesia.Length; i++)
            {
                texts[i].text = Indonesia[i];
            }

            if (scene.name == "Phone")
            {
                texts[0].text = Indonesia[day-1];
                texts[5].text = Indonesia[day+4];
                texts[10].text = Indonesia[day+9];
                texts[15].text = Indonesia[day+14];
            }
        }
    }
}
