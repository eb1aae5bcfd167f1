/*
 * Single shared registry of named tasks that are started together by Start.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.Server
{
    public class TaskManager
    {
        public static readonly TaskManager Instance = new TaskManager();
        private TaskManager() { }
        private Dictionary<string, Task> _dicTasks = new Dictionary<string, Task>();
        public void RegistTask(string name, Task task)
        {
            // Dictionary.Add throws on a duplicate name, and Start will throw for any task that
            // was already started.
            _dicTasks.Add(name, task);   
        }

        public void Start()
        {
            foreach (var entry in _dicTasks)
            {
                entry.Value.Start();
            }
        }

        public Dictionary<string, Task> GetTasks()
        {
            return _dicTasks;
        }
    }
}
