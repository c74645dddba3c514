using System;

namespace LorraVan.Support.Exceptions
{
	/// <summary>
	/// The server does not allow this user to log in. Code holds the server's status code.
	/// </summary>
	[Serializable]
	public class EDisallowLoginException : Exception
	{
		private int _code;

		public EDisallowLoginException(int aCode, string message) : base(message)
		{
			_code = aCode;
		}

		public int Code
		{
			get { return _code; }
		}
	}
}
