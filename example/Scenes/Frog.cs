using UnityEngine;

namespace Host
{
    // The frog prefabs, one per skin (placeholder until written).
    public static class Frog
    {
        public static GameObject[] Skins = new GameObject[0];
        public static void RegisterPrefabs() { }
    }
}
