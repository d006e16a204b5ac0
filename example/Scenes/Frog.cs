// The frog prefabs, one per skin: frogcontroller0 with its CharacterController, AudioSource, tag "player", the model
// child (renderer, Animator with the states it plays), the tongue line, the effects of fragtexiao (the run effect's
// renderer holds bodyinvisible), the giant sizes in frogdata and the trail that endPoit turns on. They spawn where the
// levels start: (0, 2, 0).
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static class Frog
    {
        public static GameObject[] Skins = new GameObject[0];
        static readonly string[] skinNames = { "green", "red", "gold" };

        public static void RegisterPrefabs()
        {
            GameObject speedOver = Engine.Prefab(() => Effect("speedover", null, true));
            Skins = new GameObject[skinNames.Length];
            for (int i = 0; i < skinNames.Length; i++)
            {
                string skin = skinNames[i];
                Skins[i] = Engine.Prefab(() => Build(skin, speedOver));
            }
        }

        static GameObject Build(string skin, GameObject speedOver)
        {
            GameObject frog = Game.Obj("frog_" + skin, null, new Vector3(0, 2, 0));
            frog.tag = "player";
            CharacterController cc = frog.AddComponent<CharacterController>();
            cc.radius = 0.3f;
            cc.height = 0.6f;
            cc.center = new Vector3(0.02f, -0.05f, 0);
            frog.AddComponent<AudioSource>();
            frog.AddComponent<TrailRenderer>().enabled = false;

            GameObject model = Game.Obj("model", frog.transform);
            model.transform.localScale = Vector3.one * 0.6f;
            model.AddComponent<MeshRenderer>().material = Game.Paint(skin);
            Animator animator = model.AddComponent<Animator>();
            foreach (var (state, length) in new[] { ("frogjump", 0.5f), ("frogjump1", 0.5f), ("frogrun", 0.4f), ("frogrun1", 0.4f), ("frogstop", 0.3f) })
                animator.stateLengths[state] = length;

            GameObject mouth = Game.Obj("mouth", frog.transform, new Vector3(0.2f, 0.1f, 0));
            LineRenderer tongue = mouth.AddComponent<LineRenderer>();
            tongue.positionCount = 2;

            frogcontroller0 control = frog.AddComponent<frogcontroller0>();
            control.赋予模型TF = model.transform;
            control.赋予身体动画状态机 = animator;
            control.赋予舌头线 = tongue;

            // The giant frog: the sizes On巨大化 takes.
            frog.AddComponent<frogdata>();
            // The run effect's renderer tells when the frog leaves the camera's view; the effect goes off during a
            // speed burst and is destroyed at the finish (frogcontroller0.OnEndPoit), so neither kills the frog.
            GameObject run = Effect("run", frog.transform, true);
            run.AddComponent<MeshRenderer>();
            run.AddComponent<bodyinvisible>().赋予frogcontroller0 = control;
            frog.AddComponent<fragtexiao>().texiaos = new List<GameObject>
            {
                Effect("death", frog.transform, false),
                run,
                Effect("speed", frog.transform, false),
                speedOver,
                Effect("eat", frog.transform, false),
            };
            return frog;
        }

        static GameObject Effect(string name, Transform parent, bool active)
        {
            GameObject go = Game.Obj(name, parent);
            go.AddComponent<ParticleSystem>();
            go.SetActive(active);
            return go;
        }
    }
}
