/*
 * Builds a scrolling list of contacts from JSON, hiding entries flagged as selectable girls except
 * the one saved as "SelectedGirl". Tapping a contact fills the large info view through
 * UpdateContact. SendMessage switches to the message app and records index 1 under "OpenedApp" for
 * ApplicationController.Home.
 */
using UnityEngine;
using UnityEngine.UI;

public class Contact : MonoBehaviour
{
    public TextAsset textJSON;

    [System.Serializable]
    public class ContactLists
    {
        public string Name;
        public string IndonesianName;
        public string Avatar;
        public string SelectedGirl;
    }

    [System.Serializable]
    public class ContactsLists
    {
        public ContactLists[] Contacts;
    }

    public ContactsLists contactsLists = new ContactsLists();
    public GameObject ScrollingContact;
    public GameObject GridContent;
    public GameObject SC;
    public Image BigAvatar;
    public Text BigName;
    public int ButtonInt;
    public GameObject BigInformation;
    public GameObject MessageApp;

    // Start is called before the first frame update
    void Start()
    {
        BigInformation.SetActive(false);
        GetAllContact();
    }

    public void GetAllContact()
    {
        contactsLists = JsonUtility.FromJson<ContactsLists>(textJSON.text);
        string girlName = PlayerPrefs.GetString("SelectedGirl");
        for (int i = 0; i < contactsLists.Contacts.Length; i++)
        {
            // SelectedGirl is compared as the text "true"; any other value always shows the
            // contact, while a "true" entry shows only when its Name equals the saved choice.
            if(contactsLists.Contacts[i].SelectedGirl != "true" || contactsLists.Contacts[i].Name == girlName)
            {
                SC = Instantiate(ScrollingContact, GridContent.transform);
                // Copying i gives each listener its own index; capturing i directly would make
                // every button use the final loop value.
                int index = i;
                SC.transform.GetComponent<Button>().onClick.AddListener(() => UpdateContact(index));
                SC.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(contactsLists.Contacts[i].Avatar);
                // Any saved language other than "English", including none at all, shows
                // IndonesianName.
                if (PlayerPrefs.GetString("Language") == "English")
                {
                    SC.transform.GetChild(1).GetComponent<Text>().text = contactsLists.Contacts[i].Name;
                }
                else
                {
                    SC.transform.GetChild(1).GetComponent<Text>().text = contactsLists.Contacts[i].IndonesianName;
                }
            }
        }

        // The template itself is removed once every clone exists, which leaves only real contacts
        // in the grid.
        Destroy(ScrollingContact);
    }

    public void UpdateContact(int index)
    {
        BigAvatar.sprite = Resources.Load<Sprite>(contactsLists.Contacts[index].Avatar);
        if (PlayerPrefs.GetString("Language") == "English")
        {
            BigName.text = contactsLists.Contacts[index].Name;

        }
        else
        {
            BigName.text = contactsLists.Contacts[index].IndonesianName;
        }
        // ButtonInt keeps the index of the contact last shown in the big view.
        ButtonInt = index;
    }

    public void SendMessage()
    {
        BigInformation.SetActive(false);
        gameObject.SetActive(false);
        MessageApp.SetActive(true);

        PlayerPrefs.SetInt("OpenedApp", 1);
    }
}
