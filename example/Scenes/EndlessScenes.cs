// "endless" and "endless2": manageendless / manageendless2 with the five kinds of course piece (zhonglei), gridsManage
// with its tile prefab and ParticlePlayers, the EndLessWaitStart countdown, the leaderboard marker prefab, the death
// barrier, FollowParticles and backAmbient. The frog, camera and death panels come from "Main".
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Endless
    {
        /// <summary>
        /// These fields are set by RegisterPrefabs and shared. Common hands the same kinds list and
        /// marker prefab to whichever manager is built, so both endless scenes get one list
        /// instance.
        /// </summary>
        static List<zhonglei> kinds;
        static grids tile;
        static PlayerShowEndLessUI marker;
        static List<Transform> scenery;

        public static void RegisterPrefabs()
        {
            // The kinds by their index (MyType): 0 ground, 1 obstacle, 2 seesaw, 3 high ledge, 4 block (3 units a scale unit).
            Vector3 unit = new Vector3(1, 1, 2.5f);
            // The position in this list equals the MyType passed to Kind, 0 to 4, so
            // kinds[i].MyType is i.
            kinds = new List<zhonglei>
            {
                Kind(0, () => Game.Box("地面", Vector3.zero, unit, null, "地面")),
                Kind(1, () => Game.Box("障碍", Vector3.zero, unit, null, "地面")),
                Kind(2, () =>
                {
                    // The seesaw is wider and flatter than the other pieces, 6 by 0.4 by 2.5, and
                    // is tagged 跷跷板 instead of 地面.
                    GameObject seesaw = Game.Box("跷跷板", Vector3.zero, new Vector3(6, 0.4f, 2.5f), null, "跷跷板");
                    seesaw.AddComponent<qiaoqiaoban>();
                    return seesaw;
                }),
                Kind(3, () => Game.Box("高台", Vector3.zero, unit, null, "地面")),
                Kind(4, () =>
                {
                    // The block is an empty parent. Kind puts zhonglei on this parent, while the 3
                    // by 3 by 1 collider sits on the child.
                    GameObject block = Game.Obj("方块");
                    Game.Box("方块体", Vector3.zero, new Vector3(3, 3, 1), block.transform, "地面");
                    return block;
                }),
            };
            tile = Engine.Prefab(() =>
            {
                GameObject root = Game.Obj("grids");
                // Layer 2 is Unity's built-in Ignore Raycast layer, so raycasts with the default
                // mask skip the tile's trigger.
                root.layer = 2;
                root.transform.localScale = new Vector3(1, 1, 2.5f);
                root.AddComponent<BoxCollider>().isTrigger = true;
                GameObject face = Game.Obj("瓦片", root.transform);
                grids g = root.AddComponent<grids>();
                (g.DepthMaterial, g.HighMaterial) = (Game.Paint("深色"), Game.Paint("高亮"));
                // The renderer lives on the face child, which is also the transform given as
                // 赋予运动物体, and it starts with DepthMaterial.
                g.MyMR = face.AddComponent<MeshRenderer>();
                g.MyMR.material = g.DepthMaterial;
                g.赋予运动物体 = face.transform;
                return root;
            }).GetComponent<grids>();
            marker = Engine.Prefab(() =>
            {
                PlayerShowEndLessUI m = Game.Obj("PlayerShowEndLessUI").AddComponent<PlayerShowEndLessUI>();
                // showRect sits at anchored position (0, 1) under the marker, and the name, score
                // and image are all its children.
                m.showRect = (RectTransform)Game.Ui("showRect", m.transform, new Vector2(0, 1)).transform;
                m.showText = Game.Label("MarkerName", m.showRect);
                m.scoreText = Game.Label("MarkerScore", m.showRect);
                m.showImage = Game.Picture("MarkerImage", m.showRect);
                return m.gameObject;
            }).GetComponent<PlayerShowEndLessUI>();
            // One prefab is made per name, scaled 300 by 200 by 1 and painted with a material of
            // its own name. The same list goes to the backAmbient of every Common call.
            scenery = new[] { "远山", "云" }.Select(n => Engine.Prefab(() =>
            {
                GameObject s = Game.Obj(n);
                s.transform.localScale = new Vector3(300, 200, 1);
                s.AddComponent<MeshRenderer>().material = Game.Paint(n);
                return s;
            }).transform).ToList();
        }

        /// <summary>
        /// The builder is wrapped so that zhonglei, with its MyType, is added to whatever root the
        /// builder returns. The list holds that prefab component.
        /// </summary>
        static zhonglei Kind(int type, System.Func<GameObject> build) => Engine.Prefab(() =>
        {
            GameObject piece = build();
            piece.AddComponent<zhonglei>().MyType = type;
            return piece;
        }).GetComponent<zhonglei>();

        public static void Endless1()
        {
            var m = Game.Obj("manageendless").AddComponent<manageendless>();
            (m.赋予场景, m.赋予空闲集合, m.赋予死亡障碍, m.赋予FollowParticles, m.赋予showEndlessUIType, m.物体种类) = Common();
            // The countdown's type matches the field it is given: MEL01 pairs with MyEndLess01
            // here, and MEL02 with MyEndLess02 in Endless2.
            Countdown(EndLessWaitStart.thetype.MEL01).MyEndLess01 = m;
        }

        public static void Endless2()
        {
            var m = Game.Obj("manageendless2").AddComponent<manageendless2>();
            (m.赋予场景, m.赋予空闲集合, m.赋予死亡障碍, m.赋予FollowParticles, m.赋予showEndlessUIType, m.物体种类) = Common();
            Countdown(EndLessWaitStart.thetype.MEL02).MyEndLess02 = m;
        }

        // What both managers hold, and the scene's other objects: tiles, particles and scenery.
        static (Transform, Transform, Transform, Transform, PlayerShowEndLessUI, List<zhonglei>) Common()
        {
            gridsManage gm = Game.Obj("gridsManage").AddComponent<gridsManage>();
            gm.GridsPrefab = tile;
            gm.WaitGridsList = new List<grids>();
            // Range(1, 3) yields 1, 2 and 3, so three players, ParticlePlayer1 to ParticlePlayer3,
            // are made, each with two particle systems.
            gm.AllWayParticles = Enumerable.Range(1, 3).Select(i =>
            {
                ParticlePlayer p = Game.Obj("ParticlePlayer" + i).AddComponent<ParticlePlayer>();
                p.MyPS1 = Game.Obj("PS1", p.transform).AddComponent<ParticleSystem>();
                p.MyPS2 = Game.Obj("PS2", p.transform).AddComponent<ParticleSystem>();
                return p;
            }).ToList();
            Game.Obj("backAmbient").AddComponent<backAmbient>().backAmbientTypes = scenery;
            GameObject follow = Game.Obj("FollowParticles");
            follow.AddComponent<ParticleSystem>();
            // The order is 场景, 空闲集合, 死亡障碍 at y -72.7, FollowParticles, marker, kinds. Any change
            // must match the deconstructions in Endless1 and Endless2.
            return (Game.Obj("场景").transform, Game.Obj("空闲集合").transform, Game.Obj("死亡障碍", null, new Vector3(0, -72.7f, 0)).transform,
                follow.transform, marker, kinds);
        }

        static EndLessWaitStart Countdown(EndLessWaitStart.thetype type)
        {
            // The UI root has no parent, so the countdown canvas is a top-level object of the
            // scene.
            GameObject canvas = Game.Ui("EndLessCanvas", null);
            EndLessWaitStart w = canvas.AddComponent<EndLessWaitStart>();
            w.MyType = type;
            // The panel is built active, unlike Panel's default, so the countdown is visible as
            // soon as the scene is built; its Image becomes backImage.
            GameObject back = Game.Panel("Countdown", canvas.transform, true);
            w.backImage = back.GetComponent<Image>();
            w.ReciprocalImage = Game.Picture("CountdownImage", back.transform);
            w.ReciprocalText = Game.Label("CountdownText", back.transform);
            return w;
        }
    }
}
