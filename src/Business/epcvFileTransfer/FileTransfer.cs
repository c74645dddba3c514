namespace LorraVan.Business.epcvFileTransfer {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FileTransferSoap", Namespace="http://tempuri.org/")]
    public class FileTransfer : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetGreetingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileSizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadBRANEREXOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadKSAOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileSizeKSAOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadKSFOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileSizeKSFOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadKSDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileSizeKSDOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public FileTransfer() {
            this.Url = global::LorraVan.Business.Properties.Settings.Default.SmartUtils_epcvFileTransfer_FileTransfer;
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
        
        public event GetGreetingCompletedEventHandler GetGreetingCompleted;
        
        public event GetFileSizeCompletedEventHandler GetFileSizeCompleted;
        
        public event UploadBRANEREXCompletedEventHandler UploadBRANEREXCompleted;
        
        public event UploadKSACompletedEventHandler UploadKSACompleted;
        
        public event GetFileSizeKSACompletedEventHandler GetFileSizeKSACompleted;
        
        public event UploadKSFCompletedEventHandler UploadKSFCompleted;
        
        public event GetFileSizeKSFCompletedEventHandler GetFileSizeKSFCompleted;
        
        public event UploadKSDCompletedEventHandler UploadKSDCompleted;
        
        public event GetFileSizeKSDCompletedEventHandler GetFileSizeKSDCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetGreeting", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetGreeting() {
            object[] results = this.Invoke("GetGreeting", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetGreetingAsync() {
            this.GetGreetingAsync(null);
        }
        
        public void GetGreetingAsync(object userState) {
            if ((this.GetGreetingOperationCompleted == null)) {
                this.GetGreetingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGreetingOperationCompleted);
            }
            this.InvokeAsync("GetGreeting", new object[0], this.GetGreetingOperationCompleted, userState);
        }
        
        private void OnGetGreetingOperationCompleted(object arg) {
            if ((this.GetGreetingCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetGreetingCompleted(this, new GetGreetingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFileSize", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFileSize(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("GetFileSize", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void GetFileSizeAsync(string aLogonXml, string aArgument) {
            this.GetFileSizeAsync(aLogonXml, aArgument, null);
        }
        
        public void GetFileSizeAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.GetFileSizeOperationCompleted == null)) {
                this.GetFileSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileSizeOperationCompleted);
            }
            this.InvokeAsync("GetFileSize", new object[] {
                        aLogonXml,
                        aArgument}, this.GetFileSizeOperationCompleted, userState);
        }
        
        private void OnGetFileSizeOperationCompleted(object arg) {
            if ((this.GetFileSizeCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetFileSizeCompleted(this, new GetFileSizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadBRANEREX", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadBRANEREX(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("UploadBRANEREX", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void UploadBRANEREXAsync(string aLogonXml, string aArgument) {
            this.UploadBRANEREXAsync(aLogonXml, aArgument, null);
        }
        
        public void UploadBRANEREXAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.UploadBRANEREXOperationCompleted == null)) {
                this.UploadBRANEREXOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadBRANEREXOperationCompleted);
            }
            this.InvokeAsync("UploadBRANEREX", new object[] {
                        aLogonXml,
                        aArgument}, this.UploadBRANEREXOperationCompleted, userState);
        }
        
        private void OnUploadBRANEREXOperationCompleted(object arg) {
            if ((this.UploadBRANEREXCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.UploadBRANEREXCompleted(this, new UploadBRANEREXCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadKSA", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadKSA(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("UploadKSA", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void UploadKSAAsync(string aLogonXml, string aArgument) {
            this.UploadKSAAsync(aLogonXml, aArgument, null);
        }
        
        public void UploadKSAAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.UploadKSAOperationCompleted == null)) {
                this.UploadKSAOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadKSAOperationCompleted);
            }
            this.InvokeAsync("UploadKSA", new object[] {
                        aLogonXml,
                        aArgument}, this.UploadKSAOperationCompleted, userState);
        }
        
        private void OnUploadKSAOperationCompleted(object arg) {
            if ((this.UploadKSACompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.UploadKSACompleted(this, new UploadKSACompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFileSizeKSA", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFileSizeKSA(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("GetFileSizeKSA", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void GetFileSizeKSAAsync(string aLogonXml, string aArgument) {
            this.GetFileSizeKSAAsync(aLogonXml, aArgument, null);
        }
        
        public void GetFileSizeKSAAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.GetFileSizeKSAOperationCompleted == null)) {
                this.GetFileSizeKSAOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileSizeKSAOperationCompleted);
            }
            this.InvokeAsync("GetFileSizeKSA", new object[] {
                        aLogonXml,
                        aArgument}, this.GetFileSizeKSAOperationCompleted, userState);
        }
        
        private void OnGetFileSizeKSAOperationCompleted(object arg) {
            if ((this.GetFileSizeKSACompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetFileSizeKSACompleted(this, new GetFileSizeKSACompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadKSF", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadKSF(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("UploadKSF", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void UploadKSFAsync(string aLogonXml, string aArgument) {
            this.UploadKSFAsync(aLogonXml, aArgument, null);
        }
        
        public void UploadKSFAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.UploadKSFOperationCompleted == null)) {
                this.UploadKSFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadKSFOperationCompleted);
            }
            this.InvokeAsync("UploadKSF", new object[] {
                        aLogonXml,
                        aArgument}, this.UploadKSFOperationCompleted, userState);
        }
        
        private void OnUploadKSFOperationCompleted(object arg) {
            if ((this.UploadKSFCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.UploadKSFCompleted(this, new UploadKSFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFileSizeKSF", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFileSizeKSF(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("GetFileSizeKSF", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void GetFileSizeKSFAsync(string aLogonXml, string aArgument) {
            this.GetFileSizeKSFAsync(aLogonXml, aArgument, null);
        }
        
        public void GetFileSizeKSFAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.GetFileSizeKSFOperationCompleted == null)) {
                this.GetFileSizeKSFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileSizeKSFOperationCompleted);
            }
            this.InvokeAsync("GetFileSizeKSF", new object[] {
                        aLogonXml,
                        aArgument}, this.GetFileSizeKSFOperationCompleted, userState);
        }
        
        private void OnGetFileSizeKSFOperationCompleted(object arg) {
            if ((this.GetFileSizeKSFCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetFileSizeKSFCompleted(this, new GetFileSizeKSFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadKSD", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UploadKSD(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("UploadKSD", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void UploadKSDAsync(string aLogonXml, string aArgument) {
            this.UploadKSDAsync(aLogonXml, aArgument, null);
        }
        
        public void UploadKSDAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.UploadKSDOperationCompleted == null)) {
                this.UploadKSDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadKSDOperationCompleted);
            }
            this.InvokeAsync("UploadKSD", new object[] {
                        aLogonXml,
                        aArgument}, this.UploadKSDOperationCompleted, userState);
        }
        
        private void OnUploadKSDOperationCompleted(object arg) {
            if ((this.UploadKSDCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.UploadKSDCompleted(this, new UploadKSDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFileSizeKSD", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFileSizeKSD(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("GetFileSizeKSD", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void GetFileSizeKSDAsync(string aLogonXml, string aArgument) {
            this.GetFileSizeKSDAsync(aLogonXml, aArgument, null);
        }
        
        public void GetFileSizeKSDAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.GetFileSizeKSDOperationCompleted == null)) {
                this.GetFileSizeKSDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileSizeKSDOperationCompleted);
            }
            this.InvokeAsync("GetFileSizeKSD", new object[] {
                        aLogonXml,
                        aArgument}, this.GetFileSizeKSDOperationCompleted, userState);
        }
        
        private void OnGetFileSizeKSDOperationCompleted(object arg) {
            if ((this.GetFileSizeKSDCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetFileSizeKSDCompleted(this, new GetFileSizeKSDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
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
}
