namespace Host
{
    public static class Levels
    {
        public static void RegisterPrefabs() { }
        public static void The1() { }
        public static void The2() { }
    }
}
