/*
 * Stands in for the five SOAP web services that the library calls and that can't be had here:
 * epcvOnline, epcvAuthenticate, epcvRequest, epcvHost and FileTransfer (epcvAttach). It listens
 * with HttpListener on http://127.0.0.1:PORT/ (any path), reads each SOAP 1.1 document/literal
 * call, dispatches on the operation name and answers <XResponse><XResult>...</XResult></XResponse>.
 * The payloads are read and written with the library's own XML classes. It starts from a seed data
 * file and keeps what callers send (passwords, agents, notifications, requests, hosted
 * fingerprints, uploaded files) for as long as it runs. Every call but GetGreeting is checked
 * against the seed users: an unknown user or a wrong password gives status -101, and an inactive
 * user's logon -103, which the callers turn into their exceptions; an unknown key or a missing
 * argument gives a non-zero status with a description. It never calls out to any address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using LorraVan.Business;
using LorraVan.Support;
using LorraVan.Support.Extensions;

namespace LorraVan.Stubs
{
    /// <summary>
    /// Start opens the listener and a background thread whose Listen loop handles one call at a
    /// time: Answer finds the operation element in the SOAP body, hands its aLogonXml and aArgument
    /// texts to Dispatch, and escapes the XML string that comes back into the reply's Result
    /// element. Anything thrown inside Dispatch becomes a status -1 reply naming the operation,
    /// while a body that cannot be read aborts the response. Dispatch changes the loaded seed in
    /// place and keeps requests, hosted fingers and their data in its own collections. One counter,
    /// starting at 1000, gives out the keys of new requests, notifications and hosts, so the first
    /// is 1001. Stop relies on the listener and thread that Start created.
    /// </summary>
    public class EpcvServer
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNamespace = "http://tempuri.org/";

        private readonly Seed _seed;
        private readonly string _uploadFolder;
        private readonly Dictionary<int, Request> _requests = new Dictionary<int, Request>();
        private readonly List<FingerPrintHost> _fingers = new List<FingerPrintHost>();
        private readonly Dictionary<int, byte[]> _fingerData = new Dictionary<int, byte[]>();
        private int _lastKey = 1000;
        private HttpListener _listener;
        private Thread _thread;

        /// <summary>Starts from seed.xml beside the assembly and receives uploads into uploads/ beside it.</summary>
        public EpcvServer()
            : this(Path.Combine(Path.GetDirectoryName(typeof(EpcvServer).Assembly.Location), "seed.xml"),
                   Path.Combine(Path.GetDirectoryName(typeof(EpcvServer).Assembly.Location), "uploads"))
        {
        }

        public EpcvServer(string aSeedFile, string aUploadFolder)
        {
            _seed = (Seed)XmlUtilities.LoadFromFile(aSeedFile, typeof(Seed));
            _uploadFolder = aUploadFolder;
        }

        public void Start(int aPort)
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + aPort + "/");
            _listener.Start();
            _thread = new Thread(Listen) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            _listener.Close();
            _thread.Join(5000);
        }

        /// <summary>One call at a time, so the kept data needs no lock.</summary>
        private void Listen()
        {
            while (true)
            {
                HttpListenerContext vContext;
                try { vContext = _listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(vContext); }
                catch (Exception) { vContext.Response.Abort(); }
            }
        }

        private void Answer(HttpListenerContext aContext)
        {
            XmlDocument vEnvelope = new XmlDocument();
            vEnvelope.Load(aContext.Request.InputStream);
            XmlElement vCall = (XmlElement)vEnvelope.SelectSingleNode("/*[local-name()='Envelope']/*[local-name()='Body']/*");
            string vOperation = vCall.LocalName;
            string vResult;
            try
            {
                vResult = Dispatch(vOperation, Parameter(vCall, "aLogonXml"), Parameter(vCall, "aArgument"));
            }
            catch (Exception vException)
            {
                vResult = Fail(-1, vOperation + ": " + vException.Message);
            }
            string vReply = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>"
                + "<" + vOperation + "Response xmlns=\"" + ServiceNamespace + "\"><" + vOperation + "Result>" + SecurityElement.Escape(vResult)
                + "</" + vOperation + "Result></" + vOperation + "Response></soap:Body></soap:Envelope>";
            byte[] vBytes = Encoding.UTF8.GetBytes(vReply);
            aContext.Response.ContentType = "text/xml; charset=utf-8";
            aContext.Response.ContentLength64 = vBytes.Length;
            aContext.Response.OutputStream.Write(vBytes, 0, vBytes.Length);
            aContext.Response.Close();
        }

        private static string Parameter(XmlElement aCall, string aName)
        {
            XmlNode vNode = aCall.SelectSingleNode("*[local-name()='" + aName + "']");
            return vNode == null ? null : vNode.InnerText;
        }

        private string Dispatch(string aOperation, string aLogonXml, string aArgument)
        {
            if (aOperation == "GetGreeting") return "Hello from the epcvServer stand-in";

            UserLogon vLogon = Read<LogonXml>(aLogonXml).User;
            SeedUser vUser = _seed.Users.Find(x => x.UserName == vLogon.UserName);
            // ForgotPassword is sent by a user who has no password to give.
            if (vUser == null || (aOperation != "branerexForgotPassword" && vUser.Password != vLogon.Password))
                return Fail(-101, "Unknown user or wrong password.");
            ePcvUser vMe = vUser.Profile;
            if (!vMe.Active && (aOperation == "branerexAuthenticate" || aOperation == "branerexLogin"))
                return Fail(-103, "The user is not active.");

            switch (aOperation)
            {
                // epcvAuthenticate
                case "branerexAuthenticate":
                    return Reply(new XmlSmartEnvironment() { Status = Ok() });
                case "branerexForgotPassword":
                    return Reply(new ForgotPasswordXml() { Status = Ok() });

                // epcvOnline: logon and agents
                case "branerexLogin":
                    return Reply(new LogonResultXml() { Status = Ok(), EPcvUser = vMe });
                case "branerexChangePassword":
                    {
                        ArgumentList vArguments = Read<ChangePasswordXml>(aArgument).ArgumentList;
                        SeedUser vTarget = vUser;
                        if (Value(vArguments, "Type") == "RESET")
                        {
                            if (!vMe.Administrator) return Fail(-1, "Only an administrator can reset a password.");
                            vTarget = _seed.Users.Find(x => x.UserName == Value(vArguments, "AgentUserName"));
                            if (vTarget == null) return Fail(-1, "Unknown agent " + Value(vArguments, "AgentUserName") + ".");
                        }
                        vTarget.Password = Value(vArguments, "NewPassword");
                        return Reply(new ChangePasswordResultXml() { Status = Ok() });
                    }
                case "branerexGetParameter":
                    return Reply(new GetParameterXml() { Status = Ok(), ExtParameter = _seed.Parameter });
                case "branerexGetClientTree":
                    {
                        GetClientsResultXml vResult = new GetClientsResultXml() { Status = Ok() };
                        vResult.ClientList.AddRange(_seed.Clients.FindAll(x => InTree(x.Key, vMe.ClientKey)));
                        return Reply(vResult);
                    }
                case "branerexGetClientProperties":
                    {
                        string vKey = Value(Read<GetRequestXml>(aArgument).ArgumentList, "ClientKey");
                        Client vClient = _seed.Clients.Find(x => x.Key.ToString() == vKey);
                        if (vClient == null) return Fail(-1, "Unknown client " + vKey + ".");
                        return Reply(new StatusXml() { Status = Ok() }, Arguments("ClientKey", vClient.Key, "Name", vClient.Name, "ParentKey", vClient.ParentKey, "XslUrl", _seed.XslUrl));
                    }
                case "branerexGetAgents":
                    {
                        GetAgentsResultXml vResult = new GetAgentsResultXml() { Status = Ok() };
                        vResult.AgentList.AddRange(_seed.Agents.FindAll(x => InTree(x.ClientKey, vMe.ClientKey)));
                        return Reply(vResult);
                    }
                case "branerexGetAgentList":
                    {
                        GetAgentsResultXml vResult = new GetAgentsResultXml() { Status = Ok() };
                        vResult.AgentList.AddRange(_seed.Agents);
                        return Reply(vResult);
                    }
                case "branerexGetAgent":
                    {
                        // An empty agent key means the logged-on agent.
                        int vKey = String.IsNullOrEmpty(aArgument) ? vMe.AgentKey : int.Parse(aArgument);
                        Agent vAgent = _seed.Agents.Find(x => x.Key == vKey);
                        if (vAgent == null) return Fail(-1, "Unknown agent " + vKey + ".");
                        return Reply(new GetAgentResultXml() { Status = Ok(), Agent = vAgent });
                    }
                case "branerexPutAgent":
                    {
                        ArgumentList vArguments = Read<UpdateAgentXml>(aArgument).ArgumentList;
                        Agent vAgent = _seed.Agents.Find(x => x.Key.ToString() == Value(vArguments, "AgentKey"));
                        if (vAgent == null) return Fail(-1, "Unknown agent " + Value(vArguments, "AgentKey") + ".");
                        vAgent.ClientKey = int.Parse(Value(vArguments, "ClientKey"));
                        vAgent.BlockLoginOffline = bool.Parse(Value(vArguments, "BlockLoginOffline"));
                        vAgent.IsActive = bool.Parse(Value(vArguments, "IsActive"));
                        vAgent.IsAdministrator = bool.Parse(Value(vArguments, "IsAdministrator"));
                        vAgent.MobileNumber = Value(vArguments, "MobileNumber");
                        vAgent.CanSMS = bool.Parse(Value(vArguments, "CanSMS"));
                        return Reply(new UpdateAgentResultXml() { Status = Ok() });
                    }
                case "branerexGetAgentNotifications":
                    {
                        GetAgentNotificationsXml vResult = new GetAgentNotificationsXml() { Status = Ok() };
                        vResult.NotificationList.AddRange(_seed.Notifications.FindAll(x => x.AgentKey == -1 || x.AgentKey == vMe.AgentKey));
                        return Reply(vResult);
                    }
                case "branerexPutAgentNotification":
                    {
                        // A known key replaces the kept notification (e.g. marked read); otherwise it is new.
                        ExtNotification vNotification = Read<ExtNotification>(aArgument);
                        int vIndex = _seed.Notifications.FindIndex(x => x.NotificationKey == vNotification.NotificationKey);
                        if (vNotification.NotificationKey > 0 && vIndex >= 0) _seed.Notifications[vIndex] = vNotification;
                        else
                        {
                            vNotification.NotificationKey = ++_lastKey;
                            _seed.Notifications.Add(vNotification);
                        }
                        return Reply(new GetPutAgentNotificationsXml() { Status = Ok(), Notification = vNotification });
                    }

                // epcvOnline: reference data
                case "branerexGetCountries":
                    return Reply(new GetCountriesResultXml() { Status = Ok(), CountryList = _seed.Countries });
                case "FindSimilar":
                    {
                        string vSound = Soundex(Read<FindSimilarArg>(aArgument).Name);
                        FindSimilarResult vResult = new FindSimilarResult() { Status = Ok() };
                        vResult.Names.AddRange(_seed.Names.FindAll(x => Soundex(x) == vSound));
                        return Reply(vResult);
                    }
                case "branerexGetItemTypes":
                    return Reply(new GetItemTypeResultXml() { Status = Ok(), ItemTypeList = _seed.ItemTypes });
                case "branerexGetItemTypeGroups":
                    return Reply(new GetItemTypeGroupResultXml() { Status = Ok(), ItemTypeGroupList = _seed.ItemTypeGroups });
                case "branerexGetTables":
                    return Reply(new GetTablesResultXml() { Status = Ok(), TableList = _seed.Tables });
                case "GetMetaInput":
                    {
                        string vKey = Value(Read<GetMetaInputArgumentXml>(aArgument).ArgumentList, "MINKey");
                        MetaInput vMetaInput = _seed.MetaInputs.Find(x => x.MINKey.ToString() == vKey);
                        if (vMetaInput == null) return Fail(-1, "Unknown meta input " + vKey + ".");
                        return Reply(new GetMetaInputResultXml() { Status = Ok(), MetaInput = vMetaInput });
                    }
                case "branerexGetPrerequisites":
                    return Reply(new StatusXml() { Status = Ok() }, new PrerequisiteGroupXml() { PrerequisiteGroupList = _seed.Prerequisites });
                case "GetPrepaidPoolTotals":
                    return Reply(new GetPrepaidPoolTotalsResultXml() { Status = Ok(), PrepaidPoolList = _seed.PrepaidPools });
                case "branerexGetAFISMapping":
                    {
                        // No key (or an empty one) asks for the mapping kept without a key.
                        string vKey = Value(Read<ArgumentListXml>(aArgument).ArgumentList, "MINKey") ?? "";
                        SeedAfisMapping vMapping = _seed.AfisMappings.Find(x => x.MINKey.ToString() == vKey);
                        if (vMapping == null) return Fail(-1, "No AFIS mapping for meta input " + vKey + ".");
                        return Reply(new StatusXml() { Status = Ok() }, new AfisTypeXml() { AfisType = vMapping.AfisType });
                    }
                case "branerexGetAFISInput":
                    return Reply(new StatusXml() { Status = Ok() }, new AfisTypeXml() { AfisType = _seed.AfisInput });
                case "branerexGetAddInfo":
                    {
                        GetAddInfosResultXml vResult = new GetAddInfosResultXml() { Status = Ok() };
                        vResult.AddInfoReportList.AddRange(_seed.AddInfos.FindAll(x => InTree(x.ClientKey, vMe.ClientKey)));
                        return Reply(vResult);
                    }

                // epcvRequest and the online requests
                case "branerexPutRequest":
                    {
                        Request vRequest = Received(Read<PutRequestXml>(aArgument).RequestXml);
                        vRequest.ClientKey = vMe.ClientKey;
                        vRequest.AgentKey = vMe.AgentKey;
                        return Reply(new PutRequestResultXml() { Status = Ok(), Request = Keep(vRequest) });
                    }
                case "branerexGetRequests":
                    {
                        RequestFilter vFilter = Read<RequestFilterXml>(aArgument).RequestFilter;
                        GetRequestsResultXml vResult = new GetRequestsResultXml() { Status = Ok() };
                        foreach (Request vRequest in _requests.Values)
                            if (vRequest.ClientKey == vMe.ClientKey && Same(vFilter.Surname, vRequest.Surname) && Same(vFilter.IdNumber, vRequest.IdNumber))
                                vResult.ExtReportRequestList.Add(Report(vRequest));
                        return Reply(vResult);
                    }
                case "branerexGetRequest":
                case "branerexGetRequestProperties":
                case "branerexRequestReport":
                case "branerexCloneRequest":
                    {
                        string vKey = Value(Read<ArgumentListXml>(aArgument).ArgumentList, "RequestKey");
                        Request vRequest = Find(vKey);
                        if (vRequest == null) return Fail(-1, "Unknown request " + vKey + ".");
                        if (aOperation == "branerexGetRequest")
                            return Reply(new GetRequestResultXml() { Status = Ok(), ExtReportRequest = Report(vRequest) }, Arguments("XslUrl", _seed.XslUrl), new PutRequestXml(vRequest));
                        if (aOperation == "branerexGetRequestProperties")
                            return Reply(new StatusXml() { Status = Ok() }, Arguments("RequestKey", vRequest.RequestKey, "FirstNames", vRequest.FirstNames, "Surname", vRequest.Surname, "IdNumber", vRequest.IdNumber, "XslUrl", _seed.XslUrl), new PutRequestXml(vRequest));
                        if (aOperation == "branerexRequestReport")
                            return vMe.CanRequestReport ? Reply(new RequestPdfReportResultXml() { Status = Ok() }) : Fail(-300, "The user may not request reports.");
                        Request vClone = (Request)XmlUtilities.DeserializeFromXml(XmlUtilities.SerializeToXml(vRequest, typeof(Request)), typeof(Request));
                        return Reply(new PutRequestResultXml() { Status = Ok(), Request = Keep(vClone) });
                    }
                case "branerexGetRequestRedirect":
                    {
                        RequestDetails vDetails = Read<RequestDetailsXml>(aArgument).RequestDetails;
                        Request vRequest = Find(vDetails.RequestKey);
                        if (vRequest == null) return Fail(-1, "Unknown request " + vDetails.RequestKey + ".");
                        if (!String.IsNullOrEmpty(vRequest.RemoteRequest)) vDetails.RemoteReference = vRequest.RemoteRequest;
                        return Reply(new RequestDetailsXml() { Status = Ok(), RequestDetails = vDetails });
                    }
                case "branerexGetDuplicateInquiries":
                    {
                        // A kept request is for the same person when each of these arguments that is given matches it.
                        ArgumentList vArguments = Read<ArgumentListXml>(aArgument).ArgumentList;
                        InquiryDuplicateResultXml vResult = new InquiryDuplicateResultXml() { Status = Ok() };
                        foreach (Request vRequest in _requests.Values)
                            if (Same(Value(vArguments, "IdNumber"), vRequest.IdNumber) && Same(Value(vArguments, "Surname"), vRequest.Surname) && Same(Value(vArguments, "FirstNames"), vRequest.FirstNames))
                                vResult.InquiryDuplicateList.Add(new InquiryDuplicate() { Entity = RequestEntity.Person, Status = InquiryDuplicateStatus.Completed });
                        return Reply(vResult);
                    }

                // epcvHost
                case "branerexPutFinger":
                    {
                        FingerprintXml vFinger = Read<FingerprintXml>(aArgument);
                        if (vFinger.Fingerprint.FingerprintData == null || vFinger.Fingerprint.FingerprintData.Length == 0) return Fail(-1, "No fingerprint data.");
                        // A user who may not host fingerprints is answered without a host (key 0).
                        if (!vMe.AllowFingerprintHosting) return Reply(new PutFingerResultXml() { Status = Ok(), FingerPrintHostExt = new FingerPrintHostExt() { FingerPrintHostKey = 0 } });
                        FingerPrintHost vHost = new FingerPrintHost() { ClientKey = vMe.ClientKey, FingerPrintHostKey = ++_lastKey };
                        _fingers.Add(vHost);
                        _fingerData[vHost.FingerPrintHostKey] = vFinger.Fingerprint.FingerprintData;
                        return Reply(new PutFingerResultXml() { Status = Ok(), FingerPrintHostExt = new FingerPrintHostExt() { FingerPrintHostKey = vHost.FingerPrintHostKey } });
                    }
                case "branerexGetHostedFingers":
                    {
                        FingerPrintFilter vFilter = Read<FingerPrintFilterXml>(aArgument).FingerPrintFilter ?? new FingerPrintFilter();
                        return Reply(new FingerPrintHostResultXml() { Status = Ok(), FingerPrintHostList = _fingers.FindAll(x => vFilter.ClientKey <= 0 || x.ClientKey == vFilter.ClientKey) });
                    }

                // FileTransfer: the size received so far, and the parts, which must follow on from it.
                case "GetFileSize":
                case "GetFileSizeKSA":
                case "GetFileSizeKSF":
                case "GetFileSizeKSD":
                case "UploadBRANEREX":
                case "UploadKSA":
                case "UploadKSF":
                case "UploadKSD":
                    {
                        ArgumentList vArguments = Read<ArgumentListXml>(aArgument).ArgumentList;
                        string vKind = aOperation.StartsWith("Upload") ? aOperation.Substring("Upload".Length) : aOperation == "GetFileSize" ? "BRANEREX" : aOperation.Substring("GetFileSize".Length);
                        string vFileName = Value(vArguments, "FileName");
                        if (String.IsNullOrEmpty(vFileName)) return Fail(-1, "No FileName argument.");
                        // Each file is kept under the keys it was sent for, e.g. KSA/1_501_601_1_701/report.ksa.
                        string vKeys = String.Join("_", new[] { "ClientKey", "InquiryKey", "CredentialKey", "AddInfoTypeKey", "AddInfoKey" }.Select(x => Value(vArguments, x)));
                        string vPath = Path.Combine(_uploadFolder, vKind, vKeys, Path.GetFileName(vFileName));
                        long vSize = File.Exists(vPath) ? new FileInfo(vPath).Length : 0;
                        if (aOperation.StartsWith("GetFileSize"))
                            return Reply(new StatusXml() { Status = Ok() }, Arguments("FileSize", vSize));
                        if (long.Parse(Value(vArguments, "Offset")) != vSize) return Fail(-1, "Part at offset " + Value(vArguments, "Offset") + " does not follow the " + vSize + " bytes received.");
                        Directory.CreateDirectory(Path.GetDirectoryName(vPath));
                        byte[] vData = Convert.FromBase64String(Value(vArguments, "Data"));
                        using (FileStream vStream = new FileStream(vPath, FileMode.Append)) vStream.Write(vData, 0, vData.Length);
                        return Reply(new StatusXml() { Status = Ok() });
                    }
            }
            return Fail(-1, "Unknown operation " + aOperation + ".");
        }

        /// <summary>
        /// A new Request holding all that aSent carries: its fields, its items with their input
        /// values, its custom fields and prerequisites. The library's wrappers write through to the
        /// object they wrap, so Assign takes the public properties of the sent wrapper into a
        /// wrapper around the new object; the prerequisite lists are the request's own, the item and
        /// custom field lists the wrapper's.
        /// </summary>
        private static Request Received(RequestXml aSent)
        {
            Request vRequest = new Request();
            new RequestXml(vRequest).Assign(aSent);
            foreach (ItemXml vSentItem in aSent.ItemList)
            {
                Item vItem = new Item();
                new ItemXml(vItem).Assign(vSentItem);
                foreach (ItemInputGroupXML vSentGroup in vSentItem.ItemInputGroupList)
                {
                    ItemInputGroup vGroup = new ItemInputGroup();
                    foreach (ItemInputLineXml vSentLine in vSentGroup.InputLineList)
                    {
                        ItemInputLine vLine = new ItemInputLine() { LineNumber = vSentLine.LineNumber };
                        foreach (ItemAttributeXml vSentAttribute in vSentLine.ItemAttributeList)
                        {
                            ItemAttribute vAttribute = new ItemAttribute();
                            new ItemAttributeXml(vAttribute).Assign(vSentAttribute);
                            vLine.ItemAttributeList.Add(vAttribute);
                        }
                        vGroup.InputLineList.Add(vLine);
                    }
                    vItem.InputGroupList.Add(vGroup);
                }
                vRequest.Items.Add(vItem);
            }
            vRequest.CustomFieldList.AddRange(aSent.CustomFields);
            return vRequest;
        }

        private Request Keep(Request aRequest)
        {
            aRequest.RequestKey = ++_lastKey;
            _requests[aRequest.RequestKey] = aRequest;
            return aRequest;
        }

        private Request Find(string aKey)
        {
            Request vRequest;
            int vKey;
            return int.TryParse(aKey, out vKey) && _requests.TryGetValue(vKey, out vRequest) ? vRequest : null;
        }

        private static ExtReportRequest Report(Request aRequest)
        {
            return new ExtReportRequest() { RequestKey = aRequest.RequestKey, Surname = aRequest.Surname, IdNumber = aRequest.IdNumber };
        }

        /// <summary>A client is in the tree of aTop when it or one of the clients above it is aTop.</summary>
        private bool InTree(int aKey, int aTop)
        {
            for (Client vClient = _seed.Clients.Find(x => x.Key == aKey); vClient != null; vClient = _seed.Clients.Find(x => x.Key == vClient.ParentKey))
                if (vClient.Key == aTop) return true;
            return false;
        }

        /// <summary>A criterion that is not given matches anything; one that is given matches its value, ignoring case.</summary>
        private static bool Same(string aCriterion, string aValue)
        {
            return String.IsNullOrEmpty(aCriterion) || String.Equals(aCriterion, aValue, StringComparison.OrdinalIgnoreCase);
        }

        private static string Value(ArgumentList aArguments, string aName)
        {
            Argument vArgument = aArguments.ArgumentByName(aName);
            return vArgument == null ? null : vArgument.Value;
        }

        /// <summary>Name, value, name, value, ... as an ArgumentListXml.</summary>
        private static ArgumentListXml Arguments(params object[] aNamesAndValues)
        {
            ArgumentListXml vArguments = new ArgumentListXml();
            for (int i = 0; i < aNamesAndValues.Length; i += 2)
                vArguments.ArgumentList.Add(new Argument() { Name = (string)aNamesAndValues[i], Value = Convert.ToString(aNamesAndValues[i + 1]) });
            return vArguments;
        }

        /// <summary>The American Soundex code of a name: names that sound alike share it.</summary>
        private static string Soundex(string aName)
        {
            const string vCodes = "01230120022455012623010202";
            StringBuilder vSound = new StringBuilder();
            char vLast = ' ';
            foreach (char vChar in (aName ?? "").ToUpperInvariant())
            {
                if (vChar < 'A' || vChar > 'Z') continue;
                char vCode = vCodes[vChar - 'A'];
                if (vSound.Length == 0) vSound.Append(vChar);
                else if (vCode != '0' && vCode != vLast) vSound.Append(vCode);
                vLast = vCode;
            }
            return vSound.ToString().PadRight(4, '0').Substring(0, 4);
        }

        private static T Read<T>(string aXml)
        {
            return (T)XmlUtilities.DeserializeFromXml(aXml, typeof(T));
        }

        private static Status Ok()
        {
            return new Status() { Code = 0 };
        }

        private static string Fail(int aCode, string aDescription)
        {
            return Reply(new StatusXml() { Status = new Status() { Code = aCode, Description = aDescription } });
        }

        /// <summary>
        /// Serializes each part with the library's serializer; parts after the first add their
        /// elements to the first one's xml root, for the replies that callers read as two classes.
        /// </summary>
        private static string Reply(params object[] aParts)
        {
            XmlDocument vReply = null;
            foreach (object vPart in aParts)
            {
                XmlDocument vDocument = new XmlDocument();
                vDocument.LoadXml(XmlUtilities.SerializeToXml(vPart, vPart.GetType()));
                if (vReply == null) vReply = vDocument;
                else foreach (XmlNode vNode in vDocument.DocumentElement.ChildNodes) vReply.DocumentElement.AppendChild(vReply.ImportNode(vNode, true));
            }
            return vReply.OuterXml;
        }
    }
}
