/*
 * Sets a fixed user agent and turns on response decompression for any SOAP proxy, then returns the
 * same instance so calls can be chained.
 */
namespace LorraVan.Business
{
    using System;
    using System.Web.Services.Protocols;

    public static class WebServiceDefaults
    {
        internal const String UserAgent = "LORRANIA LorraVan";

        public static T ApplyLorraVanDefaults<T>(this T service) where T: SoapHttpClientProtocol
        {
            service.UserAgent = UserAgent;
            service.EnableDecompression = true;
            return service;
        }
    }
}
