/*
 * Declares a pair of source and target string dictionaries, plus an enum naming four mapping
 * kinds.
 */
namespace MELTERIA.Monitor
{
    using System.Collections;
    using System.Collections.Generic;

    public interface IMapSource
    {
        IDictionary<string, string> Source { get; }
        IDictionary<string, string> Target { get; }

    }

    public enum MapType
    {
        Map,
        DeviceType,
        DeviceState,
        Position
    }
}
