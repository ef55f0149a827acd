namespace Freza
{
    public static class Const
    {
        /// <summary>
        /// Ключ настройки языка программы (его пишет и читает MainMenu)
        /// </summary>
        public const string PARAM_LOCALE = "languageSetting";
    }
}
