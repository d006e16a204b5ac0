namespace Host
{
    public static class TestScene
    {
        public static void Ceshi() { }
    }
}
