/*
 * An exception type with a message and an optional inner exception; it adds no members.
 */
using System;

namespace LorraVan.Support
{
	[Serializable]
	public class MapiException : Exception
	{
		public MapiException() { }

		public MapiException(string message) : base(message) { }

		public MapiException(string message , Exception innerException) : base(message , innerException) { }
	}
}
