/*
 * Wraps a Request so XmlSerializer can write and read it as a Request element, mostly by passing
 * each property straight through to the wrapped _request. Numeric keys and the birth date travel
 * as strings. Their getters turn empty or non-positive values into null or an empty string, so the
 * element is left out or blank, and their setters parse the text back. At construction, items
 * become ItemXml wrappers and custom fields are copied into a separate list, whereas the
 * prerequisite lists are the request's own collections.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorraVan.Business
{
    [XmlRoot("Request")]
    [Serializable]
    public class RequestXml
    {
        /// <summary>
        /// Default Request used when XmlSerializer builds the wrapper through the parameterless
        /// constructor; the setters then fill it field by field.
        /// </summary>
        private Request _request = new Request();
        /// <summary>
        /// Holds the item wrappers; items read back from XML land here, not in _request.Items.
        /// </summary>
        private List<ItemXml> _itemList = new List<ItemXml>();
        private List<RequestCustomField> _customFields = new List<RequestCustomField>();

        public RequestXml()
        {
        }

        /// <summary>
        /// Keeps a reference to aRequest, so later property sets on this wrapper change that same
        /// Request object.
        /// </summary>
        public RequestXml(Request aRequest)
        {
            this._request = aRequest;
            foreach (Item vItem in aRequest.Items)
            {
                ItemXml vItemXml = new ItemXml(vItem);
                this._itemList.Add(vItemXml);
            }

            this._customFields.Clear();
            // Copies the references into this wrapper's own list, so adding to CustomFields
            // afterwards does not alter aRequest.CustomFieldList.
            foreach (RequestCustomField vCustomField in aRequest.CustomFieldList)
            {
                this._customFields.Add(vCustomField);
            }
        }

        /// <summary>
        /// Has only a getter, so on reading XmlSerializer fills it by calling Add on the list this
        /// getter returns.
        /// </summary>
        [XmlArray("CustomFields")]
        [XmlArrayItem("CustomField")]
        public List<RequestCustomField> CustomFields
        {
            get { return this._customFields; }
        }

        /// <summary>
        /// Pass-through properties like this one do no conversion: what _request holds is exactly
        /// what gets written.
        /// </summary>
        public int ClientKey
        {
            get
            {
                return this._request.ClientKey;
            }
            set
            {
                this._request.ClientKey = value;
            }
        }



        public int AgentClient
        {
            get
            {
                return this._request.AgentClient;
            }
            set
            {
                this._request.AgentClient = value;
            }
        }

        public int AgentKey
        {
            get
            {
                return this._request.AgentKey;
            }
            set
            {
                this._request.AgentKey = value;
            }
        }

        public string OrderNumber
        {
            get
            {
                return this._request.OrderNumber;
            }
            set
            {
                this._request.OrderNumber = value;
            }
        }

        public string RequestReason
        {
            get
            {
                return this._request.RequestReason;
            }
            set
            {
                this._request.RequestReason = value;
            }
        }



        public string Note
        {
            get
            {
                return this._request.Note;
            }
            set
            {
                this._request.Note = value;
            }
        }

        public string FirstNames
        {
            get
            {
                return this._request.FirstNames;
            }
            set
            {
                this._request.FirstNames = value;
            }
        }

        public string Surname
        {
            get
            {
                return this._request.Surname;
            }
            set
            {
                this._request.Surname = value;
            }
        }

        public string MaidenName
        {
            get
            {
                return this._request.MaidenName;
            }
            set
            {
                this._request.MaidenName = value;
            }
        }

        public string KnownAs
        {
            get
            {
                return this._request.KnownAs;
            }
            set
            {
                this._request.KnownAs = value;
            }
        }

        public string IdNumber
        {
            get
            {
                return this._request.IdNumber;
            }
            set
            {
                this._request.IdNumber = value;
            }
        }

        public string OtherId
        {
            get
            {
                return this._request.OtherId;
            }
            set
            {
                this._request.OtherId = value;
            }
        }

        public string Passport
        {
            get
            {
                return this._request.Passport;
            }
            set
            {
                this._request.Passport = value;
            }
        }

        public string DateOfBirth
        {
            get
            {
                // Null and DateTime.MinValue both count as no date and give an empty string; 7
                // March 1985 gives "1985-03-07".
                return (this._request.DateOfBirth == null || this._request.DateOfBirth == DateTime.MinValue) ? String.Empty : this._request.DateOfBirth.Value.ToString("yyyy-MM-dd");
            }
            set
            {
                // Empty or null text clears the date, while anything not in exact yyyy-MM-dd form,
                // such as "07/03/1985", makes ParseExact throw a FormatException.
                this._request.DateOfBirth = String.IsNullOrEmpty(value) ? null : (DateTime?)DateTime.ParseExact(value, "yyyy-MM-dd", null);
            }
        }

        /// <summary>
        /// Exposed as ContactNumber but backed by the request's PersonCell field.
        /// </summary>
        public string ContactNumber
        {
            get
            {
                return this._request.PersonCell;
            }
            set
            {
                this._request.PersonCell = value;
            }
        }

        public string PersonEmail
        {
            get
            {
                return this._request.PersonEmail;
            }
            set
            {
                this._request.PersonEmail = value;
            }
        }


        public string AlternateEmail
        {
            get
            {
                return this._request.AlternateEmail;
            }
            set
            {
                this._request.AlternateEmail = value;
            }
        }


        public string Source
        {
            get
            {
                return this._request.Source;
            }
            set
            {
                this._request.Source = value;
            }
        }

        public string SourceVersion
        {
            get
            {
                return this._request.SourceVersion;
            }
            set
            {
                this._request.SourceVersion = value;
            }
        }

        public string RemoteClient
        {
            get
            {
                return this._request.RemoteClient;
            }
            set
            {
                this._request.RemoteClient = value;
            }
        }

        public string RemoteAgent
        {
            get
            {
                return this._request.RemoteAgent;
            }
            set
            {
                this._request.RemoteAgent = value;
            }
        }

        public string RemotePerson
        {
            get
            {
                return this._request.RemotePerson;
            }
            set
            {
                this._request.RemotePerson = value;
            }
        }

        public string RemoteRequest
        {
            get
            {
                return this._request.RemoteRequest;
            }
            set
            {
                this._request.RemoteRequest = value;
            }
        }

        /// <summary>
        /// Unlike DateOfBirth, the remote dates are passed through as DateTime? and left to
        /// XmlSerializer's own date format.
        /// </summary>
        public DateTime? RemoteCaptureDate
        {
            get
            {
                return this._request.RemoteCaptureDate;
            }
            set
            {
                this._request.RemoteCaptureDate = value;
            }
        }

        public DateTime? RemoteSendDate
        {
            get
            {
                return this._request.RemoteSendDate;
            }
            set
            {
                this._request.RemoteSendDate = value;
            }
        }

        public string RemoteGroup
        {
            get
            {
                return this._request.RemoteGroup;
            }
            set
            {
                this._request.RemoteGroup = value;
            }
        }

        public string GroupKey
        {
            get
            {
                // Keys of zero or below read as null, so XmlSerializer leaves the element out; a
                // stored 42 reads as "42".
                return this._request.GroupKey <= 0 ? null : Convert.ToString(this._request.GroupKey);
            }
            set
            {
                try
                {
                    // A null string converts to 0 and unparseable text such as "abc" falls to -1,
                    // and both read back as null through the getter.
                    this._request.GroupKey = Convert.ToInt32(value);
                }
                catch
                {
                    this._request.GroupKey = -1;
                }
            }
        }

        public string ClientGroupKey
        {
            get
            {
                // Follows the same rule as GroupKey: any key of zero or below is written as no
                // value.
                return this._request.ClientGroupKey <= 0 ? null : Convert.ToString(this._request.ClientGroupKey);
            }
            set
            {
                try
                {
                    // Null text gives 0 and bad text gives -1, and the getter reports both as
                    // null.
                    this._request.ClientGroupKey = Convert.ToInt32(value);
                }
                catch
                {
                    this._request.ClientGroupKey = -1;
                }
            }
        }
        public string FingerPrintHostClientKey
        {
            get
            {
                // Unlike the group keys, only a null key is left out, so a stored 0 is written as
                // "0".
                return this._request.FingerPrintHostClientKey == null ? null : Convert.ToString(this._request.FingerPrintHostClientKey.Value);
            }
            set
            {
                try
                {
                    // A null string converts to 0, while empty or unparseable text throws inside
                    // Convert and stores null.
                    this._request.FingerPrintHostClientKey = Convert.ToInt32(value);
                }
                catch
                {
                    this._request.FingerPrintHostClientKey = null;
                }

            }
        }

        public string FingerPrintHostKey
        {
            get
            {
                return this._request.FingerPrintHostKey == null ? null : Convert.ToString(this._request.FingerPrintHostKey.Value);
            }
            set
            {
                try
                {
                    // Parses the same way as FingerPrintHostClientKey: "7" stores 7, null stores
                    // 0, and "" or "x" stores null.
                    this._request.FingerPrintHostKey = Convert.ToInt32(value);
                }
                catch
                {
                    this._request.FingerPrintHostKey = null;
                }

            }
        }

        public string Identifier
        {
            get
            {
                // An empty identifier is reported as null, so it is written as no element instead
                // of an empty one.
                return !String.IsNullOrEmpty(this._request.Identifier) ? this._request.Identifier : null;
            }
            set
            {
                this._request.Identifier = value;
            }
        }

        [XmlArray("PrerequisiteGroupList")]
        [XmlArrayItem("PrerequisiteGroupEx")]
        public List<PrerequisiteGroupEx> PrerequisiteGroupList
        {
            // Returns the wrapped request's own list, so entries XmlSerializer adds on reading go
            // straight into _request.PrerequisiteGroupList.
            get { return this._request.PrerequisiteGroupList; }
        }

        [XmlArray("PrerequisiteImageList")]
        [XmlArrayItem("PrerequisiteImage")]
        public PrerequisiteImageList PrerequisiteImageList
        {
            // Also the request's own collection; with no setter, reading works only if this getter
            // returns a non-null list.
            get { return this._request.PrerequisiteImageList; }
        }

        [XmlArray("ItemList")]
        [XmlArrayItem("Item")]
        public List<ItemXml> ItemList
        {
            // Written as an ItemList element holding one Item element per wrapper, in the order
            // the constructor added them.
            get { return this._itemList; }
        }



    }
}
