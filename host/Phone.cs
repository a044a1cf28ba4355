using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The Phone scene: a root that stays active, the lock screen, the home screen and the apps.</summary>
public static partial class Scenes
{
    static readonly string[] AppNames = { "Contacts", "Messages", "Notes", "Camera", "Gallery", "Musicfy", "Qwiqqer", "StickSword" };

    static void PhoneScene()
    {
        GameObject root = Obj("Phone", null);
        ApplicationController controller = root.AddComponent<ApplicationController>();
        Notes notes = root.AddComponent<Notes>();
        LanguageTranslator translator = root.AddComponent<LanguageTranslator>();
        GameObject prefabs = Obj("Prefabs", root, false);

        GameObject lockScreen = Obj("LockScreen", root);
        Btn("Unlock", lockScreen, () => lockScreen.SetActive(false));
        Add<TextMeshProUGUI>("Date", lockScreen);
        lockScreen.AddComponent<UnlockPhone>().Date = new[] { "13", "14", "15", "16", "17" };

        GameObject home = Obj("HomeScreen", root);
        translator.texts = new[] { "DayName", "Weather", "Reminder", "Battery" }.SelectMany(label => Enumerable.Repeat(Label(label, home), 5)).ToArray();
        translator.English = new[]
        {
            "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday",
            "Sunny 31°C", "Cloudy 28°C", "Rain 25°C", "Storm 24°C", "Sunny 30°C",
            "Water the plants", "Buy groceries", "Call grandma", "Pay the bills", "Go to the gym",
            "Battery 100%", "Battery 87%", "Battery 74%", "Battery 61%", "Battery 48%",
        };
        translator.Indonesia = new[]
        {
            "Minggu", "Senin", "Selasa", "Rabu", "Kamis",
            "Cerah 31°C", "Berawan 28°C", "Hujan 25°C", "Badai 24°C", "Cerah 30°C",
            "Siram tanaman", "Belanja bahan makanan", "Telepon nenek", "Bayar tagihan", "Pergi ke gym",
            "Baterai 100%", "Baterai 87%", "Baterai 74%", "Baterai 61%", "Baterai 48%",
        };
        controller.apps = AppNames.Select(app => Obj(app + "App", root, false)).ToArray();
        for (int app = 0; app < AppNames.Length; app++)
        {
            int index = app;
            Btn(AppNames[app], home, () => controller.OpenApp(index));
        }
        Btn("Home", root, controller.Home);

        GameObject notesApp = controller.apps[2];
        notes.noteText = Add<TextMeshProUGUI>("Note", notesApp);
        notes.nextDay = Btn("Next Day", notesApp, notes.StartNextDay).gameObject;
        notes.Audio = root.AddComponent<AudioSource>();
        notes.Notification = Add<Animator>("Notification", root);
        notes.objText = Label("ObjectiveText", notes.Notification.gameObject);
        notes.Outro = Add<Animator>("Outro", root);

        MessagesApp(controller.apps[1], prefabs, notes);
        ContactsApp(controller.apps[0], prefabs, controller.apps[1]);
        MusicfyApp(controller.apps[5], notes);
        notes.qwiqqer = QwiqqerApp(controller.apps[6], prefabs);
        CameraApp(controller.apps[3], controller.apps[4]);
        GalleryApp(controller.apps[4]);
        StickSwordApp(controller.apps[7], prefabs);
    }

    static void CameraApp(GameObject app, GameObject galleryApp)
    {
        Camera camera = app.AddComponent<Camera>();
        GameObject feed = Obj("Feed", app);
        camera.background = feed.AddComponent<RawImage>();
        camera.fit = feed.AddComponent<AspectRatioFitter>();
        camera.Transition = Picture("Transition", app, "Camera/Flash", false).gameObject;
        camera.Gallery = galleryApp;
        Btn("Capture", app, camera.Capture);
        Add<Toggle>("Flip", app).onValueChanged.AddListener(camera.FlipCamera);
        Btn("Photos", app, camera.OpenGallery);
    }

    static void GalleryApp(GameObject app)
    {
        Gallery gallery = app.AddComponent<Gallery>();
        gallery.bigImage = Picture("BigImage", app);
        gallery.text = Add<TextMeshProUGUI>("ImageName", app);
        foreach (string image in new[] { "Beach", "Sunset" })
        {
            Picture(image, Btn(image, app, () => gallery.UpdateImage(image)).gameObject, "Gallery/" + image);
        }
    }

