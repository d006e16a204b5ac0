// The host's part of the game: it registers the scenes (built in code, as the scene files would hold them) and the
// prefabs, sets up a phone held sideways, starts a scene and turns typed commands into touches and button presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static partial class Game
    {
        /// <summary>
        /// Every panel made by Panel is added here and Boot empties it. Show prints only entries
        /// that still test true and are active in the hierarchy, so destroyed or hidden panels are
        /// skipped.
        /// </summary>
        static readonly List<GameObject> panels = new List<GameObject>();
        /// <summary>
        /// This is set once the first Boot has added its sceneLoaded handler. Later Boot calls in
        /// the same process add no second handler, so each load prints its name once.
        /// </summary>
        static bool listening;

        // A fresh start of the player on the named scene: everything is dropped and built anew.
        public static void Boot(string scene = "Main")
        {
            // The engine, the stored prefs and the panel list are reset or reloaded before
            // anything is registered, so a second Boot starts from the same state as the first.
            Engine.Reset();
            PlayerPrefs.Reload();
            panels.Clear();
            // The width is set above the height, which gives the landscape screen size.
            Screen.width = 1920;
            Screen.height = 1080;
            Application.platform = RuntimePlatform.Android;
            if (!listening)
            {
                SceneManager.sceneLoaded += (s, mode) => Console.WriteLine("[scene " + s.name + "]");
                listening = true;
            }
            // Prefabs are set up before LoadScene is called because the scene builders read them.
            // For example, MainScene.Build copies Frog.Skins, and the endless builders hand out
            // the pieces kept by Endless.RegisterPrefabs.
            RegisterPrefabs();
            RegisterScenes();
            SceneManager.LoadScene(scene);
            Engine.Frame();
        }

        static void RegisterPrefabs()
        {
            Frog.RegisterPrefabs();
            Levels.RegisterPrefabs();
            Endless.RegisterPrefabs();
        }

        static void RegisterScenes()
        {
            // Boot's argument, and so Program's command-line word, must be one of these names;
            // "Main" is the default.
            Engine.RegisterScene("Main", MainScene.Build);
            Engine.RegisterScene("start", MenuScenes.Start);
            Engine.RegisterScene("scenemanage", MenuScenes.SceneManage);
            Engine.RegisterScene("shopping", MenuScenes.Shopping);
            Engine.RegisterScene("the1", Levels.The1);
            Engine.RegisterScene("the2", Levels.The2);
            Engine.RegisterScene("endless", Endless.Endless1);
            Engine.RegisterScene("endless2", Endless.Endless2);
            Engine.RegisterScene("ceshi", TestScene.Ceshi);
        }

        // Runs one typed command; false once the game should end.
        public static bool Execute(string line)
        {
            // Words are split on spaces with empty entries dropped. Extra spaces are harmless, and
            // a blank line does nothing and keeps the game going.
            string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0) return true;
            // F parses word i with the invariant culture, so "0.5" reads the same in any locale. A
            // missing word or a non-number throws, and nothing here catches it.
            float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
            switch (a[0])
            {
                case "wait":
                    Engine.Run(F(1));
                    break;
                // The Began and Ended touches at one point each get their own frame, so scripts
                // see the press and the release in different frames. For example, "tap 960 540"
                // uses half of the 1920x1080 size set in Boot.
                case "tap":
                    Input.SetTouch(TouchPhase.Began, new Vector2(F(1), F(2)));
                    Engine.Frame();
                    Input.SetTouch(TouchPhase.Ended, new Vector2(F(1), F(2)));
                    Engine.Frame();
                    break;
                case "swipe":
                    var from = new Vector2(F(1), F(2));
                    var to = new Vector2(F(3), F(4));
                    Input.SetTouch(TouchPhase.Began, from);
                    Engine.Frame();
                    // Ten Moved steps run at fractions 0.1 to 1.0 of the way, and the last one
                    // lands on the end point. "swipe 0 0 100 0" moves through x 10, 20 ... 100,
                    // and the whole gesture takes 12 frames.
                    for (int i = 1; i <= 10; i++)
                    {
                        Input.SetTouch(TouchPhase.Moved, Vector2.Lerp(from, to, i / 10f));
                        Engine.Frame();
                    }
                    Input.SetTouch(TouchPhase.Ended, to);
                    Engine.Frame();
                    break;
                case "click":
                    // The optional fourth word picks the mouse button, 0 when it is absent. As
                    // with tap, the press and the release get a frame each.
                    int button = a.Length > 3 ? int.Parse(a[3]) : 0;
                    Input.SetMouse(button, true, new Vector2(F(1), F(2)));
                    Engine.Frame();
                    Input.SetMouse(button, false, new Vector2(F(1), F(2)));
                    Engine.Frame();
                    break;
                case "press":
                    // The button's listeners are called directly, with no pointer position
                    // involved. The frame runs whether or not a button was found.
                    Button b = Find<Button>(a[1]);
                    if (b == null) Console.WriteLine("no button " + a[1]);
                    else b.onClick.Invoke();
                    Engine.Frame();
                    break;
                case "set":
                    // Both lookups run first and the slider wins, so a name shared by a slider and
                    // a toggle sets the slider. For a toggle, every word other than on, true or 1
                    // turns it off.
                    Slider slider = Find<Slider>(a[1]);
                    Toggle toggle = Find<Toggle>(a[1]);
                    if (slider != null) slider.value = F(2);
                    else if (toggle != null) toggle.isOn = a[2] == "on" || a[2] == "true" || a[2] == "1";
                    else Console.WriteLine("no slider or toggle " + a[1]);
                    Engine.Frame();
                    break;
                case "touch":
                    // Every live IPointerEnterHandler whose object has the name gets the call, not
                    // only the first. Each is cast to Component to read its name, and each call
                    // gets its own new PointerEventData.
                    var handlers = Engine.Live<IPointerEnterHandler>().Where(h => ((Component)h).name == a[1]).ToArray();
                    if (handlers.Length == 0) Console.WriteLine("no control " + a[1]);
                    foreach (IPointerEnterHandler h in handlers) h.OnPointerEnter(new PointerEventData());
                    Engine.Frame();
                    break;
                case "show":
                    Show();
                    break;
                case "prefs":
                    Console.WriteLine(PlayerPrefs.Describe());
                    break;
                case "scores":
                    // Each word after the board name is name:score. For example, "scores top
                    // p1:120 p2:95" gives ("p1", 120) and ("p2", 95) for "top". A word without a
                    // colon throws. No frame runs here, as with show, prefs and quit.
                    Social.SetScores(a[1], a.Skip(2).Select(p => p.Split(':'))
                        .Select(p => (p[0], long.Parse(p[1]))).ToArray());
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.WriteLine("unknown command: " + a[0]);
                    break;
            }
            // This is checked after every command, not only quit, so a quit requested by game code
            // during a frame also ends Program's read loop.
            return !Application.quitRequested;
        }

        /// <summary>
        /// Find returns the first live component of type T with exactly that name, or null. With
        /// duplicate names, the first in Engine.Live's order wins.
        /// </summary>
        static T Find<T>(string name) where T : Component => Engine.Live<T>().FirstOrDefault(c => c.name == name);

        static void Show()
        {
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
            foreach (GameObject p in panels.Where(p => p && p.activeInHierarchy)) Console.WriteLine("panel " + p.name);
            foreach (Button b in Engine.Live<Button>()) Console.WriteLine("button " + b.name);
            foreach (Text t in Engine.Live<Text>().Where(t => t.enabled && !string.IsNullOrEmpty(t.text)))
                Console.WriteLine("text " + t.name + ": " + t.text);
            // Only the first live frogcontroller0 is reported; with none, the frog line is left
            // out.
            frogcontroller0 frog = Engine.Live<frogcontroller0>().FirstOrDefault();
            if (frog != null) Console.WriteLine("frog " + frog.transform.position + " " + frog.当前身体状态 + " " + frog.当前舌头状态);
        }

        // ---------- building blocks for the scenes ----------
        public static GameObject Obj(string name, Transform parent = null, Vector3 position = default)
        {
            var go = new GameObject(name);
            // worldPositionStays is false, so the position set next is taken relative to the
            // parent; with no parent it is the world position.
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = position;
            return go;
        }

        public static GameObject Ui(string name, Transform parent, Vector2 position = default)
        {
            // The object is created with a RectTransform so the cast below holds and
            // anchoredPosition can be set.
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            ((RectTransform)go.transform).anchoredPosition = position;
            return go;
        }

        public static GameObject Panel(string name, Transform parent, bool active = false)
        {
            GameObject go = Ui(name, parent);
            go.AddComponent<Image>();
            // Panels start inactive unless asked otherwise, and every one is recorded for Show.
            go.SetActive(active);
            panels.Add(go);
            return go;
        }

        public static Text Label(string name, Transform parent, string text = "") 
        {
            Text t = Ui(name, parent).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Image Picture(string name, Transform parent, Sprite sprite = null)
        {
            Image i = Ui(name, parent).AddComponent<Image>();
            i.sprite = sprite;
            return i;
        }

        public static Button Press(string name, Transform parent, UnityAction onClick)
        {
            Button b = Ui(name, parent).AddComponent<Button>();
            b.gameObject.AddComponent<Image>();
            // A null onClick leaves the button with no listener, so press then only runs the
            // frame.
            if (onClick != null) b.onClick.AddListener(onClick);
            return b;
        }

        // A solid (or trigger) block: a 1x1x1 box collider and a renderer, scaled to size.
        public static GameObject Box(string name, Vector3 position, Vector3 size, Transform parent = null, string tag = "Untagged", bool trigger = false)
        {
            GameObject go = Obj(name, parent, position);
            go.transform.localScale = size;
            go.tag = tag;
            go.AddComponent<BoxCollider>().isTrigger = trigger;
            go.AddComponent<MeshRenderer>();
            return go;
        }

        /// <summary>
        /// Each clip is mono with 22050 samples at 44100 Hz, so it is half a second long.
        /// </summary>
        public static AudioClip Clip(string name) => AudioClip.Create(name, 22050, 1, 44100, false);
        public static Sprite Art(string name) => new Sprite(name);
        public static Material Paint(string name) => new Material(name);
    }
}
