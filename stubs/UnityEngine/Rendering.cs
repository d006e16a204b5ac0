// Stand-in for the Unity engine's rendering: renderers, materials, sprites and cameras keep their state; nothing is
// drawn. A renderer whose object enters or leaves an enabled camera's view gets OnBecameVisible/OnBecameInvisible.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) => this.name = name;
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class Renderer : Behaviour
    {
        public Material material;
        bool visible;

        internal override void CopyFrom(Component original, Func<object, object> map)
        {
            base.CopyFrom(original, map);
            material = ((Renderer)original).material;
        }

        // After LateUpdate: each renderer is visible while an enabled camera on an active object sees its box.
        internal static void UpdateVisibility()
        {
            Camera[] cameras = Engine.Live<Camera>().Where(c => c.enabled).ToArray();
            foreach (Renderer r in Engine.Live<Renderer>().ToArray())
            {
                bool seen = r.enabled && cameras.Any(c => c.Sees(r.transform));
                if (seen == r.visible) continue;
                r.visible = seen;
                Engine.Send(r.gameObject, seen ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        internal override void CopyFrom(Component original, Func<object, object> map)
        {
            base.CopyFrom(original, map);
            (sprite, color) = (((SpriteRenderer)original).sprite, ((SpriteRenderer)original).color);
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public int positionCount
        {
            get => points.Length;
            set => Array.Resize(ref points, value);
        }
        public void SetPositions(Vector3[] positions)
        {
            for (int i = 0; i < Math.Min(points.Length, positions.Length); i++) points[i] = positions[i];
        }
        public Vector3 GetPosition(int index) => points[index];
        internal override void CopyFrom(Component original, Func<object, object> map)
        {
            base.CopyFrom(original, map);
            points = (Vector3[])((LineRenderer)original).points.Clone();
        }
    }

    public class TrailRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        const float nearClipPlane = 0.3f, farClipPlane = 1000f;

        // Perspective view: a point is seen when it lies between the clip planes and inside the vertical field of
        // view and the screen's aspect. A box is seen when its centre or a corner is.
        internal bool Sees(Transform t)
        {
            Vector3 half = t.lossyScale * 0.5f;
            if (Sees(t.position)) return true;
            for (int i = 0; i < 8; i++)
                if (Sees(t.position + t.rotation * new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z)))
                    return true;
            return false;
        }

        bool Sees(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            if (p.z < nearClipPlane || p.z > farClipPlane) return false;
            float h = p.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float w = h * Screen.width / Screen.height;
            return Mathf.Abs(p.y) <= h && Mathf.Abs(p.x) <= w;
        }

        internal override void CopyFrom(Component original, Func<object, object> map)
        {
            base.CopyFrom(original, map);
            fieldOfView = ((Camera)original).fieldOfView;
        }
    }
}
