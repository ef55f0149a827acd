namespace Freza.Model
{
    /// <summary>
    /// Начало имен ресурсов с подписями полей фрезы для шлицевого вала (HobSplinedShaft); за ним следует имя свойства
    /// </summary>
    public static class NameFieldErrorInfo
    {
        public const string basicpath = "HobSplinedShaft_";
    }
}
