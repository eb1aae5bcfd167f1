/*
 * Static registry that maps an entity type to its repository and is filled with five repositories
 * when the class is first used. Create looks up the requested type and returns null when no
 * repository is registered or the stored object does not implement IRepository<T>. Regist replaces
 * any repository already registered for the type.
 */
using System;
using System.Collections.Generic;
using NORLALIX.DeviceDeploy.Models;
using NORLALIX.DeviceDeploy.Repositories.Linq;

namespace NORLALIX.DeviceDeploy.Services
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
        }

        public static IRepository<T> Create<T>()
        {
            object repository;
            _repositories.TryGetValue(typeof(T), out repository);
            // For example, Create<NodeBase>() returns the NodeRepository registered in the static
            // constructor, and an unregistered type returns null.
            return (repository != null) ? repository as IRepository<T> : null;
        }

        public static void Regist<T>(object repository)
        {
            var type = typeof(T);
            if (_repositories.ContainsKey(type))
                _repositories[type] = repository;
            else
                _repositories.Add(type, repository);
        }
    }
}
