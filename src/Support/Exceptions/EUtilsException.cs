using System;

namespace LorraVan.Support.Exceptions
{
	/// <summary>
	/// Any other non-zero status code the server returned. Code holds the server's status code.
	/// </summary>
	[Serializable]
	public class EUtilsException : Exception
	{
		private int _code;

		public EUtilsException(int aCode, string message) : base(message)
		{
			_code = aCode;
		}

		public int Code
		{
			get { return _code; }
		}
	}
}
