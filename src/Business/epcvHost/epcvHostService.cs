namespace LorraVan.Business.epcvHost {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="epcvHostServiceSoap", Namespace="http://tempuri.org/")]
    public class epcvHostService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback branerexGetHostedFingersOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public epcvHostService() {
            this.Url = global::LorraVan.Business.Properties.Settings.Default.SmartUtils_epcvHost_epcvHostService;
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
        
        public event branerexGetHostedFingersCompletedEventHandler branerexGetHostedFingersCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetHostedFingers", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetHostedFingers(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexGetHostedFingers", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void branerexGetHostedFingersAsync(string aLogonXml, string aArgument) {
            this.branerexGetHostedFingersAsync(aLogonXml, aArgument, null);
        }
        
        public void branerexGetHostedFingersAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.branerexGetHostedFingersOperationCompleted == null)) {
                this.branerexGetHostedFingersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetHostedFingersOperationCompleted);
            }
            this.InvokeAsync("branerexGetHostedFingers", new object[] {
                        aLogonXml,
                        aArgument}, this.branerexGetHostedFingersOperationCompleted, userState);
        }
        
        private void OnbranerexGetHostedFingersOperationCompleted(object arg) {
            if ((this.branerexGetHostedFingersCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetHostedFingersCompleted(this, new branerexGetHostedFingersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexPutFinger", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexPutFinger(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexPutFinger", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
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
    public delegate void branerexGetHostedFingersCompletedEventHandler(object sender, branerexGetHostedFingersCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetHostedFingersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetHostedFingersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
