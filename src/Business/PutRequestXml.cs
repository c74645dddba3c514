/*
 * Wraps a Request for sending: it is serialized as a Request element under an xml root, through a
 * RequestXml built from that request.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LorraVan.Business
{
	[Serializable()]
	[XmlRootAttribute("xml")]
	public class PutRequestXml
	{
		private RequestXml _requestXml = new RequestXml();

		public PutRequestXml()
		{
			// Does nothing.
		}

		#region | Construtors and Destructors |

		public PutRequestXml(Request aRequest)
		{
			// Replaces the empty default with a RequestXml built from the given request.
			_requestXml = new RequestXml(aRequest);
		}
		#endregion

		#region XML serializable properties

		[XmlElement("Request")]
		public RequestXml RequestXml
		{
			get { return _requestXml; }
			set { _requestXml = value; }
		}

		#endregion

	}
}
