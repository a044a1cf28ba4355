/*
 * Builds a social feed from per-day JSON assets. On start, it clones a text-only or media post
 * template for each entry and fills in avatar, header, body, reply and like counts by child
 * position. It then sets the search screen's placeholder and destroys both templates. NewTopic,
 * called from Notes on day 4, shows a fixed topic with localized posts and an image from
 * Resources. Every GetChild path must match the template hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Qwiqqer : MonoBehaviour
{
    /// <summary>
    /// One post. Avatar and Media are Resources paths, Likes and Replies are shown as plain
    /// strings, and an empty Media selects the text-only template.
    /// </summary>
    [System.Serializable]
    public class Qwiqqers
    {
        public string Username;
        public string Date;
        public string Avatar;
        public string Text_Eng;
        public string Text_Ind;
        public string Likes;
        public string Replies;
        public string Media;
    }

    [System.Serializable]
    public class QwiqqerList
    {
        public Qwiqqers[] Qwiqqs;
    }

    public QwiqqerList qwiqqerList = new QwiqqerList();
    public TextAsset[] days;
    public GameObject Qwiqq_Text;
    public GameObject Qwiqq_Media;
    public GameObject GridContent;
    /// <summary>
    /// Holds the most recently cloned post; it is reassigned for each entry.
    /// </summary>
    public GameObject SC;
    public GameObject User;
    public GameObject Topic;
    public TextMeshProUGUI NothingToSearch;

    // Topic
    public TextMeshProUGUI qwiqq_1;
    public TextMeshProUGUI qwiqq_2;
    public TextMeshProUGUI qwiqq_3;
    public TextMeshProUGUI qwiqq_4;
    public Image qwiqq_Topic;
    // Start is called before the first frame update
    void Start()
    {
        int day = PlayerPrefs.GetInt("CurrentDay", 1);

        // Walks from the current day back to day 1, so newer posts are cloned first; on day 3 it
        // reads days[2], days[1], days[0], so days needs at least day entries.
        for(int i = day-1; i > -1 && i < day; i--)
        {
            // Overwritten for each day; only the current day's entries are used inside this pass.
            qwiqqerList = JsonUtility.FromJson<QwiqqerList>(days[i].text);
            for(int j = 0; j < qwiqqerList.Qwiqqs.Length; j++)
            {
                // Posts without media, whether null or empty, use the text-only template.
                if(string.IsNullOrEmpty(qwiqqerList.Qwiqqs[j].Media))
                {
                    SC = Instantiate(Qwiqq_Text, GridContent.transform);
                }
                else
                {
                    SC = Instantiate(Qwiqq_Media, GridContent.transform);
                    // Child 0 holds the post content, and its child 2 is the media image.
                    SC.transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>(qwiqqerList.Qwiqqs[j].Media);
                }
                
                // Child 1 is the avatar; child 0's first child is the "Username - Date" header.
                SC.transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>(qwiqqerList.Qwiqqs[j].Avatar);
                SC.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text = qwiqqerList.Qwiqqs[j].Username + " - " + qwiqqerList.Qwiqqs[j].Date;
                if(PlayerPrefs.GetString("Language") == "English")
                {
                    SC.transform.GetChild(0).GetChild(1).GetComponent<TextMeshProUGUI>().text = qwiqqerList.Qwiqqs[j].Text_Eng;
                }
                else
                {
                    SC.transform.GetChild(0).GetChild(1).GetComponent<TextMeshProUGUI>().text = qwiqqerList.Qwiqqs[j].Text_Ind;
                }
                // Child 3 of the content holds the reply counter and the like counter, each with
                // its label at child 0.
                SC.transform.GetChild(0).GetChild(3).GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text = qwiqqerList.Qwiqqs[j].Replies;
                SC.transform.GetChild(0).GetChild(3).GetChild(1).GetChild(0).GetComponent<TextMeshProUGUI>().text = qwiqqerList.Qwiqqs[j].Likes;
            }
        }

        // Only on day 1 with one particular selected character does the search show a user result
        // instead of the placeholder text.
        if(day == 1 && PlayerPrefs.GetString("SelectedGirl") == "Shelly")
        {
            User.SetActive(true);
            NothingToSearch.gameObject.SetActive(false);
        }
        else
        {
            if(PlayerPrefs.GetString("Language") == "English")
            {
                NothingToSearch.text = "Nothing to search... :/";
            }
            else
            {
                NothingToSearch.text = "Tidak ada pencarian... :/";
            }
            
        }

        // The clones above are independent copies, so destroying the templates leaves the feed in
        // place.
        Destroy(Qwiqq_Text);
        Destroy(Qwiqq_Media);
    }

    /// <summary>
    /// Shows the fixed topic panel and hides the placeholder. Notes may call this on each day-4
    /// update, and every call writes the same content again.
    /// </summary>
    public void NewTopic()
    {
        Topic.SetActive(true);
        NothingToSearch.gameObject.SetActive(false);
        qwiqq_Topic.sprite = Resources.Load<Sprite>("Qwiqqer/Media/LowPolyMountain");
        if(PlayerPrefs.GetString("Language") == "English")
        {
            // Header line followed by a smaller, coloured, italic subline through TextMeshPro
            // tags.
            Topic.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text = "Low Poly Mountain\n<size=70%><color=#0E00FF><i>3 Total Qwiqqs\nFirst Qwiqqs at 02/13/2022";
            qwiqq_1.text = "There has been multiple reports about <b>Low Poly Mountain</b> somewhere in West Java, Indonesia.";
            qwiqq_2.text = "This <b>Low Poly Mountain</b> is a strange phenomenon. A mountain that looked like something from a really old 3D Game.";
            qwiqq_4.text = "Once we arrived on the <b>Low Poly Mountain</b>, we will be getting samples and take a closer look of what could this mean.";
            qwiqq_3.text = "An image of <b>Low Poly Mountain</b> was taken from a witness:";
        }
        else
        {
            // Indonesian version of the same header and posts, chosen when Language is not
            // "English".
            Topic.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text = "Low Poly Mountain\n<size=70%><color=#0E00FF><i>3 Total Qwiqqs\nQwiqqs pertama pada tanggal 02/13/2022";
            qwiqq_1.text = "Sudah ada beberapa laporan tentang <b>Low Poly Mountain</b> di suatu tempat di Jawa Barat, Indonesia.";
            qwiqq_2.text = "<b>Low Poly Mountain</b> ini adalah fenomena yang aneh. Sebuah gunung yang tampak seperti sesuatu dari Game 3D yang sangat tua.";
            qwiqq_4.text = "Setelah kami tiba di <b>Low Poly Mountain</b>, kami akan mendapatkan sampel dan melihat lebih dekat apa artinya ini.";
            qwiqq_3.text = "Sebuah foto <b>Low Poly Mountain</b> yang diambil oleh saksi mata:";
        }


        
    }
}
