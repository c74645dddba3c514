using System;

namespace LorraVan.Support.Exceptions
{
	/// <summary>
	/// The server could not authenticate the user. Code holds the server's status code.
	/// </summary>
	[Serializable]
	public class EAuthenticateException : Exception
	{
		private int _code;

		public EAuthenticateException(int aCode, string message) : base(message)
		{
			_code = aCode;
		}

		public int Code
		{
			get { return _code; }
		}
	}
}
