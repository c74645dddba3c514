/*
 * Exercises fingerprint hosting through FingerprintHostMethods against the shared test server.
 * PutFingerprint returns a host key, and a key that is not positive becomes an exception. Hosted
 * fingerprints can then be listed for a client through the async call. Null logon or filter
 * arguments are refused at once with ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using LorraVan.Business;
using Weltadex.PCV.Business.AFIS;
using Xunit;

namespace LorraVan.Tests.Online
{
    /// <summary>Fingerprint hosting (jobs H1, H2) through FingerprintHostMethods.</summary>
    [Collection("Server")]
    public class FingerprintHostTests
    {
        private readonly FingerprintHostMethods _methods = new FingerprintHostMethods();

        private static AFISRequest Applicant()
        {
            return new AFISRequest() { FirstNames = "Ann", Surname = "Hosted", Identifier = "8001015009087" };
        }

        [Fact]
        public void HostedFingerprintIsListedForItsClient()
        {
            // A positive key means the server hosted the bytes.
            int vKey = _methods.PutFingerprint(ServerFixture.Admin, new byte[] { 7, 0, 7 }, Applicant());
            Assert.True(vKey > 0);

            AsyncCompletedEventArgs vArgs = ServerFixture.Wait(s => _methods.GetHostedFingersAsync(ServerFixture.Admin, new FingerPrintFilter() { ClientKey = 1 }, s));
            Assert.Null(vArgs.Error);
            // The new key must appear in the listing, tied to client 1, the client in the filter.
            Assert.Contains((List<FingerPrintHost>)vArgs.Result, x => x.FingerPrintHostKey == vKey && x.ClientKey == 1);
        }

        [Fact]
        public void HostKeyOfZeroIsRefused()
        {
            // The agent may not host fingerprints, so the server hosts nothing and answers key 0.
            Exception vError = Assert.Throws<Exception>(() => _methods.PutFingerprint(ServerFixture.Logon("agent", "agent123"), new byte[] { 1 }, Applicant()));
            // The exception is a plain Exception carrying this exact message.
            Assert.Equal("Fingerprinthostkey must be greater than 0.", vError.Message);
        }

        [Fact]
        public void NullFilterOrLogonGivesArgumentNullException()
        {
            // The null checks throw from the call itself, before any async work starts.
            Assert.Throws<ArgumentNullException>(() => _methods.GetHostedFingersAsync(ServerFixture.Admin, null, new AsyncUserState()));
            Assert.Throws<ArgumentNullException>(() => _methods.GetHostedFingersAsync(null, new FingerPrintFilter(), new AsyncUserState()));
            Assert.Throws<ArgumentNullException>(() => _methods.PutFingerprint(null, new byte[] { 1 }, Applicant()));
        }
    }
}
