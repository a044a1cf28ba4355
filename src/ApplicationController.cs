/*
 * Opens one app panel by index and records it under the "OpenedApp" key, so Home can later close
 * whichever panel was opened last.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplicationController : MonoBehaviour
{
    public GameObject[] apps;

    void Start()
    {
        PlayerPrefs.DeleteKey("OpenedApp");
    }

    public void OpenApp(int index)
    {
        apps[index].SetActive(true);
        PlayerPrefs.SetInt("OpenedApp", index);
    }

    public void Home()
    {
        int index = PlayerPrefs.GetInt("OpenedApp");

        if(PlayerPrefs.HasKey("OpenedApp"))
        {
            apps[index].SetActive(false);
            PlayerPrefs.DeleteKey("OpenedApp");
        }
    }
}
