namespace Host
{
    public static class MainScene
    {
        public static void Build() { }
    }
}
