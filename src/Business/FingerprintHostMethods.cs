/*
 * Hands hosted-fingerprint queries and fingerprint uploads to a new FingerprintHostData per call.
 */
using System;

using LorraVan.Support;

using Weltadex.PCV.Business.AFIS;
using LorraVan.Business.epcvOnline;

namespace LorraVan.Business
{
    public partial class FingerprintHostMethods
    {
        public void GetHostedFingersAsync(UserLogon aUserLogon, FingerPrintFilter aFingerFilter, AsyncUserState aUserState)
        {
            // The asynchronous query validates only the user state, not the logon or the filter.
            if (aUserState == null) throw new ArgumentNullException("aUserState");

            FingerprintHostData vFingerprintHostData = new FingerprintHostData();
            vFingerprintHostData.GetHostedFingersAsync(aUserLogon, aFingerFilter, aUserState);
        }

        /// <summary>
        /// Returns the int the data layer gives back for the stored fingerprint; no arguments are
        /// checked here.
        /// </summary>
        public int PutFingerprint(UserLogon aUserLogon, byte[] aFingerprint, AFISRequest aAfisRequest)
        {
            FingerprintHostData vFingerprintHostData = new FingerprintHostData();
            return vFingerprintHostData.PutFingerprint(aUserLogon, aFingerprint, aAfisRequest);
        }
    }
}
