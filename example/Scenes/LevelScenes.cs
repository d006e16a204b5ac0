// The levels "the1" and "the2": startgame with the course that the frog runs from (0, 2, 0), ground tagged "地面"
// with its top at y 0, and the prefabs that startgame loads by name: the scenery "SceneAmbient" (backAmbient) and
// the finish "终点" (endPoit). "the1" holds every piece of the course; "the2" has a pit soon after the start.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static class Levels
    {
        static GameObject plainTile, bouncingTile;

        public static void RegisterPrefabs()
        {
            Resources.Register("终点", Engine.Prefab(EndPoint));
            Resources.Register("SceneAmbient", Engine.Prefab(SceneAmbient));
            plainTile = Engine.Prefab(() => Tile(collapsegrids.thechoise.noAnimator));
            bouncingTile = Engine.Prefab(() => Tile(collapsegrids.thechoise.animator));
        }

        public static void The1()
        {
            startgame game = Course(360f, out Transform ui);
            game.wanteatthefly = 2;
            Ground("ground", -15, 200);
            Game.Box("地面", new Vector3(34, 9.5f, 0), new Vector3(6, 1, 1), null, "地面");
            foreach (float x in new[] { 100f, 140f, 180f }) game.theflys.Add(Fly(game, x, 0.6f));
            game.theflys.Add(Fly(game, 70, 9.2f));

            var hints = Game.Obj("jiaocheng1").AddComponent<jiaocheng1>();
            hints.ShowUI = Game.Label("hint", ui);
            hints.ShowInfos = new List<string> { "Tap JUMP to jump, tap again in the air to jump twice",
                "Tap TONGUE to swing from the block above", "Eat flies to grow" };
            hints.tartgetEnter2DPos = new List<Vector4> { new Vector4(2, -2, 10, 10), new Vector4(20, -2, 10, 10), new Vector4(60, -2, 10, 10) };

            Game.Box("lightning", new Vector3(215, 1, 0), new Vector3(1.5f, 2, 1), null, "Untagged", true).AddComponent<lightningtrigger>();
            GameObject bolt = Game.Obj("lightning2", null, new Vector3(260, 1, 0));
            bolt.transform.localScale = new Vector3(1.5f, 2, 1);
            bolt.AddComponent<BoxCollider>().isTrigger = true;
            var boost = bolt.AddComponent<lightningtrigger2>();
            boost.Mysprite = bolt.AddComponent<SpriteRenderer>();
            (boost.制定爆发速度, boost.制定持续时间) = (40, 0.6f);
            Ground("ground2", 200, 280);

            var fall = Game.Box("falltrigger", new Vector3(285, 3, 0), new Vector3(1, 6, 1), null, "Untagged", true).AddComponent<falltrigger>();
            fall.needtriggers = new List<falling> { Falling("fallingblock", 292, new Vector3(0, -1, 0)), Falling("fallingblock2", 297, Vector3.zero) };
            TileGround("CreatSceenGround", plainTile, 280, 300);
            TileGround("CreatSceenGround2", bouncingTile, 300, 320);
            Ground("ground3", 320, 380);
            Game.Box("qiaoqiaoban", new Vector3(345, 10, 0), new Vector3(8, 0.5f, 1), null, "跷跷板").AddComponent<qiaoqiaoban>();

            var ring = Game.Obj("ParticleLoopManage", null, new Vector3(-100, 20, 60)).AddComponent<ParticleLoopManage>();
            ring.AllParticles = new List<Transform>();
            for (int i = 0; i < 8; i++)
            {
                GameObject p = Game.Obj("particle" + i, ring.transform);
                p.AddComponent<ParticleSystem>();
                ring.AllParticles.Add(p.transform);
            }
        }

        public static void The2()
        {
            Course(120f, out _);
            Ground("ground", -15, 14);
            Game.Box("pit", new Vector3(22, -4.5f, 0), new Vector3(16, 1, 1), null, "地面").layer = 10;
            Ground("ground2", 30, 60);
            Ground("ground3", 76, 130);
        }

        // startgame with the scenery and finish it loads, and the level's distance label.
        static startgame Course(float finishX, out Transform ui)
        {
            startgame game = Game.Obj("startgame").AddComponent<startgame>();
            game.SceneAmbientName = "SceneAmbient";
            game.EndPointPosition = new Vector3(finishX, 3, 0);
            game.theflyactivedistance = 40;
            game.theflys = new List<Transform>();
            ui = Game.Ui("LevelCanvas", null).transform;
            Game.Obj("runDistance").AddComponent<runDistance>().showUI = Game.Label("distance", ui);
            return game;
        }

        static GameObject Ground(string name, float x0, float x1, Transform parent = null)
            => Game.Box(name, new Vector3((x0 + x1) / 2, -0.5f, 0), new Vector3(x1 - x0, 1, 1), parent, "地面");

        // A fly that faces the frog (forward is -x), with its buzz.
        static Transform Fly(startgame game, float x, float y)
        {
            GameObject fly = Game.Obj("thefly", null, new Vector3(x, y, 0));
            fly.tag = "苍蝇";
            fly.transform.rotation = Quaternion.Euler(0, -90, 0);
            fly.AddComponent<BoxCollider>().isTrigger = true;
            thefly f = fly.AddComponent<thefly>();
            f.mystartgame = game;
            f.mymodeltf = Game.Obj("model", fly.transform).transform;
            f.mymodeltf.gameObject.AddComponent<MeshRenderer>();
            f.myaudiosource = fly.AddComponent<AudioSource>();
            f.myaudioclip = Game.Clip("flybuzz");
            return fly.transform;
        }

        // A hanging block that falltrigger drops: moved along a direction, or by gravity when the direction is zero.
        static falling Falling(string name, float x, Vector3 direction)
        {
            GameObject block = Game.Box(name, new Vector3(x, 14, 0), new Vector3(2, 2, 1));
            Rigidbody body = block.AddComponent<Rigidbody>();
            (body.useGravity, body.isKinematic) = (false, true);
            falling f = block.AddComponent<falling>();
            f.方向 = direction;
            return f;
        }

        // CreatSceenGround with one block that it breaks into tiles.
        static void TileGround(string name, GameObject tile, float x0, float x1)
        {
            CreatSceenGround creator = Game.Obj(name).AddComponent<CreatSceenGround>();
            creator.CreateGroundType = tile;
            Ground("block", x0, x1, creator.transform);
        }

        // A collapsing tile: a trigger that feels the frog and the solid piece it stands on.
        static GameObject Tile(collapsegrids.thechoise kind)
        {
            GameObject tile = Game.Obj("collapsegrids");
            tile.AddComponent<BoxCollider>().isTrigger = true;
            GameObject piece = Game.Box("piece", Vector3.zero, Vector3.one, tile.transform, "地面");
            Rigidbody body = piece.AddComponent<Rigidbody>();
            (body.useGravity, body.isKinematic) = (false, true);
            collapsegrids grid = tile.AddComponent<collapsegrids>();
            grid.MyChoise = kind;
            grid.gridsRigidbody = new List<Rigidbody> { body };
            grid.赋予运动物体 = piece.transform;
            return tile;
        }

        // The finish: a gate laid on its side (startgame turns it 95 degrees) that catches the frog and fires it off.
        static GameObject EndPoint()
        {
            GameObject gate = Game.Box("终点", Vector3.zero, new Vector3(8, 2, 1), null, "Untagged", true);
            gate.AddComponent<Animator>();
            gate.AddComponent<endPoit>();
            return gate;
        }

        // The scenery: backAmbient spreading its far mountains and clouds.
        static GameObject SceneAmbient()
        {
            GameObject scenery = Game.Obj("SceneAmbient");
            scenery.AddComponent<backAmbient>().backAmbientTypes = new List<Transform>
                { Piece("mountain", new Vector3(300, 200, 50)), Piece("cloud", new Vector3(150, 40, 20)) };
            return scenery;
        }

        static Transform Piece(string name, Vector3 size)
        {
            GameObject go = Game.Obj(name);
            go.transform.localScale = size;
            go.AddComponent<MeshRenderer>();
            return go.transform;
        }
    }
}
