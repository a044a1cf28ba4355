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

        MusicfyApp(controller.apps[5], notes);
        notes.qwiqqer = QwiqqerApp(controller.apps[6], prefabs);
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
