/*
 * Keeps reusable SocketAsyncEventArgs objects in a lock-guarded stack, so the most recently
 * returned object is handed out first.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace BELRANOR.Util.NetComm
{
    public class SocketAsyncEventArgsPool
    {
        Stack<SocketAsyncEventArgs> _asyncObjPool;
        public SocketAsyncEventArgsPool(int capacity)
        {
            _asyncObjPool = new Stack<SocketAsyncEventArgs>(capacity);
        }
        public void Push(SocketAsyncEventArgs item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("Items added to a SocketAsyncEventArgsPool cannot be null");
            }
            lock (_asyncObjPool)
            {
                _asyncObjPool.Push(item);
            }
        }
        public SocketAsyncEventArgs Pop()
        {
            // An empty pool returns null instead of throwing, so callers must check the result.
            lock (_asyncObjPool)
            {
                if (_asyncObjPool.Count > 0)
                    return _asyncObjPool.Pop();
                else
                    return null;
            }
        }
        public int Count
        {
            get
            {
                // Read without the lock, so the value can be stale while other threads push or
                // pop.
                return _asyncObjPool.Count;
            }
        }
    }
}
