using System.Collections.Generic;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    /// <summary>
    /// Represents a collection of SecurableTask objects.
    /// </summary>
    class SecurableTaskList
    {
        #region Private Data Members
        private List<SecurableTask> _securableTaskList = new List<SecurableTask>();
        #endregion Private Data Members

        #region Public Properties
        /// <summary>
        /// Gets the number of tasks in the List.
        /// </summary>
        public int NumberOfTasks
        {
            get { return _securableTaskList.Count; }
        }
        #endregion Public Properties

        /// <summary>
        /// Adds a task to the List.
        /// </summary>
        public void AddTask(SecurableTask task)
        {
            _securableTaskList.Add(task);
        }
        /// <summary>
        /// Iterates through each task in the List secureing
        /// it for the Application Administrator role.
        /// </summary>
        public void SecureTasks()
        {
            // Tasks are secured in the order they were added. SecureIt catches its own failures,
            // so one failing task does not stop the rest. An empty list does nothing.
            foreach (SecurableTask task in _securableTaskList)
            {
                task.SecureIt();
            }
        }
    }//End class SecurableTaskList
}