    static void StickSwordApp(GameObject app, GameObject prefabs)
    {
        StickSword sword = app.AddComponent<StickSword>();
        sword.Moves = new[] { "Idle", "Attack", "Shield" }.Select(move => Resources.Load<Sprite>("StickSword/" + move)).ToArray();
        GameObject player = Obj("Player", app);
        sword.Player = player.transform;
        sword.Stickman_Up = Picture("StickmanUp", player, "StickSword/Idle", false);
        sword.Stickman = Picture("Stickman", player, "StickSword/Idle");
        sword.Stickman_Down = Picture("StickmanDown", player, "StickSword/Idle", false);
        sword.Enemy = Obj("Enemies", app).transform;
        sword.Enemies = Enumerable.Range(1, 3).Select(kind => Picture("Enemy" + kind, prefabs, "StickSword/Enemy" + kind).gameObject).ToArray();
        Btn("Up", app, sword.Up);
        Btn("Down", app, sword.Down);
        Btn("Attack", app, () => sword.UpdateCharacterMoves(1));
        Btn("Shield", app, () => sword.UpdateCharacterMoves(2));
    }

    static void MessagesApp(GameObject app, GameObject prefabs, Notes notes)
    {
        LoadChat list = app.AddComponent<LoadChat>();
        GameObject user = list.UserMessage = Btn("UserMessage", prefabs).gameObject;
        Picture("Avatar", user);
        Label("Name", user);
        Label("Status", user);
        list.Parent = Obj("List", app).transform;

        // On the root, which stays active, so a reply still comes after the app is closed.
        Chatting chat = list.GetChatting = notes.gameObject.AddComponent<Chatting>();
        chat.Objectives = notes;
        chat.notification = notes.Audio;
        chat.Dates = new[] { "13/02/2022", "14/02/2022", "15/02/2022", "16/02/2022", "17/02/2022" };
        chat.Sender = Bubble("Sender", prefabs);
        chat.You = Bubble("You", prefabs);
        chat.Sender_Image = Obj("Sender_Image", prefabs);
        Picture("Sender", Obj("Frame", Obj("Bubble", chat.Sender_Image)));
        chat.Option = Btn("Option", prefabs).gameObject;
        Add<TextMeshProUGUI>("Answer", chat.Option);
        chat.Date = Obj("Date", prefabs);
        Add<TextMeshProUGUI>("Date", chat.Date);

        GameObject panel = chat.ChatPanel = Obj("ChatPanel", app, false);
        list.Header = Picture("Header", panel).gameObject;
        Label("Name", list.Header);
        Label("Status", list.Header);
        chat.isTyping = Label("IsTyping", panel);
        chat.ChatParent = Obj("ChatParent", panel).transform;
        chat.ChatParentBackground = Obj("ChatParentBackground", panel);
        chat.ChatParent2 = Obj("ChatParent2", chat.ChatParentBackground).transform;
        chat.OptionParent = Obj("OptionParent", panel).transform;
        chat.BlockOption = Obj("BlockOption", panel);
        Btn("Back", panel, () =>
        {
            chat.SaveChatData();
            panel.SetActive(false);
        });
    }

    /// <summary>A chat bubble template: child 0 the bubble, its child 0 the text.</summary>
    static GameObject Bubble(string name, GameObject parent)
    {
        GameObject bubble = Obj(name, parent);
        Add<TextMeshProUGUI>(name, Obj("Bubble", bubble));
        return bubble;
    }

    static void ContactsApp(GameObject app, GameObject prefabs, GameObject messagesApp)
    {
        Contact contact = app.AddComponent<Contact>();
        contact.textJSON = Resources.Load<TextAsset>("Contacts");
        contact.GridContent = Obj("Grid", app);
        GameObject details = contact.BigInformation = Obj("BigInformation", app);
        contact.BigAvatar = Picture("BigAvatar", details);
        contact.BigName = Label("BigName", details);
        Btn("Send Message", details, contact.SendMessage);
        contact.MessageApp = messagesApp;
        GameObject card = contact.ScrollingContact = Btn("ScrollingContact", prefabs, () => details.SetActive(true)).gameObject;
        Picture("Avatar", card);
        Label("Name", card);
    }

