namespace Freza.BL
{
    /// <summary>
    /// Пути к справочным материалам программы, лежащим рядом с Freza.BL.dll
    /// </summary>
    public static class Path
    {
        /// <summary>
        /// Папка справочных документов XPS фрезы (HobEng.xps)
        /// </summary>
        public static readonly string HobXPS = System.IO.Path.GetDirectoryName(typeof(Path).Assembly.Location) + "\\XPS";
    }
}
