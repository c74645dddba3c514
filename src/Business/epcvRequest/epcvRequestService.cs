namespace LorraVan.Business.epcvRequest {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="epcvRequestServiceSoap", Namespace="http://tempuri.org/")]
    public class epcvRequestService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback branerexPutRequestOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public epcvRequestService() {
            this.Url = global::LorraVan.Business.Properties.Settings.Default.SmartUtils_epcvRequest_epcvRequestService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event branerexPutRequestCompletedEventHandler branerexPutRequestCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexPutRequest", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexPutRequest(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexPutRequest", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void branerexPutRequestAsync(string aLogonXml, string aArgument) {
            this.branerexPutRequestAsync(aLogonXml, aArgument, null);
        }
        
        public void branerexPutRequestAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.branerexPutRequestOperationCompleted == null)) {
                this.branerexPutRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexPutRequestOperationCompleted);
            }
            this.InvokeAsync("branerexPutRequest", new object[] {
                        aLogonXml,
                        aArgument}, this.branerexPutRequestOperationCompleted, userState);
        }
        
        private void OnbranerexPutRequestOperationCompleted(object arg) {
            if ((this.branerexPutRequestCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexPutRequestCompleted(this, new branerexPutRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void branerexPutRequestCompletedEventHandler(object sender, branerexPutRequestCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexPutRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexPutRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
