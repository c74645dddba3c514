using System;

namespace LorraVan.Business
{
    /// <summary>
    /// The caller's state for an asynchronous call: Object comes back as the UserState of the
    /// AsyncCompletedEventArgs, Data carries the call's own argument, and Delegate is called once
    /// with the outcome.
    /// </summary>
    public class AsyncUserState
    {
        private object _object = null;
        private object _data = null;
        private Action<AsyncCompletedEventArgs> _delegate = null;

        public AsyncUserState()
        {
        }

        public object Object
        {
            get { return _object; }
            set { _object = value; }
        }

        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public Action<AsyncCompletedEventArgs> Delegate
        {
            get { return _delegate; }
            set { _delegate = value; }
        }
    }
}
