namespace TordeNia.Common.Localization
{
    /// <summary>
    /// Translates a display text into the current language (the text itself when there is none).
    /// </summary>
    public interface ITranslate
    {
        string T(string text);
    }
}
