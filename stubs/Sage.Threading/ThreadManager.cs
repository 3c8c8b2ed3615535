// Stand-in for Sage.Threading.ThreadManager of the maker's Sage.Threading library: a subclass makes
// the thread for the object given; Invoke starts it and ThreadRunning tells whether it still runs.
using System.Threading;

namespace Sage.Threading
{
    public abstract class ThreadManager
    {
        protected Thread _thread;
        private readonly object m_object;

        protected ThreadManager(object Object)
        {
            m_object = Object;
        }

        protected abstract void CreateThread(object Object);

        public void Invoke()
        {
            CreateThread(m_object);
            _thread.Start();
        }

        public bool ThreadRunning()
        {
            return _thread != null && _thread.IsAlive;
        }
    }
}
