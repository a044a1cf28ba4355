using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Gallery : MonoBehaviour
{
    public Image bigImage;
    public TextMeshProUGUI text;

    /// <summary>
    /// Loads Resources/Gallery/&lt;imageName&gt; and shows the name with ".png" added.
    /// </summary>
    public void UpdateImage(string imageName)
    {
        bigImage.sprite = Resources.Load<Sprite>("Gallery/" + imageName);
        text.text = imageName + ".png";
    }
}
