/*
 * Exception that carries a caller-supplied integer code with its message, exposed read-only
 * through Code.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    public class BRANEREXException : Exception
    {
		private int _code = -1;
		public int Code
		{
			get { return _code; }
		}
		public BRANEREXException(int aCode, string aMessage)
			: base(aMessage)
		{
			_code = aCode;
		}
	}
}
