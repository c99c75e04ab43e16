// Host example: does what Unity's editor data and player do for the scripts of src/. It builds the
// scenes and prefabs that the scripts find by name and instantiate (art and sound are blank
// placeholders named after their field), runs the player loop of the engine stand-in at a fixed
// frame step, takes typed commands and prints what the screen shows as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    enum Kind { Decor, Solid, Trigger, Body, Shot, Fx, Flyer, UI }

    // What the first layer of each row touches; every other pair of layers ignores each other.
    static readonly string[][] touches =
    {
        new[] { "Default", "Ally", "Enemy", "PC", "PCShot", "EnemyShot", "FreeU", "OBWAIT" },
        new[] { "Ally", "Enemy", "EnemyShot", "EnemySensor" },
        new[] { "Wall", "Enemy", "EnemyShot", "EnemySensor" },
        new[] { "Build", "EnemyShot", "EnemySensor" },
        new[] { "Enemy", "PC", "PCShot", "AllySensor" },
        new[] { "PC", "EnemyShot", "EnemySensor" },
        new[] { "EnemyBuild", "PCShot", "AllySensor" },
    };

    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    static readonly List<GameObject> roots = new List<GameObject>();
    static int shown;

    static readonly string[] decor = { "tailP", "tailP2", "SIGE1", "SIGE2", "KKK1", "KKK2", "KKK3", "KKK4", "BackK1", "BackK2",
        "BackSIGE1", "BackSIGE2", "BackSIGE3", "BackSIGE4", "BackOb1", "BackOb2", "BackOb3", "BackOb4", "BackOb5", "BackOb6",
        "mBackob1", "mBackob2", "mBackob3", "mBackob4", "mBackob5", "mBackob6", "mBackob7", "Kyoten1", "Kyoten2", "Kyoten3",
        "Kyoten4", "Kyoten5", "Lost1", "Lost2", "Lost3", "Lost4", "V1", "V2", "V3" };

    static GameObject Make(string name, Kind kind, string layer = "Default", string tag = "Untagged", float w = 0.6f, float h = 1f, Transform parent = null, params Type[] scripts)
    {
        var g = new GameObject(name, kind == Kind.UI) { tag = tag, layer = LayerMask.NameToLayer(layer) };
        if (parent != null) g.transform.parent = parent; else roots.Add(g);
        g.AddComponent(kind == Kind.UI ? typeof(Image) : typeof(SpriteRenderer));
        g.AddComponent<Animator>();
        if (kind >= Kind.Body && kind <= Kind.Flyer) g.AddComponent<Rigidbody2D>().gravityScale = kind == Kind.Flyer ? 0 : 1;
        if (kind >= Kind.Solid && kind <= Kind.Shot || kind == Kind.Flyer)
        {
            var c = g.AddComponent<BoxCollider2D>();
            c.size = new Vector2(w, h);
            c.isTrigger = kind == Kind.Trigger;
        }
        foreach (var t in scripts) Fill(g.AddComponent(t));
        return g;
    }

    // Units that walk with ten times the usual force and leap with thousands carry ten times the mass.
    static GameObject Heavy(GameObject unit)
    {
        unit.GetComponent<Rigidbody2D>().mass = 10;
        return unit;
    }

    static GameObject Sensor(GameObject unit, Type script, float w, bool enemy = false)
    {
        Make(script.Name, Kind.Trigger, enemy ? "EnemySensor" : "AllySensor", "Untagged", w, 1f, unit.transform, script);
        return unit;
    }

    // A placeholder for every art, sound and prefab field that the script leaves empty.
    static void Fill(Component c)
    {
        if (!(c is MonoBehaviour)) return;
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
            var t = f.FieldType;
            if (t == typeof(Sprite)) f.SetValue(c, new Sprite(f.Name));
            else if (t == typeof(AudioClip)) f.SetValue(c, new AudioClip(f.Name));
            else if (t == typeof(Sprite[])) f.SetValue(c, Enumerable.Range(0, 21).Select(i => new Sprite(f.Name + i)).ToArray());
            else if (t == typeof(CanvasGroup)) f.SetValue(c, c.gameObject.AddComponent<CanvasGroup>());
            else if (t == typeof(GameObject)) f.SetValue(c, Prefab(c.GetType().Name, f.Name));
        }
    }

    static Type T(string name) => typeof(GameSys).Assembly.GetType(name);

    static GameObject Prefab(string owner, string field)
    {
        string key = field switch
        {
            "Arrow" when owner == "YAGURA5" => "Meteo",
            "Arrow" when owner == "SKS" || owner == "FSSKS" => "SKSAct",
            "Arrow" when owner == "YAGURA3" => "Arrow2",
            "SB" when owner == "BBs" => "BBall",
            "SB" when owner == "ZSS" => "ZSBoll",
            "SB" => "SBall",
            "Ar" => "FSArS",
            "Bom" => "BOMs",
            _ => field,
        };
        if (prefabs.TryGetValue(key, out var p)) return p;
        int n = roots.Count;
        p = prefabs[key] = BuildPrefab(key);
        roots.RemoveRange(n, roots.Count - n);
        return p;
    }

    static GameObject BuildPrefab(string key)
    {
        switch (key)
        {
            case "RoU": return Make(key, Kind.Body, "Ally", "Ro", scripts: T("RoS"));
            case "ArU": return Sensor(Make(key, Kind.Body, "Ally", "Ar", scripts: T("ArS")), T("ArC"), 5);
            case "TateU": return Sensor(Make(key, Kind.Body, "Ally", "Kono", scripts: T("KonoS")), T("KoC"), 2);
            case "KenU": return Sensor(Make(key, Kind.Body, "Ally", "Ken", scripts: T("KenS")), T("KenC"), 2);
            case "MuU": return Make(key, Kind.Body, "FreeU", scripts: T("MuS"));
            case "KsU": return Sensor(Heavy(Make(key, Kind.Body, "Ally", "SK", scripts: T("SKS"))), T("SKC"), 6);
            case "FSKsU": return Sensor(Heavy(Make(key, Kind.Body, "Ally", "Mu", scripts: T("FSSKS"))), T("FSSKC"), 6);
            case "DnU": return Sensor(Sensor(Heavy(Make(key, Kind.Body, "Ally", "DGU", scripts: T("DarkNS"))), T("DarKC"), 1), T("DraKC2"), 1.5f);
            case "ZsU":
                var z = Make(key, Kind.Body, "FreeU", scripts: T("ZSS"));
                Make("ZC", Kind.Trigger, "FreeU", "Untagged", 1, 1, z.transform, T("ZC"));
                return z;
            case "SuU": return Sensor(Make(key, Kind.Body, "Enemy", "SURAIMU", scripts: T("SuS")), T("SuC"), 3, true);
            case "MMSU": return Sensor(Sensor(Heavy(Make(key, Kind.Body, "Enemy", "MMSURAIMU", scripts: T("MMSS"))), T("MMSC"), 2, true), T("MMSC2"), 0.8f, true);
            case "BSuU": return Sensor(Heavy(Make(key, Kind.Body, "Enemy", "BIGSURAIMU", 1.2f, 1.2f, scripts: T("BSS"))), T("BSC"), 3, true);
            case "SuGU": return Sensor(Make(key, Kind.Body, "Enemy", "SURAGI", 1.5f, 1.5f, scripts: T("SuGS")), T("SuGC"), 8, true);
            case "KuU": case "Ku2U": return Sensor(Make(key, Kind.Body, "Enemy", "BB", scripts: T("BBs")), T("BBC"), 4, true);
            case "Fs":
                var fs = Make(key, Kind.Decor, scripts: T("FS"));
                foreach (var b in new[] { "FSB1", "FSB2", "FSB3" }) Make(b, Kind.Decor, parent: fs.transform);
                return fs;
            case "Arrow": case "Arrow2": case "SKSAct": case "Meteo": case "BOMs": case "ZSBoll":
                return Make(key, Kind.Shot, "PCShot", w: 0.2f, h: 0.2f, scripts: T(key));
            case "HADOU": return Make(key, Kind.Flyer, "PCShot", w: 0.4f, h: 0.6f, scripts: T(key));
            case "SBall": case "BBall": return Make(key, Kind.Shot, "EnemyShot", w: 0.2f, h: 0.2f, scripts: T(key));
            case "FSArS": return Make(key, Kind.Shot, "FreeU", w: 0.3f, h: 0.3f, scripts: T(key));
            case "HPge": return Make(key, Kind.Decor, scripts: T("HPge0"));
            case "PH":
                var ph = Make(key, Kind.UI, scripts: T("PHS"));
                Make("HELP", Kind.UI, parent: ph.transform);
                return ph;
            case "Kite1": case "Kite2": case "Kite3": return Make(key, Kind.Decor, scripts: T("KITE"));
            case "BKabe1": return Make(key, Kind.Decor, scripts: T("KABEb"));
            case "ASIBA": case "ASIBA2": case "ASIBA3": case "ASIBA4": return Make(key, Kind.Decor, scripts: T(key));
            case "Saku": return Make(key, Kind.Solid, "Build", "SAKUMOTU", 0.6f, 0.6f, scripts: T("SaS"));
            case "Ueki": return Make(key, Kind.Decor, scripts: T("UEKIs"));
            case "Isi": return Make(key, Kind.Decor, scripts: T("IsiS"));
            case "Fsko": return Make(key, Kind.Decor, scripts: T("FSKO"));
            case "Box": return Make(key, Kind.Decor, scripts: T("BOX"));
            case "Noro": return Make(key, Kind.Decor, scripts: T("FSPPP"));
            case "DarkG": return Make(key, Kind.Decor, scripts: T("DGS"));
            case "Gf1": case "Gf2": return Make(key, Kind.Decor, scripts: T(key));
            case "ZonbiT": return Make(key, Kind.Decor, scripts: T("ZKYUS"));
            case "Kabe": case "Kabe2": case "Kabe3": case "Kabe4": case "Kabe5": return Make(key, Kind.Solid, "Wall", "KABE", 0.64f, 1.2f, scripts: T("KABE1"));
            case "Yagura1": return Make(key, Kind.Trigger, "AllySensor", w: 8, h: 3, scripts: T("YAGURA"));
            case "Yagura2": case "Yagura3": return Make(key, Kind.Trigger, "AllySensor", w: 8, h: 3, scripts: T("YAGURA" + key[6]));
            case "Kisi": return Make(key, Kind.Decor, scripts: T("YAGURA4"));
            case "Mahou": return Make(key, Kind.Trigger, "AllySensor", w: 8, h: 3, scripts: T("YAGURA5"));
            case "Ie": return Make(key, Kind.Solid, "Build", "IE", 1.2f, 1.2f, scripts: T("ie"));
            case "Niku": case "Saka": case "Pan": return Make(key, Kind.Solid, "Build", "IE2", 1.2f, 1.2f, scripts: T("ie2"));
            case "Uni": return Make(key, Kind.Fx, scripts: T("EFKemuri"));
        }
        if (key.StartsWith("EnHous")) return Make(key, Kind.Solid, "EnemyBuild", "EnHous", 1.2f, 2.5f, scripts: T("EnHous"));
        if (decor.Contains(key)) return Make(key, Kind.Decor);
        // the effects: sparks, smoke and fireworks that fly off and fade
        return Make(key, Kind.Fx, scripts: T("EFs1"));
    }

    static GameObject Audio(GameObject g)
    {
        g.AddComponent<AudioSource>().clip = new AudioClip(g.name);
        return g;
    }

    static Transform canvas;
    static GameObject UI(string name, params Type[] scripts)
    {
        var g = Make(name, Kind.UI, parent: canvas, scripts: scripts);
        // the scene holds the resting sprite, s1, of the counters and the action icons
        if (scripts.FirstOrDefault()?.GetField("s1") is FieldInfo s1) g.GetComponent<Image>().sprite = (Sprite)s1.GetValue(g.GetComponent<MonoBehaviour>());
        return g;
    }
    static GameObject Text(string name, string text = "")
    {
        var g = UI(name);
        g.AddComponent<Text>().text = text;
        return g;
    }
    // A button's collider is there for the pointer only: the "UI" layer touches nothing.
    static GameObject Button(string name, Type script)
    {
        var g = Audio(Make(name, Kind.Decor, "UI", scripts: script));
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    static void Title()
    {
        Make("TopGameSystem", Kind.Decor, scripts: T("TopGameSystem"));
        Make("TopStart", Kind.Decor, scripts: T("TopStart"));
        Audio(Make("WMmain", Kind.Decor, scripts: T("WMmain")));
        string[] names = { "sta1", "sta2", "sta3", "sta4", "sta5", "staex1", "staex2", "staex3" };
        for (int i = 0; i < 8; i++)
        {
            var b = Button(names[i], T(i == 0 ? "SBottan" : "SBottan" + (i + 1)));
            Make("C", Kind.Decor, parent: b.transform);
            if (i == 5 || i == 6)
                foreach (var s in new[] { "STAR1", "STAR2", "STAR3", i == 5 ? "SEX1" : "SEX2" }) Make(s, Kind.Decor, parent: b.transform);
        }
        Button("Exit", T("EBottan"));
        Make("Chenge", Kind.Decor, scripts: T("Chenge"));
        Audio(Make("RSES", Kind.Decor, scripts: T("RSES")));
        Button("RouyaB", T("RBottan"));
        foreach (var (n, s) in new[] { ("Rexit", "REBottan"), ("RF", "RFBottan"), ("Rr", "RRBottan"), ("Rl", "RLBottan"), ("RS", "RUBottan") }) Button(n, T(s));
        foreach (var n in new[] { "Rbreak", "KAr0", "KKen0", "KKono0", "KMu0", "KRo0", "O2Maya0", "OAr0", "OHime0", "OKen0", "OKono0", "OMaya0", "BBB1", "BBB2" })
            Make(n, Kind.Decor);
        Make("COK", Kind.Decor, scripts: T("COK"));
    }

    static void Loading() => Make("MAPLoading", Kind.Decor, scripts: T("MAPLoading"));

    static void Games()
    {
        Make("GameSys", Kind.Decor, scripts: new[] { T("GameSys"), T("SLsys"), T("LostS") });
        Make("HaiSys", Kind.Decor, scripts: T("HaiSys"));
        Make("PC", Kind.Body, "PC", "PC", 0.5f, 1f, scripts: new[] { T("Key"), T("mainS") });
        var cam = Make("Main Camera", Kind.Decor, tag: "MainCamera", scripts: T("SEsys"));
        cam.AddComponent<Camera>();
        Audio(cam);
        var bt = Make("BackTime", Kind.Decor, scripts: T("BackTime"));
        foreach (var n in new[] { "EX2S1", "EX2S2", "EX2S3" }) Make(n, Kind.Decor, parent: bt.transform);
        Make("BT2", Kind.Decor);
        Make("YAMA1", Kind.Decor);
        Make("GakeL", Kind.Solid, w: 1, h: 20).transform.position = new Vector3(-128, 0);
        Make("GakeR", Kind.Solid, w: 1, h: 20).transform.position = new Vector3(128, 0);
        Make("Ground", Kind.Solid, w: 400, h: 2).transform.position = new Vector3(0, -2);
        for (int i = 1; i <= 6; i++) Audio(Make("BGM" + i, Kind.Decor)).GetComponent<AudioSource>().loop = i <= 4;
        Make("BGMsys", Kind.Decor, scripts: T("BGMsys"));
        Make("FristSTE1", Kind.Decor, scripts: T("FristSTE1"));
        canvas = Make("Canvas", Kind.UI).transform;
        foreach (var n in new[] { "Text1", "Text2", "Text3", "Text4", "Text5", "Text1a", "Text2a", "Text3a", "Text4a", "Days" }) Text(n, n == "Text5" ? "1" : "");
        foreach (var n in new[] { "UIZin", "UIMoku", "UISyoku", "UISeki", "UIEn", "UIActL", "UIActR", "UITIMEPIN" }) UI(n, T(n));
        foreach (var n in new[] { "FSICON1", "FSICON2", "FSICON3", "SAVEnow" }) UI(n);
        UI("FCI", T("FCI1"));
        var icon = Make("Icon", Kind.Decor, scripts: T("Icon"));
        foreach (var n in new[] { "Ar", "Ro", "Mu", "Tate", "Up", "Ge", "Opt", "Hani1", "Hani2", "Ie", "Sa", "Ki", "Yagura", "Kabe", "Kisi", "Mahou", "ShopHP", "ShopAct", "ShopSp", "Hatena", "Dark", "Zonbi" })
            Make("icon" + n, Kind.Decor, parent: icon.transform);
        icon.transform.Find("iconGe").localScale = new Vector3(1, 0, 1);
    }

    static void Scene(string name, Action build)
    {
        Player.scenes[name] = () =>
        {
            roots.Clear();
            build();
            Player.Live(roots.ToArray());
        };
    }

    /// <summary>Builds the first scene on a fresh player loop.</summary>
    public static void Boot(int seed = 1)
    {
        Player.Reset();
        prefabs.Clear();
        shown = 0;
        UnityEngine.Random.InitState(seed);
        var touch = new HashSet<(int, int)>();
        foreach (var row in touches)
            foreach (var other in row.Skip(1)) touch.Add((LayerMask.NameToLayer(row[0]), LayerMask.NameToLayer(other)));
        foreach (var l in new[] { "AllySensor", "EnemySensor", "PCShot", "EnemyShot", "FreeU", "OBWAIT", "UI" }) LayerMask.NameToLayer(l);
        for (int a = 0; a < LayerMask.layers.Count; a++)
            for (int b = 0; b < LayerMask.layers.Count; b++)
                Physics2D.IgnoreLayerCollision(a, b, !touch.Contains((a, b)) && !touch.Contains((b, a)));
        Scene("Title", Title);
        Scene("MAPLoading", Loading);
        Scene("Games", Games);
        Player.activeScene = "Title";
        Player.scenes["Title"]();
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n && !Application.quit; i++) Player.Frame();
    }

    /// <summary>Holds a key for n frames; it goes down in the first of them.</summary>
    public static void Hold(KeyCode k, int n)
    {
        Input.held.Add(k);
        Input.down.Add(k);
        Frames(n);
        Input.held.Remove(k);
    }

    // An object as the screen shows it: its name, its sprite's name, and its alpha while below 1.
    static string Seen(GameObject g, string name)
    {
        var sr = g.GetComponent<SpriteRenderer>();
        var im = g.GetComponent<Image>();
        var sprite = sr?.sprite ?? im?.sprite;
        float a = Math.Min(g.GetComponent<CanvasGroup>()?.alpha ?? 1, sr?.color.a ?? im?.color.a ?? 1);
        return name + (sprite != null ? ":" + sprite.name : "") + (a < 1 ? $",alpha={a:F2}" : "");
    }
    static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;

    /// <summary>The screen as text, with the sounds started since the last showing.</summary>
    public static string Show()
    {
        var o = new System.Text.StringBuilder($"scene: {Player.activeScene}\n");
        var active = Player.objects.Where(g => g.activeInHierarchy).ToList();
        foreach (var t in active.Select(g => g.GetComponent<Text>()).Where(t => t != null))
            o.Append($"{t.gameObject.name}: {t.text}\n");
        var ui = active.Where(g => (g.GetComponent<Image>() != null || g.GetComponent<CanvasGroup>() != null) && g.GetComponent<Text>() == null && g.name != "Canvas");
        o.Append($"ui: {string.Join(" ", ui.Select(g => Seen(g, g.transform.localPosition.x != 0 ? $"{g.name}@{g.transform.localPosition.x:F0}" : g.name)))}\n");
        var pc = GameObject.Find("PC");
        var cam = Camera.main;
        if (pc != null) o.Append($"player x: {pc.transform.position.x:F2}{(pc.GetComponent<Animator>().parameters.GetValueOrDefault("PCD") is true ? " (knocked down)" : "")}\n");
        if (cam != null)
        {
            float cx = cam.transform.position.x;
            var near = active.Where(g => (g.name.EndsWith("(Clone)") || g.transform.parent?.gameObject.name == "Icon") && Math.Abs(g.transform.position.x - cx) < 8 && g.name != "Ground" && g.name != "BackTime")
                .Select(g => Seen(g, $"{g.name}@{g.transform.position.x:F2}"));
            o.Append($"camera x: {cx:F2}\nnear: {string.Join(" ", near)}\n");
        }
        else o.Append($"objects: {string.Join(" ", active.Except(ui).Select(g => Seen(g, Path(g))))}\n");
        o.Append($"sounds: {string.Join(", ", AudioSource.played.Skip(shown))}\n");
        shown = AudioSource.played.Count;
        foreach (var e in Player.errors) o.Append($"error: {e}\n");
        Player.errors.Clear();
        return o.ToString();
    }

    const string Usage = "commands: press KEY | hold KEY FRAMES | wait FRAMES | click NAME | point [NAME] | show\n";

    /// <summary>Runs one typed command; false once the game has quit. A key goes by its name and
    /// frames by a whole number; anything else is answered with the usage line.</summary>
    public static bool Command(string line, Action<string> print)
    {
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return !Application.quit;
        string name = string.Join(" ", w.Skip(1));
        string key = Enum.GetNames<KeyCode>().FirstOrDefault(k => w.Length > 1 && k.Equals(w[1], StringComparison.OrdinalIgnoreCase));
        int n = 1;
        switch (w[0])
        {
            case "press" when key != null && w.Length == 2: Hold(Enum.Parse<KeyCode>(key), 1); break;
            case "hold" when key != null && w.Length == 3 && int.TryParse(w[2], out n): Hold(Enum.Parse<KeyCode>(key), n); break;
            case "wait" when w.Length == 2 && int.TryParse(w[1], out n): Frames(n); break;
            case "click" when w.Length > 1: if (!Player.Click(name)) print($"nothing to click named {name}\n"); Frames(1); break;
            case "point": if (Player.Point(name) == null && w.Length > 1) print($"nothing to point at named {name}\n"); Frames(1); break;
            case "show": print(Show()); break;
            default: print(Usage); break;
        }
        return !Application.quit;
    }

    public static void Main()
    {
        Boot();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null) Command(line, Console.Write);
        Console.Write(Show());
        Console.WriteLine(Application.quit ? "the game quit" : "input ended");
    }
}
