using System;

namespace LorraVan.Support.Exceptions
{
	/// <summary>
	/// The server rejected the logon or request data. Code holds the server's status code.
	/// </summary>
	[Serializable]
	public class EValidationException : Exception
	{
		private int _code;

		public EValidationException(int aCode, string message) : base(message)
		{
			_code = aCode;
		}

		public int Code
		{
			get { return _code; }
		}
	}
}
