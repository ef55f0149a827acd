using System.Resources;

namespace Freza
{
    /// <summary>
    /// The strings of the Archimedes worm page that are not texts of the interface: the SQL of the
    /// worm-with-hob query, its column names, separators and the error caption (Locales.resx).
    /// </summary>
    public static class Locales
    {
        public static ResourceManager Resx { get; } = new ResourceManager("Freza.Locales", typeof(Locales).Assembly);
    }
}
