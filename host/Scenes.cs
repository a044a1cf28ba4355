using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, with each field and button wired as Unity's inspector
/// would have wired them.
/// </summary>
public static partial class Scenes
{
    public static void Build(Scene scene)
    {
        if (scene.name == "MainMenu") MainMenuScene();
        if (scene.name == "Phone") PhoneScene();
        if (scene.name == "Credits") CreditsScene();
    }

    static void CreditsScene()
    {
        GameObject root = Obj("Credits", null);
        root.AddComponent<Credits>();
        Label("CreditsText", root, "Five days on a phone\nThank you for playing!");
    }

    static void MainMenuScene()
    {
        GameObject root = Obj("MainMenu", null);
        MainMenu menu = root.AddComponent<MainMenu>();
        menu.textJSON = Resources.Load<TextAsset>("Girls");
        menu.TransitionPanel = Add<Animator>("TransitionPanel", root);
        Btn("New Game", root, menu.NewGame);
        menu.ContinueButton = Btn("Continue", root, menu.Continue).gameObject;
        Btn("Quit", root, menu.QuitGame);
        menu.LanguageToggle = Add<Toggle>("Language", root);
        menu.LanguageToggle.onValueChanged.AddListener(menu.UpdateLanguage);

        GameObject select = menu.SelectAGirl = Obj("SelectAGirl", root, false);
        GameObject sure = menu.AreYouSure = Obj("AreYouSure", root, false);
        Label("Message", Obj("Dialog", sure));
        Btn("Yes", sure, () =>
        {
            sure.SetActive(false);
            select.SetActive(true);
        });
        Btn("No", sure, () => sure.SetActive(false));

        menu.girl_avatar = Picture("Avatar", select);
        menu.girl_name = Label("Name", select);
        menu.description = Label("Description", select);
        menu.reward_image = Picture("RewardImage", select);
        menu.reward_name = Label("Reward", select);
        menu.reward_desc = Label("RewardDescription", select);
        Btn("Left", select, menu.Left);
        Btn("Right", select, menu.Right);
        Btn("Choose", select, menu.CreatingNewGame);
    }

    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var created = new GameObject(name);
        if (parent != null) created.transform.SetParent(parent.transform);
        created.SetActive(active);
        return created;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent, string sprite = null, bool active = true)
    {
        Image picture = Add<Image>(name, parent, active);
        if (sprite != null) picture.sprite = Resources.Load<Sprite>(sprite);
        return picture;
    }

    static Button Btn(string name, GameObject parent, UnityAction action = null)
    {
        Button button = Add<Button>(name, parent);
        if (action != null) button.onClick.AddListener(action);
        return button;
    }
}
