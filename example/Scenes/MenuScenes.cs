namespace Host
{
    public static class MenuScenes
    {
        public static void Start() { }
        public static void SceneManage() { }
        public static void Shopping() { }
    }
}
