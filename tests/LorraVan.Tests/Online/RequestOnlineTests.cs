/*
 * Tests submitting, searching, reading back, reporting on, cloning and looking up requests against
 * the server that ServerFixture runs for the "Server" collection. Each test submits its own
 * request through Submitted with a surname no other test uses, then reads it back through other
 * RequestData calls, so a search by surname finds only that test's request. Read, report and clone
 * calls find a request through the one-entry ArgumentList that Key builds. Async calls go through
 * ServerFixture.Wait, which blocks until the completion delegate has handed over its
 * AsyncCompletedEventArgs.
 */
using System;
using System.Linq;
using LorraVan.Business;
using LorraVan.Support;
using LorraVan.Support.Exceptions;
using Xunit;

namespace LorraVan.Tests.Online
{
    /// <summary>Requests online (jobs O1-O7) through RequestData and InquiryDuplcateMethods.</summary>
    [Collection("Server")]
    public class RequestOnlineTests
    {
        /// <summary>
        /// xunit builds a new instance of the class for each test, so each test gets its own
        /// RequestData.
        /// </summary>
        private readonly RequestData _data = new RequestData();

        /// <summary>Submits a new request for a person of this surname, with these items, and gives the server's copy.</summary>
        private Request Submitted(string aSurname, string aIdNumber = null, params Item[] aItems)
        {
            // First names are always "Ann", so a test can check that the server's copy keeps them.
            // aItems becomes the item list in the order given; with no items, the params array is
            // empty and the request gets an empty list, not null.
            return _data.SubmitRequest(ServerFixture.Admin, new Request() { FirstNames = "Ann", Surname = aSurname, IdNumber = aIdNumber, Items = aItems.ToList() });
        }

        /// <summary>
        /// A one-entry ArgumentList: the shape the lookup calls take for a single named value such
        /// as RequestKey or IdNumber.
        /// </summary>
        private static ArgumentList Arguments(string aName, string aValue)
        {
            return new ArgumentList() { new Argument() { Name = aName, Value = aValue } };
        }

        private static ArgumentList Key(Request aRequest)
        {
            // Sends the key the server gave at submission as text, so it only works on a request
            // returned by SubmitRequest.
            return Arguments("RequestKey", aRequest.RequestKey.ToString());
        }

        /// <summary>An item of this type with one input line holding aValue.</summary>
        private static Item Item(string aCode, string aValue)
        {
            // Line number 1 and attribute index 1 put the value in the first attribute of the
            // first line of the only group, which is where the tests read it back as [0] at each
            // level.
            ItemInputLine vLine = new ItemInputLine() { LineNumber = 1 };
            vLine.ItemAttributeList.Add(new ItemAttribute() { Index = 1, Value = aValue });
            Item vItem = new Item() { ItemTypeCode = aCode };
            vItem.InputGroupList.Add(new ItemInputGroup() { InputLineList = { vLine } });
            return vItem;
        }

        [Fact]
        public void SubmitRequestGivesTheServersCopy()
        {
            // Agent key 10 is the admin logon's own agent key, which UserTests also checks, so the
            // server stamps the submitting user on the request.
            Request vSync = Submitted("Submitted", null, Item("CRIM", "none"), Item("CRED", "ABC Bank"));
            Assert.True(vSync.RequestKey > 0);
            Assert.Equal(new object[] { "Ann", "Submitted", 10 }, new object[] { vSync.FirstNames, vSync.Surname, vSync.AgentKey });

            // The server keeps the items with their values and gives them back with the request.
            RequestXml vKept = ((PutRequestXml)XmlUtilities.DeserializeFromXml(_data.GetRequest(ServerFixture.Admin, Key(vSync)), typeof(PutRequestXml))).RequestXml;
            // The stored request comes back as XML wrapped in PutRequestXml; the item order is
            // kept, so index 1 is the second item given to Submitted, and its first attribute
            // holds the value given to Item.
            Assert.Equal(new[] { "CRIM", "CRED" }, vKept.ItemList.Select(x => x.ItemTypeCode));
            Assert.Equal("ABC Bank", vKept.ItemList[1].ItemInputGroupList[0].InputLineList[0].ItemAttributeList[0].Value);

            // The async submit runs after the sync one, so its key must be the larger of the two;
            // this relies on the server handing out rising keys.
            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => _data.SubmitRequestAsync(ServerFixture.Admin, new Request() { Surname = "SubmittedAsync" }, s));
            Assert.Null(vArgs.Error);
            Request vAsync = (Request)vArgs.Result;
            Assert.Equal("SubmittedAsync", vAsync.Surname);
            Assert.True(vAsync.RequestKey > vSync.RequestKey);
        }

