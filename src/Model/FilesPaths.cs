namespace Freza.Model
{
    /// <summary>
    /// Переменные окружения, от которых CommonDB строит пути к файлам
    /// </summary>
    public static class FilesPaths
    {
        /// <summary>
        /// Папка данных приложений пользователя (%APPDATA%)
        /// </summary>
        public const string AppDataPath = "APPDATA";
    }
}
