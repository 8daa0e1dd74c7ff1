namespace Common.Utilities
{
    /// <summary>
    /// One instance of T for the whole game, made on first use.
    /// </summary>
    public static class Singleton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance { get { return _instance ?? (_instance = new T()); } }
    }
}
