// The start: does Unity's part for the game's scripts. It builds the scenes, runs frames on a virtual clock and takes typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    static GameObject scene;
    static Component[] built;

    public static void Main()
    {
        // When GAME_SERVER_URL is unset a built-in server URL is used; when GAME_DATA_PATH is
        // unset the data folder is "data/files" under the working directory.
        Setup(Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8085/werun",
            Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Environment.CurrentDirectory, "data", "files"));
        // One frame is advanced right after the first scene loads, so the first typed command
        // meets scripts that have already run a frame.
        SceneManager.LoadScene("MainUI");
        Engine.Tick(Engine.frameTime);
        // Input is read until it ends or a line trims to "quit"; every other line is trimmed and
        // run.
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            // A failing command prints its exception message after "! " and the loop goes on, so
            // one bad command does not end the session.
            try { Console.Write(Run(line.Trim())); }
            catch (Exception e) { Console.WriteLine("! " + e.Message); }
        }
    }

    /// <summary>Points the game at its server and data folder, sets the Android shell's values, builds the shared UI once and registers the scenes.</summary>
    public static void Setup(string serverUrl, string dataPath)
    {
        ConstURL.Url = serverUrl;
        // The folder is created before the game uses it, because the download tools write their
        // files there with File.WriteAllBytes.
        Directory.CreateDirectory(dataPath);
        Application.persistentDataPath = dataPath;
        // The keys are the method names SDK_Android passes to the activity, so each of its calls
        // returns the value stored here.
        AndroidJavaObject.shell["getVersionName"] = "1.0.0";
        AndroidJavaObject.shell["getVersionCode"] = "1";
        AndroidJavaObject.shell["getChannel"] = "1";
        AndroidJavaObject.shell["getRegisterId"] = "push-" + SystemInfo.deviceUniqueIdentifier;

        // The shared objects sit under their own "UICommon" root, built once here rather than in
        // any registered scene builder.
        Root("UICommon").AddComponent<UICommon>();
        Add(typeof(DataServerUnity));
        Component audio = Add(typeof(AudioManager));
        Set(audio, "mainAudioClips", Assets<AudioClip>("countdown"));
        Set(audio, "effectAudioClips", Assets<AudioClip>("foot", "click", "change", "enter"));
        Add(typeof(UIConnecting));
        Add(typeof(UIErrorInfo));
        // Root creates every root inactive; activating it only after all parts are added and their
        // fields set lets the scripts start with those fields already filled.
        scene.SetActive(true);

        // These lambdas run later, when a scene of that name is loaded, not during Setup.
        SceneManager.Register("MainUI", () => Build("MainUI", WireMainUI, typeof(UIMain), typeof(UIStartRun), typeof(UIFriendTip),
            typeof(UIInputActiveCode), typeof(UIWechat), typeof(UIAudioSetting), typeof(UIBuy), typeof(UIGender), typeof(UILoginSuccess),
            typeof(UISelectMusicType), typeof(UILogOut), typeof(UISystemInfo), typeof(UIAnnouncement), typeof(UINotice), typeof(UIUserInfo),
            typeof(UIAD), typeof(UIUpdateApk), typeof(VersionInfo), typeof(MiPushManager), typeof(LocalUserInfoHandler),
            typeof(EventSystemController), typeof(MusicController), typeof(MusicDownloadTool), typeof(ADDownloadTool)));
        // Loading and the two test scenes pass no wire action, so Build adds no MsgSystemCenter to
        // them.
        SceneManager.Register("Loading", () => Build("Loading", null, typeof(GameLoadingController)));
        SceneManager.Register("MainGame", () => Build("MainGame", WireMainGame, typeof(GameController), typeof(GuestController),
            typeof(UICountDown), typeof(UIResult), typeof(UIExit), typeof(MusicController), typeof(MusicDownloadTool)));
        SceneManager.Register("Basics", () => Build("Basics", null, typeof(Basics)));
        SceneManager.Register("Sequences", () => Build("Sequences", null, typeof(Sequences)));
    }

    /// <summary>
    /// Field names are spelled as the scripts declare them ("opertaionManager" and
    /// "operationManager" both occur); a misspelled name makes Get yield null, and the next use of
    /// that value throws.
    /// </summary>
    static void WireMainUI()
    {
        GameObject startRun = ((Component)Get(One<UIMain>(), "opertaionManager", "btn_StartRun")).gameObject;
        startRun.AddComponent<UIButton>();
        startRun.AddComponent<UIButtonAudio>();
        ((GameObject)Get(One<UIStartRun>(), "opertaionManager", "songsPan", "newObjectPooler", "prefab")).AddComponent<UIStartRunMusicItem>();

        Component pan = (Component)Get(One<UISystemInfo>(), "operationManager", "infoPan");
        // Six rows named Item0 to Item5 are created under the pan and stored in its items field in
        // that order.
        Set(pan, "items", Enumerable.Range(0, 6).Select(i => Child<UISystemInfoItem>(pan, "Item" + i)).ToArray());
        foreach (UISystemInfoItem item in (UISystemInfoItem[])Get(pan, "items"))
            ((FrameAnim)Get(item, "frameAnim")).sprites = Assets<Sprite>("frame0", "frame1", "frame2");

        Component keyBoard = (Component)Get(One<UIInputActiveCode>(), "opertaionManager", "keyBoardTool");
        // One key per character: 26 letters then 10 digits, 36 keys; 'a' becomes object "Key_a"
        // with keyValue and label "a". KeyBoardTool.OnBtnCapsClick walks this array.
        Set(keyBoard, "keys", "abcdefghijklmnopqrstuvwxyz0123456789".Select(k =>
        {
            KeyBoardKeyTool key = Child<KeyBoardKeyTool>(keyBoard, "Key_" + k);
            Set(key, "keyValue", k.ToString());
            ((Text)Get(key, "txt")).text = k.ToString();
            return key;
        }).ToArray());

        // The gender toggles form one group and call their handlers on change, as bound in the scene.
        object gender = Get(One<UIGender>(), "opertaionManager");
        Toggle female = (Toggle)Get(gender, "toggle_Female"), male = (Toggle)Get(gender, "toggle_Male");
        // Each listener sets the other toggle to the opposite value, so switching one on switches
        // the other off.
        female.onValueChanged.AddListener(on => { male.isOn = !on; ((UIGenderOperationManager)gender).OnToggleFemaleIsOn(); });
        male.onValueChanged.AddListener(on => { female.isOn = !on; ((UIGenderOperationManager)gender).OnToggleMaleIsOn(); });
        // Starting with female on turns male off through the listener above.
        female.isOn = true;
        ((Slider)Get(One<UIAudioSetting>(), "opertaionManager", "sliderEffectAudio")).value = 1;
        // The system-info list is on screen from the start; its pan hides the empty items.
        ((GameObject)Get(One<UISystemInfo>(), "go_Menu")).SetActive(true);
    }

    static void WireMainGame()
    {
        // The track controller is a private field inside GameController; it gets 4 track, 2 line
        // and 5 inner-line sprites.
        object track = Get(One<GameController>(), "gameRunningMachineController");
        Set(track, "sp_TrackColors", Assets<Sprite>("track0", "track1", "track2", "track3"));
        Set(track, "sp_LineColors", Assets<Sprite>("line0", "line1"));
        Set(track, "sp_LineInColors", Assets<Sprite>("lineIn0", "lineIn1", "lineIn2", "lineIn3", "lineIn4"));
    }

    /// <summary>A scene: one object a script, wired, and the MsgSystemCenter listening to every message where the scene has screens.</summary>
    static void Build(string name, Action wire, params Type[] scripts)
    {
        // Each listed script goes on its own child object, in list order, and built is replaced,
        // so One<T> searches only this scene.
        Root(name);
        built = scripts.Select(Add).ToArray();
        if (wire != null)
        {
            // The center is added after built is assigned, so it is not in built and
            // One<MsgSystemCenter> would not find it.
            Component center = Add(typeof(MsgSystemCenter));
            Set(center, "uiTypeMsgs", Enum.GetValues<ALNOZOMsgEnum.UIType>());
            Set(center, "netInfoTypeMsgs", Enum.GetValues<ALNOZOMsgEnum.NetInfoType>());
            // wire runs after the center's lists are set and before the root is activated.
            wire();
        }
        scene.SetActive(true);
    }

    static GameObject Root(string name)
    {
        // The new root becomes the parent for every later Add until the next Root call.
        scene = new GameObject(name);
        scene.SetActive(false);
        return scene;
    }

    // A screen's or panel's own parts (manager, rows) sit inside its menu, so they show and hide with it.
    static Component Add(Type type)
    {
        Component c = new GameObject(type.Name) { parent = scene }.AddComponent(type);
        // UIBase scripts take uiType from the UIType member named like the class; a class with no
        // such member makes Enum.Parse throw, so a new screen class needs a matching enum member.
        if (c is UIBase b) b.uiType = Enum.Parse<ALNOZOMsgEnum.UIType>(type.Name);
        // Only for scripts with a go_Menu GameObject: each Component field whose object is a
        // direct child of the script's object is moved under the menu.
        if (Get(c, "go_Menu") is GameObject menu)
            foreach (FieldInfo f in type.GetFields(Fields))
                if (f.GetValue(c) is Component part && part.gameObject.parent == c.gameObject) part.gameObject.parent = menu;
        return c;
    }

    static T Child<T>(Component owner, string name) where T : Component => new GameObject(name) { parent = owner.gameObject }.AddComponent<T>();

    /// <summary>
    /// First throws InvalidOperationException when the current scene has no script of type T.
    /// </summary>
    static T One<T>() => built.OfType<T>().First();

    /// <summary>
    /// Each object is new and has only its name set.
    /// </summary>
    static T[] Assets<T>(params string[] names) where T : UnityEngine.Object, new() => names.Select(n => new T { name = n }).ToArray();

    /// <summary>
    /// Searches the declared fields of each class from the runtime type up toward object; the first
    /// class declaring the name wins, and past the top it returns null.
    /// </summary>
    static FieldInfo Field(Type type, string name) => type == null ? null : type.GetField(name, Fields | BindingFlags.DeclaredOnly) ?? Field(type.BaseType, name);

    /// <summary>A field of a live object, private or not, along a path of field names.</summary>
    public static object Get(object o, params string[] path) => path.Aggregate(o, (v, name) => Field(v.GetType(), name)?.GetValue(v));

    /// <summary>
    /// A missing field makes Field return null and this throws; a value of the wrong type makes
    /// SetValue throw.
    /// </summary>
    static void Set(object o, string name, object value) => Field(o.GetType(), name).SetValue(o, value);

    /// <summary>Runs one typed command and returns what it prints.</summary>
    public static string Run(string line)
    {
        // The line splits at its first space only: "push {...}" keeps the whole JSON text as the
        // argument.
        string[] words = line.Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "click": Click(arg); break;
            // The argument must be a KeyCode member name, matched with case.
            case "key": Input.Press(Enum.Parse<KeyCode>(arg)); break;
            // Parsed with invariant culture, so "0.5" works under any locale; wait returns early
            // and skips the extra frame below.
            case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); return string.Empty;
            // Sends the text to ReceiveMiMessage on the first MiPushManager found; indexing throws
            // when there is none.
            case "push": ((Component)UnityEngine.Object.FindObjectsOfType(typeof(MiPushManager))[0]).gameObject.SendMessage("ReceiveMiMessage", arg); break;
            case "scene": SceneManager.LoadScene(arg); break;
            case "show": return Show();
            default: return "commands: click Type.Method, key KeyCode, wait seconds, push json, scene Name, show, quit\n";
        }
        // click, key, push and scene are each followed by one frame, so a key press, for example,
        // is seen by Update before the next command.
        Engine.Tick(Engine.frameTime);
        return string.Empty;
    }

    // The live, active instance by class or object name; a method is called as a bound button, a toggle is switched on.
    static void Click(string target)
    {
        // Splits at the last dot: "UIMain.OnBtnClick" gives owner "UIMain" and member
        // "OnBtnClick"; with no dot, Substring throws.
        int dot = target.LastIndexOf('.');
        string owner = target.Substring(0, dot), member = target.Substring(dot + 1);
        // Takes the first component whose class or object name matches and that has a field or
        // public method with the member name; First throws when none does.
        Component c = UnityEngine.Object.FindObjectsOfType(typeof(Component)).Cast<Component>()
            .First(x => (x.GetType().Name == owner || x.gameObject.name == owner) && (Field(x.GetType(), member) ?? (object)x.GetType().GetMethod(member)) != null);
        // A method is invoked with no arguments, so one that needs parameters makes Invoke throw.
        if (Get(c, member) is Toggle toggle) toggle.isOn = true;
        else c.GetType().GetMethod(member).Invoke(c, null);
    }

    static string Show()
    {
        StringBuilder sb = new StringBuilder();
        GameObject selected = EventSystem.current.currentSelectedGameObject;
        // The first line names the current screen and the selected object, or "none" for either.
        sb.AppendLine("screen: " + (UIBase.curretnUI ? UIBase.curretnUI.uiType.ToString() : "none") + ", selected: " + (selected ? selected.name : "none"));
        foreach (GameObject g in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>())
        {
            // FindObjectsOfType returns active objects, so a listed go_Menu object is an open
            // menu.
            string parts = string.Concat(g.GetComponents<Component>().Select(Describe)) + (g.name.EndsWith("go_Menu") ? " shown" : string.Empty);
            Transform t = g.transform;
            // Values are compared by their printed form, so ones that print like the default are
            // left out.
            if (t.localPosition.ToString() != Vector3.zero.ToString()) parts += " at " + t.localPosition;
            if (t.eulerAngles.ToString() != Vector3.zero.ToString()) parts += " rotation " + t.eulerAngles;
            if (t.localScale.ToString() != Vector3.one.ToString()) parts += " scale " + t.localScale;
            // Objects with nothing to report are omitted.
            if (parts.Length > 0) sb.AppendLine("  " + g.name + ":" + parts);
        }
        return sb.ToString();
    }

    static string Describe(Component c)
    {
        // Case order matters: a component takes the first case that matches. Text, images and
        // audio show only when they hold something; sliders and toggles always show.
        switch (c)
        {
            case Text t when t.text.Length > 0: return " \"" + t.text + "\"";
            case RawImage r when r.texture: return " texture " + r.texture.name + " " + r.texture.width + "x" + r.texture.height;
            case Image i when i.sprite: return " sprite " + i.sprite.name;
            case CanvasGroup g: return " alpha " + g.alpha.ToString("0.##");
            case AudioSource a when a.isPlaying: return " playing " + a.clip?.name + (a.loop ? " (loop)" : "");
            case Slider s: return " value " + s.value.ToString("0.##");
            case Toggle o: return o.isOn ? " on" : " off";
            default: return string.Empty;
        }
    }
}
