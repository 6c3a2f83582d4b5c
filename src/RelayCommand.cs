using System;

namespace MC406_user_interface
{
    /// <summary>
    /// The view models' command: a GraphCommand built from the action it runs.
    /// </summary>
    public class RelayCommand : GraphCommand<object>
    {
        public RelayCommand(Action<object> execute)
        {
            ExecuteDelegate = execute;
        }
    }
}
