/*
 * Loads the day's objectives from a JSON resource and lists those for the selected character in
 * the chosen language. It removes them as other components report a matching condition string.
 * finishedObjective holds the objectives still open; once it is empty, the next-day control
 * appears. StartNextDay plays an outro, clears saved prefs except language and character, and then
 * loads the next day or, after day 5, the credits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Notes : MonoBehaviour
{
    /// <summary>
    /// One objective: Eng and Ind texts, SelectedGirl set to "Any" or a character name, and the
    /// Condition string that UpdateObjective matches.
    /// </summary>
    [System.Serializable]
    public class NoteList
    {
        public string Eng;
        public string Ind;
        public string SelectedGirl;
        public string Condition;
    }

    [System.Serializable]
    public class NotesList
    {
        public NoteList[] Objectives;
    }

    public TextMeshProUGUI noteText;

    public NotesList objectivesList = new NotesList();

    /// <summary>
    /// Open objectives, stored by their displayed text in the active language; Remove matches on
    /// that text.
    /// </summary>
    public List<string> finishedObjective = new List<string>();

    public TextAsset textJSON;

    public string ObjectivesString = "";

    public GameObject nextDay;
    public Animator Notification;
    public AudioSource Audio;
    public int currentDay;
    public Qwiqqer qwiqqer;
    public Text objText;
    public Animator Outro;

    void Start()
    {
        nextDay.SetActive(false);
        currentDay = PlayerPrefs.GetInt("CurrentDay", 1);
        string SelectedGirl = PlayerPrefs.GetString("SelectedGirl");
        // Path comes from the day, so day 3 loads Objectives/Day3; each day needs its own asset
        // under Resources.
        textJSON = Resources.Load<TextAsset>("Objectives/Day" + currentDay);
        objectivesList = JsonUtility.FromJson<NotesList>(textJSON.text);
        for(int i = 0; i < objectivesList.Objectives.Length; i++)
        {
            if(objectivesList.Objectives[i].SelectedGirl == "Any" || objectivesList.Objectives[i].SelectedGirl == SelectedGirl)
            {
                if(PlayerPrefs.GetString("Language") == "English")
                {
                    ObjectivesString += objectivesList.Objectives[i].Eng + "\n";
                    finishedObjective.Add(objectivesList.Objectives[i].Eng);
                }
                else
                {
                    ObjectivesString += objectivesList.Objectives[i].Ind + "\n";
                    finishedObjective.Add(objectivesList.Objectives[i].Ind);
                }
            }
        }

        noteText.text = ObjectivesString;
    }

    /// <summary>
    /// Removes every objective whose Condition equals message, then rebuilds the note from what is
    /// still open. Matching text is removed in the same language that Start added it in. A message
    /// with no matching objective still redraws the note and plays the sound and notification,
    /// without setting objText.
    /// </summary>
    public void UpdateObjective(string message)
    {
        ObjectivesString = "";
        for(int i = 0; i < objectivesList.Objectives.Length; i++)
        {
            if(objectivesList.Objectives[i].Condition == message)
            {
                if(PlayerPrefs.GetString("Language") == "English")
                {
                    finishedObjective.Remove(objectivesList.Objectives[i].Eng);
                    objText.text = "Objective Complete +";
                }
                else
                {
                    finishedObjective.Remove(objectivesList.Objectives[i].Ind);
                    objText.text = "Objektif Selesai +";
                }
            }
        }

        foreach(string str in finishedObjective)
        {
            ObjectivesString += str + "\n";
        }

        // On day 4, every reported condition, matching or not, also shows the Qwiqqer topic.
        if(currentDay == 4)
        {
            qwiqqer.NewTopic();
        }

        // Once no objectives remain open, the next-day control becomes available.
        if(finishedObjective.Count <= 0)
        {
            nextDay.SetActive(true);
        }

        noteText.text = ObjectivesString;
        Audio.Play();
        Notification.Play("NewNotification");

        // Returns the notification animator to "Normal" 4 s later.
        StartCoroutine(NormalAnim());
    }

    public void StartNextDay()
    {
        Outro.Play("Outro");
        StartCoroutine(OutroSeq());
    }

    IEnumerator OutroSeq()
    {
        yield return new WaitForSeconds(2f);

        string lang = PlayerPrefs.GetString("Language");
        string name = PlayerPrefs.GetString("SelectedGirl");
        // Wipes all saved progress, then restores the two settings so they carry into the next
        // day.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Language", lang);
        PlayerPrefs.SetString("SelectedGirl", name);
        // Day 5 is the last; earlier days increment CurrentDay and reload the Phone scene.
        if(currentDay == 5)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Credits");
        }
        else
        {
            PlayerPrefs.SetInt("CurrentDay", currentDay+1);
            UnityEngine.SceneManagement.SceneManager.LoadScene("Phone");
        }
    }

    IEnumerator NormalAnim()
    {
        yield return new WaitForSeconds(4f);
        
        Notification.Play("Normal");
    }
}