    static void MusicfyApp(GameObject app, Notes notes)
    {
        Musicfy music = app.AddComponent<Musicfy>();
        music.audio = app.AddComponent<AudioSource>();
        music.objectives = notes;
        music.CouchCast = Clips("Couch-Cast", 10, 5);
        music.CouchCast_Title = Enumerable.Range(1, 5).Select(episode => "Couch-Cast Episode " + episode)
            .Concat(Enumerable.Range(1, 5).Select(episode => "Couch-Cast Episode " + episode + " (Indonesia)")).ToArray();
        music.CouchCast_img = new[] { Resources.Load<Sprite>("Musicfy/CouchCast") };
        music.ZR = Clips("Z.R", 2, 3);
        music.ZR_Title = new[] { "Night Drive", "Paper Moon" };
        music.ZR_img = new[] { Resources.Load<Sprite>("Musicfy/ZR") };
        music.addicted = Clips("addicted", 2, 4);
        music.addicted_title = new[] { "Sugar Rush", "Lost Signal" };
        music.addicted_creator = new[] { "The Loops", "Neon Cat" };
        music.addicted_img = new[] { Resources.Load<Sprite>("Musicfy/Addicted1"), Resources.Load<Sprite>("Musicfy/Addicted2") };
        foreach (string playlist in new[] { "CouchCast", "Z.R", "addicted" }) Btn(playlist, app, () => music.ChoosePlaylist(playlist));

        GameObject player = music.Player2 = Obj("Player2", app, false);
        music.Player = player.AddComponent<Animator>();
        music.songLibrary = Label("Library", player);
        music.Logo = Picture("Logo", player);
        music.Title = Add<TextMeshProUGUI>("Title", player);
        music.Thumbnail = Picture("Thumbnail", player);
        music.SongName = Add<TextMeshProUGUI>("SongName", player);
        music.durationSlider = Add<Slider>("Seek", player);
        music.durationSlider2 = Add<Slider>("Progress", player);
        music.durationSlider.onValueChanged.AddListener(music.UpdateValue);
        music.durationSlider2.onValueChanged.AddListener(music.UpdateValue);
        GameObject pause = Btn("Pause", player, () => music.ControlMusic("Pause")).gameObject;
        music.PlayImage = Picture("PlayIcon", pause, "Musicfy/Play").gameObject;
        music.PauseImage = Picture("PauseIcon", pause, "Musicfy/Pause", false).gameObject;
        Btn("Previous", player, () => music.ControlMusic("Previous"));
        Btn("Next", player, () => music.ControlMusic("Next"));
        GameObject miniPlayer = Obj("MiniPlayer", app);
        music.PlayImage_2 = Picture("PlayIcon2", miniPlayer, "Musicfy/Play").gameObject;
        music.PauseImage_2 = Picture("PauseIcon2", miniPlayer, "Musicfy/Pause", false).gameObject;
    }

    static AudioClip[] Clips(string name, int count, int seconds) =>
        Enumerable.Range(1, count).Select(track => AudioClip.Create(name + " " + track, seconds * 44100, 2, 44100, false)).ToArray();

    static Qwiqqer QwiqqerApp(GameObject app, GameObject prefabs)
    {
        Qwiqqer qwiqqer = app.AddComponent<Qwiqqer>();
        qwiqqer.days = Enumerable.Range(1, 5).Select(day => Resources.Load<TextAsset>("Qwiqqer/Day" + day)).ToArray();
        qwiqqer.Qwiqq_Text = Qwiqq("Qwiqq_Text", prefabs);
        qwiqqer.Qwiqq_Media = Qwiqq("Qwiqq_Media", prefabs);
        qwiqqer.GridContent = Obj("GridContent", app);

        GameObject search = Obj("Search", app);
        qwiqqer.NothingToSearch = Add<TextMeshProUGUI>("NothingToSearch", search);
        qwiqqer.User = Obj("User", search, false);
        Picture("Avatar", qwiqqer.User, "Qwiqqer/Avatars/Shelly");
        Label("Name", qwiqqer.User, "Shelly @shelly.news");
        Label("Bio", qwiqqer.User, "Reporter. Coffee. Rumours checked twice.");
        GameObject topic = qwiqqer.Topic = Obj("Topic", search, false);
        Add<TextMeshProUGUI>("Header", Obj("TopicHeader", topic));
        qwiqqer.qwiqq_1 = Add<TextMeshProUGUI>("Qwiqq1", topic);
        qwiqqer.qwiqq_2 = Add<TextMeshProUGUI>("Qwiqq2", topic);
        qwiqqer.qwiqq_3 = Add<TextMeshProUGUI>("Qwiqq3", topic);
        qwiqqer.qwiqq_Topic = Picture("TopicImage", topic);
        qwiqqer.qwiqq_4 = Add<TextMeshProUGUI>("Qwiqq4", topic);
        return qwiqqer;
    }

    /// <summary>A post template: child 0 the body (header, text, media, counters), child 1 the avatar.</summary>
    static GameObject Qwiqq(string name, GameObject parent)
    {
        GameObject post = Obj(name, parent);
        GameObject body = Obj("Body", post);
        Add<TextMeshProUGUI>("Header", body);
        Add<TextMeshProUGUI>("Text", body);
        Picture("Media", body);
        GameObject counters = Obj("Counters", body);
        Add<TextMeshProUGUI>("Replies", Obj("ReplyIcon", counters));
        Add<TextMeshProUGUI>("Likes", Obj("LikeIcon", counters));
        Picture("Avatar", post);
        return post;
    }
}
