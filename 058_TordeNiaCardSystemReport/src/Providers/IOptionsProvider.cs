/*
 * Exposes string key/value pairs as a list of options.
 */
namespace TordeNia.CardSystem.Report.Providers
{
    using System.Collections.Generic;
    using TordeNia.Common;

    public interface IOptionsProvider
    {
        IEnumerable<KeyValue<string, string>> Options { get; }
    }
}