        [Fact]
        public void SubmittedRequestIsFoundBySearch()
        {
            Request vRequest = Submitted("Searched", "8001015009087");
            RequestFilter vFilter = new RequestFilter() { Surname = "Searched" };

            // Only the request this test submitted carries this surname, so the search gives
            // exactly its key.
            Assert.Equal(new[] { vRequest.RequestKey }, _data.GetRequests(ServerFixture.Admin, vFilter).Select(x => x.RequestKey));

            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => _data.GetRequestsAsync(ServerFixture.Admin, vFilter, s));
            // The async search result is an ExtReportRequestList and carries the IdNumber given
            // when the request was submitted.
            ExtReportRequest vFound = Assert.Single((ExtReportRequestList)vArgs.Result);
            Assert.Equal(new object[] { vRequest.RequestKey, "8001015009087" }, new object[] { vFound.RequestKey, vFound.IdNumber });
        }

        [Fact]
        public void SubmittedRequestIsReadWithItsProperties()
        {
            Request vRequest = Submitted("ReadBack");

            // GetRequest gives the request as an XML string, so the check looks for the element
            // text; key 42, for example, must appear as <RequestKey>42</RequestKey>.
            Assert.Contains("<RequestKey>" + vRequest.RequestKey + "</RequestKey>", _data.GetRequest(ServerFixture.Admin, Key(vRequest)));

            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => _data.GetRequestAsync(ServerFixture.Admin, Key(vRequest), s));
            Assert.Null(vArgs.Error);
            // Besides the XML in Result, the async read hands over an Argument as UserData holding
            // the report stylesheet address; GetRequestPropertiesAsync below must give the same
            // pair.
            Assert.Equal("http://127.0.0.1/report.xsl", ((Argument)vArgs.UserData).Value);
            Assert.Contains("ReadBack", (string)vArgs.Result);

            vArgs = ServerFixture.Wait(s => _data.GetRequestPropertiesAsync(ServerFixture.Admin, Key(vRequest), s));
            Assert.Null(vArgs.Error);
            Assert.Equal("http://127.0.0.1/report.xsl", ((Argument)vArgs.UserData).Value);
            Assert.Contains("ReadBack", (string)vArgs.Result);
        }

        [Fact]
        public void PdfReportIsOrderedOrRefusedAsInvalid()
        {
            ArgumentList vKey = Key(Submitted("Reported"));
            _data.RequestPdfReport(ServerFixture.Admin, vKey);

            // The same key, asked for by the agent logon instead of admin, is refused with an
            // EValidationException of code -300.
            EValidationException vError = Assert.Throws<EValidationException>(() => _data.RequestPdfReport(ServerFixture.Logon("agent", "agent123"), vKey));
            Assert.Equal(-300, vError.Code);
        }

        [Fact]
        public void CloneRequestGivesANewRequestOnTheServer()
        {
            Request vRequest = Submitted("Cloned", null, Item("CRED", "ABC Bank"));

            // The clone is a new request with its own key; surname and items are copied, so the
            // single item still holds its input value.
            Request vClone = _data.CloneRequest(ServerFixture.Admin, Key(vRequest));

            Assert.Equal("Cloned", vClone.Surname);
            Assert.NotEqual(vRequest.RequestKey, vClone.RequestKey);
            Assert.Equal("ABC Bank", Assert.Single(vClone.Items).InputGroupList[0].InputLineList[0].ItemAttributeList[0].Value);
        }

        [Fact]
        public void RequestUrlGivesTheRemoteReference()
        {
            Request vRequest = _data.SubmitRequest(ServerFixture.Admin, new Request() { Surname = "Redirected", RemoteRequest = "R-77" });

            // GetRequestUrl gives RequestKey as a string, so the expected key goes through
            // ToString before comparing; RemoteRequest set at submission comes back as
            // RemoteReference.
            RequestDetails vDetails = _data.GetRequestUrl(ServerFixture.Admin, vRequest.RequestKey, "");

            Assert.Equal(new[] { vRequest.RequestKey.ToString(), "R-77" }, new[] { vDetails.RequestKey, vDetails.RemoteReference });
        }

        [Fact]
        public void DuplicateInquiriesAreTheRequestsForTheSamePerson()
        {
            Submitted("Twice", "7502025009081");

            // One submission with this IdNumber gives exactly one entry, so the lookup also
            // depends on no other request holding that number.
            Assert.Single(new InquiryDuplcateMethods().GetInquiryDuplicateList(ServerFixture.Admin, Arguments("IdNumber", "7502025009081")));
        }

        [Fact]
        public void NullLogonOrFilterGivesArgumentNullException()
        {
            // Each call is made directly, not through ServerFixture.Wait, because the null check
            // must throw before any async call starts.
            Assert.Throws<ArgumentNullException>(() => _data.GetRequestsAsync(null, new RequestFilter(), new AsyncUserState()));
            Assert.Throws<ArgumentNullException>(() => _data.GetRequestsAsync(ServerFixture.Admin, null, new AsyncUserState()));
            Assert.Throws<ArgumentNullException>(() => new InquiryDuplcateMethods().GetInquiryDuplicateList(null, new ArgumentList()));
        }
    }
}
