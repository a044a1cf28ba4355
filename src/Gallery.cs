using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Gallery : MonoBehaviour
{
    public Image bigImage;
    public TextMeshProUGUI text;

    /// <summary>
    /// Loads Resources/Gallery/&lt;index&gt; and shows the name with ".png" added.
    /// </summary>
    public void UpdateImage(string index)
    {
        bigImage.sprite = Resources.Load<Sprite>("Gallery/" + index);
        text.text = index + ".png";
    }
}
