/*
 * Carries the outcome of a call as code and description elements, and serves as the status part of
 * the result documents.
 */
using System;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	[Serializable()]
	[XmlRootAttribute("status")]
	public class Status
	{
		#region Private Variables
		/// <summary>
		/// Defaults of -1 and empty text are what a reader gets when the code or description
		/// element is missing.
		/// </summary>
		int _code = -1;
		string _description = "";
		#endregion

		#region | Construtors |

		public Status()
		{
			// Does nothing.
		}

		#endregion

		#region XML Serializable properties

		[XmlElement("code")]
		public int Code
		{
			get { return _code; }
			set { _code = value; }
		}

		[XmlElement("description")]
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		#endregion
	}
}
