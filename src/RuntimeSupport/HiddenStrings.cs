// The decryptor of the code's hidden strings is not part of these sources. This class exists only
// so that the code compiles: it decodes nothing and returns an empty string for every number, so
// any result that rests on a hidden string is empty.
namespace huSmCbO0Ah2Yc0p2ZZ
{
    internal static class akjyu5mrjT9s0QdtTo
    {
        internal static string WD0bVtBmlv(int index)
        {
            return string.Empty;
        }
    }
}
