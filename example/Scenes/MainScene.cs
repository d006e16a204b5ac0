// "Main", the boot scene: the kept rig (mainc with its camera, music source and clips, GoldOpenCustom, WinParticle,
// ThePurchase and the controllermanage canvas with AdsOver, its panels and the next-level UnlockUI, kept by
// donotdestroy), MyCommodity with the skins, AudioManager, and enterstart that goes on to "start".
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Host
{
    public static class MainScene
    {
        // Every clip name that the scripts play through mainc.
        static readonly string[] clipNames = { "主界面声音", "backMusic", "Button", "开始声音", "失败声音", "炮击",
            "青蛙跳", "吐舌头", "吃到东西", "变大声音", "青蛙飞声音" };

        public static void Build()
        {
            // The rig starts at (0, 2, 0), where the frogs spawn, and the camera sits 12.6 units
            // behind it at world (0, 2, -12.6).
            GameObject rig = Game.Obj("mainc", null, new Vector3(0, 2, 0));
            GameObject cam = Game.Obj("Camera", rig.transform, new Vector3(0, 0, -12.6f));
            cam.AddComponent<Camera>();
            mainc main = rig.AddComponent<mainc>();
            main.赋予主摄像机 = cam.GetComponent<Camera>();
            // Both image effects go on the camera object, beside the Camera fetched just above.
            main.赋予DOFD = cam.AddComponent<DepthOfFieldDeprecated>();
            main.赋予CCC = cam.AddComponent<ColorCorrectionCurves>();
            main.当前平台 = mainc.平台.iphone;
            main.x轴延迟 = 5f;
            // There is one half-second clip per name, in clipNames order.
            main.myaudioclips = clipNames.Select(Game.Clip).ToList();
            rig.AddComponent<AudioSource>();
            GoldOpenCustom gold = rig.AddComponent<GoldOpenCustom>();
            // Both lists have thirty entries. 首胜金币 runs 20, 25 ... 165 (20 + 5i), and 关卡解锁金币 runs
            // 0, 50 ... 1450 (50i), so its entry 0 is 0.
            gold.首胜金币 = Enumerable.Range(0, 30).Select(i => 20 + 5 * i).ToList();
            gold.关卡解锁金币 = Enumerable.Range(0, 30).Select(i => 50 * i).ToList();
            // Two particle systems sit 3 units above the rig, in the order WinFireworks then
            // WinConfetti.
            rig.AddComponent<WinParticle>().MyParticles = new[] { "WinFireworks", "WinConfetti" }
                .Select(n => Game.Obj(n, rig.transform, new Vector3(0, 3, 0)).AddComponent<ParticleSystem>()).ToList();
            rig.AddComponent<ThePurchase>();
            // Controls builds its Canvas as a child of this rig, so the canvas hangs under the
            // object donotdestroy sits on.
            rig.AddComponent<donotdestroy>();
            main.赋予控制组件 = Controls(rig.transform);

            // The three lists run in parallel by skin index: the prefab, its root name
            // (frog_green, frog_red, frog_gold) and a price of 100 times the index, so 0, 100 and
            // 200. They read Frog.Skins, which is empty until Frog.RegisterPrefabs has run.
            var commodity = Game.Obj("MyCommodity").AddComponent<MyCommodity>();
            commodity.MyInstanceCommodityList = Frog.Skins.ToList();
            commodity.MyCommoditysName = Frog.Skins.Select(s => s.name).ToList();
            commodity.MyCommoditysPrice = Frog.Skins.Select((s, i) => 100 * i).ToList();

            // audioSource is the component of a prefab rather than of an object in the scene.
            Game.Obj("AudioManager").AddComponent<AudioManager>().audioSource =
                Engine.Prefab(() => Game.Obj("AudioSource").AddComponent<AudioSource>().gameObject).GetComponent<AudioSource>();
            Game.Obj("enterstart").AddComponent<enterstart>();
        }

        // The in-game canvas: touch controls, fail, win and endless death panels, and the next-level unlock dialog.
        static controllermanage Controls(Transform rig)
        {
            GameObject canvas = Game.Ui("Canvas", rig);
            controllermanage cm = canvas.AddComponent<controllermanage>();
            // AdsOver shares the canvas GameObject with controllermanage.
            AdsOver ads = canvas.AddComponent<AdsOver>();

            // Panels start inactive, so the controls, fail, win and endless panels are all hidden
            // when Main is built.
            cm.赋予控制UI = Game.Panel("Controls", canvas.transform);
            // Each control stores its method name as a plain string, so renaming OnFrogJump or
            // OnFrogTushe on controllermanage is not caught when this code compiles.
            foreach (var (name, method) in new[] { ("Jump", "OnFrogJump"), ("Tongue", "OnFrogTushe") })
            {
                controllerUI c = Game.Ui(name, cm.赋予控制UI.transform).AddComponent<controllerUI>();
                c.赋予控制脚本 = cm;
                c.方法名 = method;
            }

            // The chained assignment makes fail both a local and controllermanage's 赋予死亡UI.
            GameObject fail = cm.赋予死亡UI = Game.Panel("FailPanel", canvas.transform);
            fail.AddComponent<loseCanvas>();
            Game.Press("Retry", fail.transform, cm.On死亡返回本场景);
            Game.Press("FailBack", fail.transform, cm.On死亡返回管理场景);
            cm.赋予失败showGold = Game.Ui("FailGold", fail.transform);
            cm.赋予EndLessLose金币显示 = Game.Label("FailGoldText", cm.赋予失败showGold.transform);
            cm.赋予失败播放Ads = Game.Ui("FailAds", fail.transform);
            // controllermanage keeps the Revive button's GameObject, not the Button. The endless
            // panel's revive button is stored the same way as PlayAdsButton2 and calls the same
            // OnPlayAdsEndless.
            cm.PlayAdsButton1 = Game.Press("Revive", cm.赋予失败播放Ads.transform, cm.OnPlayAdsEndless).gameObject;
            // The three ad-time labels are not given to controllermanage; they reach AdsOver only
            // through ShowTimeTexts.
            Text failTime = Game.Label("FailAdTime", cm.赋予失败播放Ads.transform);

            GameObject win = cm.赋予通关UI = Game.Panel("WinPanel", canvas.transform);
            cm.赋予通关金币显示 = Game.Label("WinGold", win.transform);
            Game.Press("Next", win.transform, cm.OnNextCustom);
            Game.Press("WinAd", win.transform, cm.OnPlayAds);
            Game.Press("WinBack", win.transform, cm.On通关返回管理场景);
            Text winTime = Game.Label("WinAdTime", win.transform);

            GameObject endless = Game.Panel("EndLessDeathCanvas", canvas.transform);
            // Only the EndLessDeathCanvas component is stored on controllermanage, not the panel
            // object.
            EndLessDeathCanvas death = cm.赋予无尽死亡UI = endless.AddComponent<EndLessDeathCanvas>();
            death.GoldText = Game.Label("EndlessGold", endless.transform);
            death.IndexText = Game.Label("EndlessIndex", endless.transform);
            death.MainImage = Game.Picture("EndlessMain", endless.transform);
            death.LowerRiseImage = Game.Picture("EndlessArrow", endless.transform);
            (death.MainRiseSprite, death.MainLowerSprite) = (Game.Art("rise"), Game.Art("lower"));
            (death.smallRiseSprite, death.smallLowerSprite) = (Game.Art("rise small"), Game.Art("lower small"));
            cm.PlayAdsButton2 = Game.Press("EndlessRevive", endless.transform, cm.OnPlayAdsEndless).gameObject;
            // The panel is hidden before the return to the manage scene is called.
            Game.Press("EndlessBack", endless.transform, () => { endless.SetActive(false); cm.On死亡返回管理场景(); });
            Text endlessTime = Game.Label("EndlessAdTime", endless.transform);
            // The labels are listed in the order win, fail, endless, which differs from the order
            // the panels are built.
            ads.ShowTimeTexts = new List<Text> { winTime, failTime, endlessTime };

            // With prefix "Next", the objects become NextUnlockUI, NextUnlockPanel, NextUnlockYes
            // and so on, and press finds the buttons by those names.
            cm.MyUnLockUI = Unlock(canvas.transform, "Next");
            return cm;
        }

        // An UnlockUI with its dialog; the button names start with prefix ("Next" on the win panel, "" in level select).
        public static UnlockUI Unlock(Transform parent, string prefix)
        {
            UnlockUI u = Game.Ui(prefix + "UnlockUI", parent).AddComponent<UnlockUI>();
            // The dialog and goldNoEnough are both Panels, so they start hidden. goldNoEnough sits
            // inside UnlockPanel, so show lists it only when both are active.
            GameObject panel = u.UnlockPanel = Game.Panel(prefix + "UnlockPanel", u.transform);
            u.customText = Game.Label(prefix + "UnlockLevel", panel.transform);
            u.goldText = Game.Label(prefix + "UnlockCost", panel.transform);
            u.goldNoEnough = Game.Panel(prefix + "UnlockNotEnough", panel.transform);
            Game.Press(prefix + "UnlockYes", panel.transform, u.OnYes);
            Game.Press(prefix + "UnlockNo", panel.transform, u.OnNo);
            return u;
        }
    }
}
