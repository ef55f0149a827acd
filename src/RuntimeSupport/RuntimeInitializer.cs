namespace RuntimeSupport
{
    internal class RuntimeInitializer
    {
        private static bool initialized;

        /// <summary>
        /// Empty body, so calling it any number of times does nothing.
        /// </summary>
        internal static void Initialize()
        {
        }

        internal static void Load(string e)
        {
        }
    }
}
