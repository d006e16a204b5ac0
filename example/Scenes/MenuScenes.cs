// The menu scenes: "start" (manageUI with settings and the remove-ads offer, FrogShow, startCommodety, Localize
// labels, HUDFPS, AudioManager's controls), "scenemanage" (myscenemanage's level carousel, the endless choice,
// UnlockUI, scenemanageUIscale) and "shopping" (myshoppingmanage and MyShopeUI over a shown model per skin).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds three menu scenes in code: "start", "scenemanage" and "shopping". Each one makes its
    /// objects and hands the parts to that scene's scripts.
    /// </summary>
    public static class MenuScenes
    {
        /// <summary>
        /// Holds prefab models, one for each entry of Frog.Skins and in the same order. They are
        /// built once and reused each time the start scene loads.
        /// </summary>
        static GameObject[] shows;

        // A plain model per skin, in the skin's paint: what the menu shows (no frog scripts).
        static GameObject Model(int skin, Transform parent = null)
        {
            GameObject go = Game.Obj("show_" + Frog.Skins[skin].name, parent);
            // The paint comes from the first MeshRenderer found under the skin object, so every
            // skin needs one.
            go.AddComponent<MeshRenderer>().material = Frog.Skins[skin].GetComponentInChildren<MeshRenderer>().material;
            return go;
        }

        static Text Localized(string name, Transform parent, string key)
        {
            Text t = Game.Label(name, parent);
            // The key goes onto a Localize component on the label's own object. It is not passed
            // to Game.Label as text.
            t.gameObject.AddComponent<Localize>().localizeKey = key;
            return t;
        }

        // A menu button: AudioManager's click, then the handler, with a localized label.
        static Button MenuButton(string name, Transform parent, string key, UnityAction onClick)
        {
            // Game.Press registers the click sound first and the handler is added after it. A
            // UnityEvent calls its listeners in the order they were added, so the sound is always
            // started before a handler that may load another scene.
            Button b = Game.Press(name, parent, () => AudioManager.instance.PlayBtnClick());
            b.onClick.AddListener(onClick);
            // The label becomes a child of the button and is named after it, for example PlayLabel
            // under Play.
            Localized(name + "Label", b.transform, key);
            return b;
        }

        static Slider NewSlider(string name, Transform parent, UnityAction<float> onChange)
        {
            Slider s = Game.Ui(name, parent).AddComponent<Slider>();
            s.onValueChanged.AddListener(onChange);
            return s;
        }

        static Toggle NewToggle(string name, Transform parent, bool on, UnityAction<Toggle> onChange)
        {
            Toggle t = Game.Ui(name, parent).AddComponent<Toggle>();
            // isOn is set before the listener is added, so the start value never calls onChange.
            // BgMusic starts off without calling PlayBg, and CCC and DOFD start without calling
            // their handlers.
            t.isOn = on;
            // The bool argument is dropped and the toggle itself is passed, so the handler reads
            // isOn from it.
            t.onValueChanged.AddListener(_ => onChange(t));
            return t;
        }

        public static void Start()
        {
            // The array is rebuilt when it was never built or the skin count has changed. It is
            // also rebuilt when the first prefab is a destroyed object, as happens after
            // Engine.Reset kills every object. Only entry 0 is checked.
            if (shows == null || shows.Length != Frog.Skins.Length || !shows[0])
                shows = Frog.Skins.Select((s, i) => Engine.Prefab(() => Model(i))).ToArray();

            GameObject cam = Game.Obj("FrogCamera", null, new Vector3(0, 1, -10));
            cam.AddComponent<Camera>();
            FrogShow show = cam.AddComponent<FrogShow>();
            // Skin 0's model is built a second time, as a scene object rather than a prefab, to
            // act as FrogShow's title frog.
            show.ShowFrog = Model(0).transform;
            show.ShowFrog.name = "TitleFrog";
            show.frogSpeed = 5f;
            // The three boxes sit at x 0, 35 and 70 and each has an x size of 35, so their spacing
            // equals their width.
            show.grounds = Enumerable.Range(0, 3).Select(i => Game.Box("Ground" + i, new Vector3(35 * i, -1, 0), new Vector3(35, 1, 5)).transform).ToList();
            // startCommodety receives the prefab models themselves, not scene copies of them.
            Game.Obj("ShowSkin", null, new Vector3(3, 0, 0)).AddComponent<startCommodety>().showCommodetys = shows.ToList();

            GameObject canvas = Game.Ui("Canvas", null);
            manageUI ui = canvas.AddComponent<manageUI>();
            ui.ForgCamera = cam;
            Game.Label("FPS", canvas.transform).gameObject.AddComponent<HUDFPS>();
            MenuButton("Play", canvas.transform, "play", ui.On选择场景);
            MenuButton("Shop", canvas.transform, "shop", ui.OnShopping);
            MenuButton("Settings", canvas.transform, "settings", ui.OnMySet);
            MenuButton("Leaderboard", canvas.transform, "leaderboard", ui.OnOpenLeaderBoard);
            MenuButton("Quit", canvas.transform, "quit", ui.On退出程序);
            ui.RemoveAdsShowUI = MenuButton("RemoveAds", canvas.transform, "remove_ads", ui.OnRemoveAdsUIClick).gameObject;
            // The music toggle is not stored on manageUI; only AudioManager.PlayBg sees its new
            // isOn.
            NewToggle("BgMusic", canvas.transform, false, t => AudioManager.instance.PlayBg(t.isOn));

            GameObject set = ui.SetUI = Game.Panel("SettingsPanel", canvas.transform, true);
            // The slider's value is discarded, and On音乐 or On音效 is called with no argument on
            // every change.
            ui.musicUI = NewSlider("Music", set.transform, _ => ui.On音乐());
            ui.sourceUI = NewSlider("Sound", set.transform, _ => ui.On音效());
            Localized("MusicLabel", ui.musicUI.transform, "music");
            Localized("SoundLabel", ui.sourceUI.transform, "sound");
            ui.toggleCCC = NewToggle("CCC", set.transform, true, ui.OnSettingCCC);
            ui.toggleDOFD = NewToggle("DOFD", set.transform, false, ui.OnSettingDOFD);
            MenuButton("SettingsClose", set.transform, "close", ui.OnMySetRetrue);

            GameObject offer = ui.RemoveAdsUI = Game.Panel("RemoveAdsOffer", canvas.transform);
            Localized("RemoveAdsAsk", offer.transform, "remove_ads_ask");
            MenuButton("RemoveAdsYes", offer.transform, "yes", ui.OnRemoveAdsyes);
            MenuButton("RemoveAdsNo", offer.transform, "no", ui.OnRemoveAdsno);
        }

        public static void SceneManage()
        {
            GameObject canvas = Game.Ui("Canvas", null);
            myscenemanage sm = canvas.AddComponent<myscenemanage>();
            sm.showcanvas = canvas;
            sm.背景Image = Game.Picture("Background", canvas.transform, Game.Art("levels background"));
            sm.changeImage = Game.Art("endless background");
            sm.loadImage = Game.Picture("Loading", canvas.transform).gameObject;
            sm.MyUnlockUI = MainScene.Unlock(canvas.transform, "");
            sm.thecustomss = new List<thecustoms>();

            // This single card is the template. myscenemanage receives it as 关卡样式, and its Number
            // label as 关卡样式_场景数. It starts with the locked art, while openCustomsSprite keeps the
            // open art.
            GameObject card = sm.关卡样式 = Game.Picture("Card", canvas.transform, Game.Art("locked")).gameObject;
            thecustoms c = card.AddComponent<thecustoms>();
            c.myRectTF = (RectTransform)card.transform;
            c.myImage = card.GetComponent<Image>();
            c.openCustomsSprite = Game.Art("open");
            c.shoucount = sm.关卡样式_场景数 = Game.Label("Number", card.transform);
            c.showname = Game.Label("Best", card.transform);
            c.goldImage = Game.Picture("CostIcon", card.transform, Game.Art("gold"));
            c.goldText = Game.Label("Cost", card.transform);
            sm.customschoice = Game.Ui("Cards", canvas.transform);

            // scenemanageUIscale receives each mode button's RectTransform. Through Mode's label
            // callback it also receives the Text of that button's label.
            var scale = canvas.AddComponent<scenemanageUIscale>();
            GameObject type = sm.typechoice = Game.Panel("TypeChoice", canvas.transform, true);
            scale.类型选择关卡 = Mode("LevelMode", type, "Levels", sm.On关卡模式, t => scale.PassThroughText = t);
            scale.类型选择无尽 = Mode("EndlessMode", type, "Endless", sm.On无尽模式, t => scale.EndLessText = t);
            GameObject endless = sm.无尽选择 = Game.Panel("EndlessChoice", canvas.transform, true);
            scale.无尽选择递增 = Mode("Endless1", endless, "Incremental", sm.On无尽1, t => scale.incrementalText = t);
            scale.无尽选择随机 = Mode("Endless2", endless, "Random", sm.On无尽2, t => scale.randomtext = t);
            scale.返回 = (RectTransform)Game.Press("Back", canvas.transform, () => sm.On进入场景("start")).transform;
            // BackSub stays in this scene. It hides the cards and the endless choice, shows the
            // type choice again and disables myscenemanage, which stops the engine from calling
            // its Update. UnlockUI.OnNo is one place that turns it back on.
            scale.返回sub = (RectTransform)Game.Press("BackSub", canvas.transform, () =>
            {
                sm.customschoice.SetActive(false);
                sm.无尽选择.SetActive(false);
                sm.typechoice.SetActive(true);
                sm.enabled = false;
            }).transform;
        }

        /// <summary>
        /// Builds a button with a child label and passes the label's Text to the caller through
        /// label. The cast to RectTransform requires Game.Press to have made a UI object.
        /// </summary>
        static RectTransform Mode(string name, GameObject parent, string text, UnityAction onClick, System.Action<Text> label)
        {
            Button b = Game.Press(name, parent.transform, onClick);
            label(Game.Label(name + "Label", b.transform, text));
            return (RectTransform)b.transform;
        }

        public static void Shopping()
        {
            // Models is a scene root outside the canvas and the parent of every shop model.
            GameObject models = Game.Obj("Models");
            GameObject canvas = Game.Ui("Canvas", null);
            MyShopeUI ui = canvas.AddComponent<MyShopeUI>();
            myshoppingmanage shop = canvas.AddComponent<myshoppingmanage>();
            shop.commodetyParent = models;
            shop.showcanvas = canvas;
            // Unlike the start scene's prefabs, these models are scene objects, rebuilt each time
            // the shop loads. Index i in the list is skin i.
            shop.ShoppingObjects = Frog.Skins.Select((s, i) => Model(i, models.transform)).ToList();

            ui.MyGold = Game.Label("Coins", canvas.transform);
            ui.commodityName = Game.Label("SkinName", canvas.transform);
            ui.commodityPrice = Game.Label("Price", canvas.transform);
            ui.dollarImage = Game.Picture("PriceIcon", canvas.transform);
            ui.suoImage = Game.Picture("Lock", canvas.transform, Game.Art("lock"));
            (ui.goldSprite, ui.dollarSprite) = (Game.Art("gold"), Game.Art("dollar"));
            Button buy = Game.Press("Buy", canvas.transform, shop.OnPurchase);
            Button choose = Game.Press("Choose", canvas.transform, shop.OnChoice);
            Button restore = Game.Press("Restore", canvas.transform, shop.OnRestoreClick);
            (ui.purchase, ui.purchaseImage, ui.purText) = (buy.gameObject, buy.GetComponent<Image>(), Game.Label("BuyLabel", buy.transform, "Buy"));
            (ui.choice, ui.choiceImage, ui.choText) = (choose.gameObject, choose.GetComponent<Image>(), Game.Label("ChooseLabel", choose.transform, "Choose"));
            (shop.RestoreUI, ui.restoreImage) = (restore.gameObject, restore.GetComponent<Image>());
            ui.goldNoEnough = Game.Panel("GoldNotEnough", canvas.transform, true);
            Game.Press("Back", canvas.transform, ui.OnReturnStartScene);
            Game.Press("BackToMain", canvas.transform, shop.On返回场景);
        }
    }
}
