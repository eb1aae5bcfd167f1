/*
 * Forwards every translation request to its own ReportTranslate, so each instance loads and caches
 * the language dictionary separately.
 */
using TordeNia.Common.Localization;
using System.Web;
using System.Web.Compilation;
using System.Web.UI;

namespace TordeNia.Web.Translators
{
    public class LangTranslate : ITranslate
    {
        ITranslate inner;

        public LangTranslate()
        {
            inner = new ReportTranslate();
        }

        public string T(string text)
        {
            return inner.T(text);
        }
    }
}
