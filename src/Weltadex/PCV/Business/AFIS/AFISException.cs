using System;

namespace Weltadex.PCV.Business.AFIS
{
    /// <summary>
    /// Exception raised with the last error code and message of the AFIS interface.
    /// </summary>
    public class AFISException : Exception
    {
        private int _messageCode = 0;

        /// <summary>
        /// The code is the library's last return code and the message is its last message text.
        /// </summary>
        public AFISException(int aCode, string aMessage)
			: base(aMessage)
        {
            _messageCode = aCode;
        }

        public int MessageCode
        {
            get { return _messageCode; }
        }
    }
}
