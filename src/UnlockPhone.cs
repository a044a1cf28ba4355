using UnityEngine;
using TMPro;

public class UnlockPhone : MonoBehaviour
{
    public string[] Date;
    // Start is called before the first frame update
    void Start()
    {
        // Date is indexed by day-1, so day 1 reads Date[0].
        gameObject.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "Day " + PlayerPrefs.GetInt("CurrentDay") + "\n<size=70%>" + Date[PlayerPrefs.GetInt("CurrentDay")-1] + "th February 2022";
    }
}
