namespace Host
{
    public static class Endless
    {
        public static void RegisterPrefabs() { }
        public static void Endless1() { }
        public static void Endless2() { }
    }
}
