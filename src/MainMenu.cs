/*
 * Drives the main menu: a continue button when a saved CurrentDay exists, a two-entry girl
 * selector with reward details read from JSON, a language toggle, and a new-game flow. Starting a
 * new game over an existing save first shows a confirmation text. CreatingNewGame wipes
 * PlayerPrefs, stores the language, the chosen girl and day 1, and loads the "Phone" scene.
 * GirlName, set by UpdateGirlInfo, is the name that save records.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public Animator TransitionPanel;

    public GameObject SelectAGirl;
    public GameObject AreYouSure;
    public GameObject ContinueButton;
    public TextAsset textJSON;

    [System.Serializable]
    public class Girl_Desc
    {
        public string Name;
        public string Avatar;
        public string Eng_Desc;
        public string Ind_Desc;
        public string RewardImg;
        public string EngReward;
        public string IndReward;
        public string EngReward_Desc;
        public string IndReward_Desc;
    }

    [System.Serializable]
    public class GirlsDesc
    {
        public Girl_Desc[] GirlDescs;
    }

    public GirlsDesc girlsDesc = new GirlsDesc();

    private int currentGirl;
    public Text girl_name;
    public Text description;
    public Text reward_name;
    public Text reward_desc;

    public Image girl_avatar;
    public Image reward_image;

    private int TotalGirl = 2;

    public Toggle LanguageToggle;
    public string SelectedLanguage;

    public string GirlName;

    void Start()
    {
        // Continue is shown only when a CurrentDay is saved; without a save it is hidden.
        if (PlayerPrefs.HasKey("CurrentDay"))
        {
            ContinueButton.SetActive(true);
        }
        else
        {
            ContinueButton.SetActive(false);
        }

        UpdateGirlInfo(0);
        UpdateRewardInfo(0);

        // A missing language key is treated as Indonesian here, and the toggle's on state stands
        // for Indonesian, matching UpdateLanguage.
        if (PlayerPrefs.GetString("Language") == "English")
        {
            SelectedLanguage = "English";
            LanguageToggle.isOn = false;
        }
        else
        {
            SelectedLanguage = "Indonesia";
            LanguageToggle.isOn = true;
        }
    }

    public void NewGame()
    {
        // With a saved day the player must confirm first; without one the selector opens at once.
        if (PlayerPrefs.HasKey("CurrentDay"))
        {
            if (PlayerPrefs.GetString("Language") == "English")
            {
                Confirm("Are you sure you want to reset your all of your game saves/data and start a new game? Data will be deleted after you choose your 'date'.");
                return;
            }

            // Reached only when the language is not "English", because the English branch returns
            // above.
            Confirm("Apakah anda yakin untuk mengulang semua game/data yang sudah di simpan dan memulai game baru? Data akan dihapus setelah memilih 'kencan' anda.");

        }
        else Proceed();
    }

    void Proceed()
    {
        SelectAGirl.SetActive(true);
    }

    public void CreatingNewGame()
    {
        // DeleteAll runs first, so the three values written after it are the only saved state when
        // the scene loads.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Language", SelectedLanguage);
        PlayerPrefs.SetString("SelectedGirl", GirlName);
        PlayerPrefs.SetInt("CurrentDay", 1);
        LoadGameScene();
    }

    public void LoadGameScene()
    {
        SceneManager.LoadScene("Phone");
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void Continue()
    {
        LoadGameScene();
    }

    public void Confirm(string message)
    {
        AreYouSure.SetActive(true);
        AreYouSure.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = message;
    }

    public void Left()
    {
        // Left and Right wrap between indices 0 and 1: Left from 0 goes to 1, and Right from 1
        // goes to 0.
        if (currentGirl == 0)
        {
            currentGirl = 1;
        }
        else
        {
            currentGirl -= 1;
        }
        UpdateGirlInfo(currentGirl);
        UpdateRewardInfo(currentGirl);
    }

    public void Right()
    {
        if (currentGirl == 1)
        {
            currentGirl = 0;
        }
        else
        {
            currentGirl += 1;
        }
        UpdateGirlInfo(currentGirl);
        UpdateRewardInfo(currentGirl);
    }

    public void UpdateRewardInfo(int index)
    {
        // Each call parses the JSON again, so neither update depends on the other having run.
        girlsDesc = JsonUtility.FromJson<GirlsDesc>(textJSON.text);
        reward_image.sprite = Resources.Load<Sprite>(girlsDesc.GirlDescs[index].RewardImg);
        if (PlayerPrefs.GetString("Language") == "English")
        {
            reward_name.text = girlsDesc.GirlDescs[index].EngReward;
            reward_desc.text = girlsDesc.GirlDescs[index].EngReward_Desc;
        }
        else
        {
            reward_name.text = girlsDesc.GirlDescs[index].IndReward;
            reward_desc.text = girlsDesc.GirlDescs[index].IndReward_Desc;
        }
        
    }

    public void UpdateGirlInfo(int index)
    {
        girlsDesc = JsonUtility.FromJson<GirlsDesc>(textJSON.text);
        // The name is not localized; only the description switches language.
        girl_avatar.sprite = Resources.Load<Sprite>(girlsDesc.GirlDescs[index].Avatar);
        girl_name.text = girlsDesc.GirlDescs[index].Name;
        if (PlayerPrefs.GetString("Language") == "English")
        {
            description.text = girlsDesc.GirlDescs[index].Eng_Desc;
        }
        else
        {
            description.text = girlsDesc.GirlDescs[index].Ind_Desc;
        }
        // This name is saved as "SelectedGirl" by CreatingNewGame and later matched against
        // Contact and LoadChat entries.
        GirlName = girlsDesc.GirlDescs[index].Name;
    }

    public void UpdateLanguage(bool indonesian)
    {
        // Writing the key at once lets UpdateGirlInfo and UpdateRewardInfo, which read
        // PlayerPrefs, use the new language on their next call.
        if (indonesian)
        {
            PlayerPrefs.SetString("Language", "Indonesia");
            SelectedLanguage = "Indonesia";
        }
        else
        {
            PlayerPrefs.SetString("Language", "English");
            SelectedLanguage = "English";
        }
    }
}
