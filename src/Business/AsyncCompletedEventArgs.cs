using System;

namespace LorraVan.Business
{
    /// <summary>
    /// The outcome of an asynchronous call, handed to the delegate of its AsyncUserState. Result
    /// stays null when the call was cancelled or failed.
    /// </summary>
    public class AsyncCompletedEventArgs : EventArgs
    {
        private bool _cancelled = false;
        private Exception _error = null;
        private object _userState = null;
        private object _result = null;
        private object _userData = null;

        public AsyncCompletedEventArgs()
        {
        }

        public bool Cancelled
        {
            get { return _cancelled; }
            set { _cancelled = value; }
        }

        public Exception Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public object UserState
        {
            get { return _userState; }
            set { _userState = value; }
        }

        public object Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public object UserData
        {
            get { return _userData; }
            set { _userData = value; }
        }
    }
}
