/*
 * Keeps one shared, ordered list of IProcess handlers and offers a package to them in turn. Regist
 * appends and Remove drops a process; Process returns the first non-null result.
 */
using System.Collections.Generic;
using TordeNia.Center.Transport.Pakcages;

namespace TordeNia.Center.Transport.Services
{
    public class ProcessManager
    {
        public static readonly ProcessManager Instance = new ProcessManager();

        IList<IProcess> _list;

        private ProcessManager()
        {
            _list = new List<IProcess>();
        }

        public void Remove(IProcess process)
        {
            _list.Remove (process);
        }

        public void Regist(IProcess process)
        {
            _list.Add (process);
        }

        public IEnumerable<Package> Process(Package package)
        {
            IEnumerable<Package> res = null;
            foreach(var p in _list){
                res = p.Process (package);
                // An empty but non-null sequence also stops the search; with no processes, or all
                // returning null, the result is null.
                if (res != null)
                    break;
            }
            return res;
        }
    }
}
