/*
 * Keeps one repository instance per model type in a static dictionary, filled once by the static
 * constructor, and hands them out by type. Create<NodeBase> is the lookup RealNode uses for saving
 * and deleting nodes.
 */
using System;
using System.Collections.Generic;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.DeviceDeploy.Repositories.Linq;
namespace PELVOTO.DeviceDeploy.Services
{
    public class RepositoryService
    {
        private static Dictionary<Type, object> _repositories;
        static RepositoryService()
        {
            _repositories = new Dictionary<Type, object>();

            Regist<NodeBase>(new NodeRepository());
            Regist<WorkstationDevice>(new WorkstationDeviceRepository());
            Regist<NodeDevice>(new NodeDeviceRepository());
            Regist<NodeType>(new NodeTypeRepository());
            Regist<ControllerDevice>(new ControllerDeviceRepository());
            Regist<CounterDevice>(new CounterDeviceRepository());
            Regist<SelfServiceDevice>(new SelfServiceDeviceRepository());
            Regist<CardReaderDevice>(new CardReaderDeviceRepository());
            Regist<VideoDevice>(new VideoDeviceRepository());
            Regist<TollDevice>(new TollDeviceRepository());
            Regist<PrinterDevice>(new PrinterDeviceRepository());
            Regist<LEDDevice>(new LEDDeviceRepository());
        }

        public static IRepository<T> Create<T>()
        {
			object repository;
            // Returns null when the type was never registered or when the stored object does not
            // implement IRepository<T>. Lookup is by exact type, so a subclass gets nothing unless
            // it is registered itself.
            _repositories.TryGetValue(typeof(T), out repository);
			return repository==null? null :  repository as IRepository<T>;
        }

		public static void Regist<T>(object repository)
		{
			Type tType = typeof(T);
			// Registering a type again replaces the earlier repository instead of throwing.
			if (_repositories.ContainsKey(tType))
			{
				_repositories[tType] = repository;
			}
			else
			{
				_repositories.Add(tType, repository);
			}
		}
    }
}
