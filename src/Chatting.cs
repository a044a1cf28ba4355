/*
 * Runs a branching text chat loaded from per-day JSON files in Resources, where each entry's
 * AnswerOpt names the player reply that leads to it. LoadJSON drives the live chat: it replays
 * entry indices saved in PlayerPrefs, or starts from the "//start//" entry. LoadMessage and the
 * StartTyping coroutine then add each reply after a delay and offer the next options as buttons.
 * Indices of shown entries collect in ChatData, which SaveChatData writes out and LoadChat
 * refills. LoadOfflineJSON instead lists every day so far in a separate read-only view with the
 * options blocked.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Chatting : MonoBehaviour
{
    public TextAsset textJSON;

    /// <summary>
    /// Field names match the JSON keys that JsonUtility fills; Options holds the reply texts, or an
    /// end marker as its first item.
    /// </summary>
    [System.Serializable]
    public class Chats
    {
        public string Text;
        public string AnswerOpt;
        public string Media;
        public int Point;
        public int TypingLength;
        public string[] Options;
    }

    [System.Serializable]
    public class ChatsList
    {
        public Chats[] Chat;
    }

    public ChatsList chats = new ChatsList();
    /// <summary>
    /// Indices into chats.Chat of the lines shown so far, in order; SaveChatData persists them
    /// under this Name.
    /// </summary>
    public List<int> ChatData = new List<int>();

    public bool isSelectedGirl;

    public GameObject Sender, You, Option, Sender_Image;

    public Transform ChatParent;

    public Transform OptionParent;

    public Text isTyping;

    public string userMessage;
    public int fromWho; // 1 = you, 0 = Sender

    public GameObject ChatPanel;
    public string Name;
    public int iCount;
    public Notes Objectives;

    public AudioSource notification;

    public bool AlreadyTalked;
    public GameObject ChatParentBackground;
    public GameObject BlockOption;

    public Transform ChatParent2;
    public GameObject Date;
    public string[] Dates;
    public string savePath;

    public void LoadOfflineJSON(string path)
    {
        ChatPanel.SetActive(true);
        isSelectedGirl = false;
        ChatParentBackground.SetActive(true);
        BlockOption.SetActive(true);

        // Earlier history is removed first, so opening the view again does not stack a second copy
        // of each day.
        foreach(Transform child in ChatParent2)
        {
            Destroy(child.gameObject);
        }

        int currentDay = PlayerPrefs.GetInt("CurrentDay", 1);

        // Days 1 to CurrentDay are replayed; with CurrentDay 3 and a path ending in "Day_", it
        // loads "Day_1", "Day_2" and "Day_3", and Dates must hold at least that many labels.
        for (int i = 0; i < currentDay; i++)
        {
            int day = i + 1;
            GameObject dateText = Instantiate(Date, ChatParent2).transform.GetChild(0).gameObject;
            dateText.GetComponent<TextMeshProUGUI>().text = Dates[i];
            textJSON = Resources.Load<TextAsset>(path + day);
            chats = JsonUtility.FromJson<ChatsList>(textJSON.text);
            for (int j = 0; j < chats.Chat.Length; j++)
            {
                // Each entry's AnswerOpt is the answer that led to its Text, so it comes first.
                if (chats.Chat[j].AnswerOpt != "//start//")
                {
                    GameObject answerText = Instantiate(You, ChatParent2).transform.GetChild(0).GetChild(0).gameObject;
                    answerText.GetComponent<TextMeshProUGUI>().text = chats.Chat[j].AnswerOpt;
                }

                // An empty or null Media shows Text as a bubble; otherwise Media is a Resources
                // sprite path and the entry is shown as an image.
                if (string.IsNullOrEmpty(chats.Chat[j].Media))
                {
                    GameObject replyText = Instantiate(Sender, ChatParent2).transform.GetChild(0).GetChild(0).gameObject;
                    replyText.GetComponent<TextMeshProUGUI>().text = chats.Chat[j].Text;
                }
                else
                {
                    GameObject replyImage = Instantiate(Sender_Image, ChatParent2).transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
                    replyImage.GetComponent<Image>().sprite = Resources.Load<Sprite>(chats.Chat[j].Media);
                }
            }
        }
    }

    public void LoadJSON(string path)
    {
        ChatPanel.SetActive(true);
        isSelectedGirl = true;
        ChatParentBackground.SetActive(false);
        BlockOption.SetActive(false);
        // The history and options built by the first call stay in ChatParent, so later calls only
        // show the panel again.
        if (AlreadyTalked) return;
        AlreadyTalked = true;
        // With a path like "Chat/X/English/Day_" and CurrentDay 2 this loads
        // "Chat/X/English/Day_2", so only the current day is live.
        textJSON = Resources.Load<TextAsset>(path + PlayerPrefs.GetInt("CurrentDay", 1));
        chats = JsonUtility.FromJson<ChatsList>(textJSON.text);

        // A saved count means earlier lines exist, so they are rebuilt at once from the stored
        // indices, with no typing delay, and the chat resumes from the last one.
        if (PlayerPrefs.HasKey(Name + "_Count"))
        {
            for (int i = 0; i < PlayerPrefs.GetInt(Name + "_Count"); i++)
            {
                int id = PlayerPrefs.GetInt(Name+"_"+i);
                if (chats.Chat[id].AnswerOpt != "//start//")
                {
                    GameObject answerText = Instantiate(You, ChatParent).transform.GetChild(0).GetChild(0).gameObject;
                    answerText.GetComponent<TextMeshProUGUI>().text = chats.Chat[id].AnswerOpt;
                    userMessage = chats.Chat[id].AnswerOpt;
                    fromWho = 1;
                }
                if (string.IsNullOrEmpty(chats.Chat[id].Media))
                {
                    GameObject replyText = Instantiate(Sender, ChatParent).transform.GetChild(0).GetChild(0).gameObject;
                    replyText.GetComponent<TextMeshProUGUI>().text = chats.Chat[id].Text;
                    userMessage = chats.Chat[id].Text;
                }
                else
                {
                    GameObject replyImage = Instantiate(Sender_Image, ChatParent).transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
                    replyImage.GetComponent<Image>().sprite = Resources.Load<Sprite>(chats.Chat[id].Media);
                    userMessage = "Image Attachment+";
                }
                fromWho = 0;
                // After the loop iCount holds the last saved index, whose options are offered
                // next.
                iCount = id;

            }

            //delete only option text
            foreach (Transform child in OptionParent)
            {
                Destroy(child.gameObject);
            }

            for (int i = 0; i < chats.Chat[iCount].Options.Length; i++)
            {
                // A chat replayed up to its end marker completes the objective again, as the live
                // chat did, instead of offering the marker as an answer.
                if (chats.Chat[iCount].Options[0] == "//endchat//" || chats.Chat[iCount].Options[0] == "//finishgame//")
                {
                    Objectives.UpdateObjective(chats.Chat[iCount].Options[0]);
                    break;
                }

                GameObject option = Instantiate(Option, OptionParent);
                option.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = chats.Chat[iCount].Options[i];
                string answer = chats.Chat[iCount].Options[i];
                // answer is a fresh local on each pass, so each button's lambda keeps its own text
                // rather than the last option's.
                option.transform.GetComponent<Button>().onClick.AddListener(() => LoadMessage(answer));
            }

            return;
        }
        // With no saved lines, the chat begins at the entry whose AnswerOpt is "//start//".
        LoadMessage("//start//");


    }

    public void LoadMessage(string message)
    {
        // Every entry whose AnswerOpt equals the chosen text gets its own StartTyping coroutine;
        // the loop does not stop at the first match.
        for (int i = 0; i < chats.Chat.Length; i++)
        {
            if (chats.Chat[i].AnswerOpt == message)
            {
                foreach (Transform child in OptionParent)
                {
                    Destroy(child.gameObject);
                }

                // The start marker is not a real reply, so no player bubble is drawn for it.
                if (message != "//start//")
                {
                    GameObject answerText = Instantiate(You, ChatParent).transform.GetChild(0).GetChild(0).gameObject;
                    answerText.GetComponent<TextMeshProUGUI>().text = message;
                    userMessage = message;
                    fromWho = 1;
                }


                StartCoroutine(StartTyping(chats.Chat[i].TypingLength, i));



            }
        }

    }

    IEnumerator StartTyping(int seconds, int i)
    {
        isTyping.text = "Typing...";
        // TypingLength is in whole seconds; a value of 2 keeps "Typing..." showing for two seconds
        // before the reply appears.
        yield return new WaitForSeconds(seconds);
        isTyping.text = "Online";

        if (string.IsNullOrEmpty(chats.Chat[i].Media))
        {
            GameObject replyText = Instantiate(Sender, ChatParent).transform.GetChild(0).GetChild(0).gameObject;
            replyText.GetComponent<TextMeshProUGUI>().text = chats.Chat[i].Text;
            userMessage = chats.Chat[i].Text;
        }
        else
        {
            GameObject replyImage = Instantiate(Sender_Image, ChatParent).transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
            replyImage.GetComponent<Image>().sprite = Resources.Load<Sprite>(chats.Chat[i].Media);
            userMessage = "Image Attachment+";
        }

        fromWho = 0;

        // Each shown reply's index is appended here so that SaveChatData can later persist it.
        ChatData.Add(i);
        notification.Play();

        // Only Options[0] is tested for the end markers, so a marker there raises the objective
        // once and ends the loop before any button is made; an empty Options array makes no
        // buttons and no objective update.
        for (int j = 0; j < chats.Chat[i].Options.Length; j++)
        {
            if (chats.Chat[i].Options[0] == "//endchat//")
            {
                Objectives.UpdateObjective(chats.Chat[i].Options[0]);
                break;
            }
            else if (chats.Chat[i].Options[0] == "//finishgame//")
            {
                Objectives.UpdateObjective(chats.Chat[i].Options[0]);
                break;
            }

            GameObject option = Instantiate(Option, OptionParent);
            option.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = chats.Chat[i].Options[j];
            string answer = chats.Chat[i].Options[j];
            option.transform.GetComponent<Button>().onClick.AddListener(() => LoadMessage(answer));
        }
    }

    /// <summary>
    /// Lines are stored under Name_0, Name_1, and so on, and their count under Name_Count, which
    /// loading reads.
    /// </summary>
    public void SaveChatData()
    {
        // For example, ChatData [0, 3, 5] with Name "X" writes X_0=0, X_1=3, X_2=5 and X_Count=3.
        for (int i = 0; i < ChatData.Count; i++)
        {
            PlayerPrefs.SetInt(this.Name + "_" + i, ChatData[i]);
        }
        PlayerPrefs.SetInt(this.Name + "_Count", ChatData.Count);
        // Clearing lets LoadChat refill the list from PlayerPrefs the next time this chat is
        // opened.
        ChatData.Clear();
    }

    /// <summary>
    /// Refills ChatData from saved lines so a later save writes the whole list again, not only new
    /// lines. Only an emptied list is refilled, so reopening the chat before a save adds no copies.
    /// </summary>
    public void LoadChat()
    {
        if (ChatData.Count == 0 && PlayerPrefs.HasKey(Name + "_Count"))
        {
            for (int i = 0; i < PlayerPrefs.GetInt(Name + "_Count"); i++)
            {
                 ChatData.Add(PlayerPrefs.GetInt(Name+"_"+i));
            }
        }
    }
}
