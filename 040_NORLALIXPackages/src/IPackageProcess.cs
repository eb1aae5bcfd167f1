/*
 * Declares a contract for processing a Package, with a temperature-check switch that can be read
 * and set.
 */
namespace NORLALIX.Packages {
    using TordeNia.CardSystem.Server.Packages;

    public interface IPackageProcess {
        void Process(Package package);
        bool EnableTemperatureCheck { get; set; }
    }
}
