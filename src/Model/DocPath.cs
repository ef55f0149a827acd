namespace Freza.Model
{
    /// <summary>
    /// Виды папок, по которым CommonDB строит путь к своей БД (DocumentFoldersPaths)
    /// </summary>
    public static class DocPath
    {
        public const string DocumentsFolder = "DocumentsFolder";
        public const string CommonDocumentsFolder = "CommonDocumentsFolder";
        public const string DLLPath = "DLLPath";
        public const string AppDataFolder = "AppDataFolder";
        public const string CommonAppDataFolder = "CommonAppDataFolder";
        public const string DBFolderName = "DBFolderName";
    }
}
