// "ceshi": the game's test scripts side by side: ceshi's depth-of-field label and button, ceshi4's bezier line,
// ceshiscene's character controller, qingwa (the older frog) between a "地面1" floor and a "地面2" ceiling, and a
// texiaoInvisible object whose effect shows while the camera sees it.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using static Host.Game;

namespace Host
{
    public static class TestScene
    {
        public static void Ceshi()
        {
            GameObject camera = Obj("Main Camera", null, new Vector3(0, 2, -15));
            camera.AddComponent<Camera>();
            var depth = camera.AddComponent<DepthOfFieldDeprecated>();

            GameObject canvas = Ui("Canvas", null);
            var c = Obj("ceshi").AddComponent<ceshi>();
            c.theDeph = depth;
            c.blurText = Label("blurText", canvas.transform);
            c.blurmovieText = Label("blurmovieText", canvas.transform);
            c.depthText = Label("depthText", Press("depth", canvas.transform, c.OnUpdateDepth).transform);

            var line = Obj("bezier").AddComponent<ceshi4>();
            line.渲染线 = line.gameObject.AddComponent<LineRenderer>();
            line.起点 = Obj("起点", line.transform, new Vector3(-12, 0, 5)).transform;
            line.控制点 = Obj("控制点", line.transform, new Vector3(-10, 4, 5)).transform;
            line.终点 = Obj("终点", line.transform, new Vector3(-8, 0, 5)).transform;

            Obj("ceshiscene", null, new Vector3(0, 0, 10)).AddComponent<ceshiscene>();

            GameObject shown = Obj("texiaoInvisible", null, new Vector3(-6, 3, 0));
            shown.AddComponent<MeshRenderer>();
            shown.AddComponent<texiaoInvisible>().texiao = Obj("texiao", shown.transform);

            // The frog stands in the floor's trigger; its tongue points up and right at the ceiling, within reach.
            Box("地面1", new Vector3(5, -1, 0), new Vector3(20, 1, 1), tag: "地面1", trigger: true);
            Box("地面2", new Vector3(5, 4, 0), new Vector3(20, 1, 1), tag: "地面2", trigger: true);
            GameObject frog = Obj("qingwa");
            frog.AddComponent<CharacterController>();
            var q = frog.AddComponent<qingwa>();
            q.赋予身体动画状态机 = Animate(frog, ("tiao0", 0.5f), ("tiao1", 0.5f), ("tiaoluo", 0.5f), ("zhan", 1f), ("baidong", 1f), ("baidongshou", 0.2f));
            GameObject tongue = Obj("舌头", frog.transform);
            tongue.transform.localEulerAngles = new Vector3(0, 0, 45);
            q.赋予舌头动画状态机 = Animate(tongue, ("tu", 0.15f));
            q.赋予舌头线 = tongue.AddComponent<LineRenderer>();
            q.赋予舌头线.positionCount = 2;
        }

        static Animator Animate(GameObject go, params (string state, float length)[] states)
        {
            var a = go.AddComponent<Animator>();
            foreach (var (state, length) in states) a.stateLengths[state] = length;
            return a;
        }
    }
}
