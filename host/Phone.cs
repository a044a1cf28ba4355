using System.Linq;
using TMPro;
using UnityEngine;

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
    }
}
