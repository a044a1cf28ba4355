/*
 * Builds the message list from Resources "Messages/Messages", showing entries not flagged Girl
 * plus the one matching the saved "SelectedGirl". Each row's button wires up the Chatting
 * component: GetInfo sets its Name and the header, and LoadChat refills the saved history. The
 * chosen girl then opens the live chat through LoadJSON, while others open the read-only history
 * through LoadOfflineJSON.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadChat : MonoBehaviour
{
    public TextAsset textJSON;

    [System.Serializable]
    public class ChatList
    {
        public string User;
        public string User_ID;
        public string Status;
        public string Avatar;
        public bool Girl;
    }

    [System.Serializable]
    public class ChatsList
    {
        public ChatList[] Message;
    }

    public ChatsList messages = new ChatsList();

    public GameObject UserMessage;

    public Transform Parent;

    public Chatting GetChatting;

    public GameObject Header;

    public int currentDay;

    void Start()
    {
        currentDay = PlayerPrefs.GetInt("CurrentDay", 1);
        string path = "Messages/Messages";
        textJSON = Resources.Load<TextAsset>(path);
        messages = JsonUtility.FromJson<ChatsList>(textJSON.text);

        string girlChosen = PlayerPrefs.GetString("SelectedGirl");

        for (int i = 0; i < messages.Message.Length; i++)
        {
            if(!messages.Message[i].Girl || messages.Message[i].User == girlChosen)
            {
                GameObject userMsg = Instantiate(UserMessage, Parent);
                userMsg.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(messages.Message[i].Avatar);
                int index = i;
                // path2 is declared inside the loop, so each row's lambdas capture their own path.
                string path2;
                if (PlayerPrefs.GetString("Language") == "English")
                {
                    userMsg.transform.GetChild(1).GetComponent<Text>().text = messages.Message[i].User;
                    // The folder always uses User, even when the shown name is User_ID; for user
                    // "X" in English this gives "Chat/X/English/Day_", and Chatting appends the
                    // day number.
                    path2 = "Chat/" + messages.Message[i].User + "/English/Day_";
                    
                }
                else
                {
                    userMsg.transform.GetChild(1).GetComponent<Text>().text = messages.Message[i].User_ID;
                    path2 = "Chat/" + messages.Message[i].User + "/Indonesia/Day_";
                }
                // Listeners run in the order they were added, so GetInfo sets Chatting.Name before
                // LoadChat reads it to build the saved-key names.
                userMsg.transform.GetComponent<Button>().onClick.AddListener(() => GetInfo(index));
                userMsg.transform.GetComponent<Button>().onClick.AddListener(() => GetChatting.LoadChat());
                if (messages.Message[i].User == girlChosen)
                {
                    userMsg.transform.GetComponent<Button>().onClick.AddListener(() => GetChatting.LoadJSON(path2));
                }
                else
                {
                    userMsg.transform.GetComponent<Button>().onClick.AddListener(() => GetChatting.LoadOfflineJSON(path2));
                }
                userMsg.transform.GetChild(2).GetComponent<Text>().text = messages.Message[i].Status;

            }
        }
    }

    public void GetInfo(int i)
    {
        // Name selects the PlayerPrefs keys that Chatting uses for saving and loading this chat's
        // lines.
        GetChatting.Name = messages.Message[i].User;
        Header.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>(messages.Message[i].Avatar);
        // Any language other than "English" shows User_ID in the header.
        if (PlayerPrefs.GetString("Language") == "English")
        {
            Header.transform.GetChild(0).GetComponent<Text>().text = messages.Message[i].User;

        }
        else
        {
            Header.transform.GetChild(0).GetComponent<Text>().text = messages.Message[i].User_ID;
        }
        Header.transform.GetChild(1).GetComponent<Text>().text = messages.Message[i].Status;
    }
}
