namespace LorraVan.Business.epcvOnline {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="epcvOnlineServiceSoap", Namespace="http://tempuri.org/")]
    public class epcvOnlineService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback branerexGetParameterOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindSimilarOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetDuplicateInquiriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetAFISMappingOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetAFISInputOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetClientTreeOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetAgentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetClientPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetCountriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetItemTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetTablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetItemTypeGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetAddInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetRequestsOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetRequestOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetRequestPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetAgentNotificationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMetaInputOperationCompleted;
        
        private System.Threading.SendOrPostCallback branerexGetPrerequisitesOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public epcvOnlineService() {
            this.Url = global::LorraVan.Business.Properties.Settings.Default.SmartUtils_epcvOnline_epcvOnlineService;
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
        
        public event branerexGetParameterCompletedEventHandler branerexGetParameterCompleted;
        
        public event FindSimilarCompletedEventHandler FindSimilarCompleted;
        
        public event branerexGetDuplicateInquiriesCompletedEventHandler branerexGetDuplicateInquiriesCompleted;
        
        public event branerexGetAFISMappingCompletedEventHandler branerexGetAFISMappingCompleted;
        
        public event branerexGetAFISInputCompletedEventHandler branerexGetAFISInputCompleted;
        
        public event branerexGetClientTreeCompletedEventHandler branerexGetClientTreeCompleted;
        
        public event branerexGetAgentsCompletedEventHandler branerexGetAgentsCompleted;
        
        public event branerexGetClientPropertiesCompletedEventHandler branerexGetClientPropertiesCompleted;
        
        public event branerexGetCountriesCompletedEventHandler branerexGetCountriesCompleted;
        
        public event branerexGetItemTypesCompletedEventHandler branerexGetItemTypesCompleted;
        
        public event branerexGetTablesCompletedEventHandler branerexGetTablesCompleted;
        
        public event branerexGetItemTypeGroupsCompletedEventHandler branerexGetItemTypeGroupsCompleted;
        
        public event branerexGetAddInfoCompletedEventHandler branerexGetAddInfoCompleted;
        
        public event branerexGetRequestsCompletedEventHandler branerexGetRequestsCompleted;
        
        public event branerexGetRequestCompletedEventHandler branerexGetRequestCompleted;
        
        public event branerexGetRequestPropertiesCompletedEventHandler branerexGetRequestPropertiesCompleted;
        
        public event branerexGetAgentNotificationsCompletedEventHandler branerexGetAgentNotificationsCompleted;
        
        public event GetMetaInputCompletedEventHandler GetMetaInputCompleted;
        
        public event branerexGetPrerequisitesCompletedEventHandler branerexGetPrerequisitesCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexLogin(string aLogonXml) {
            object[] results = this.Invoke("branerexLogin", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetGreeting", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetGreeting() {
            object[] results = this.Invoke("GetGreeting", new object[0]);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexChangePassword", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexChangePassword(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexChangePassword", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetParameter", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetParameter(string aLogonXml) {
            object[] results = this.Invoke("branerexGetParameter", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetParameterAsync(string aLogonXml) {
            this.branerexGetParameterAsync(aLogonXml, null);
        }
        
        public void branerexGetParameterAsync(string aLogonXml, object userState) {
            if ((this.branerexGetParameterOperationCompleted == null)) {
                this.branerexGetParameterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetParameterOperationCompleted);
            }
            this.InvokeAsync("branerexGetParameter", new object[] {
                        aLogonXml}, this.branerexGetParameterOperationCompleted, userState);
        }
        
        private void OnbranerexGetParameterOperationCompleted(object arg) {
            if ((this.branerexGetParameterCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetParameterCompleted(this, new branerexGetParameterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/FindSimilar", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string FindSimilar(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("FindSimilar", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void FindSimilarAsync(string aLogonXml, string aArgument) {
            this.FindSimilarAsync(aLogonXml, aArgument, null);
        }
        
        public void FindSimilarAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.FindSimilarOperationCompleted == null)) {
                this.FindSimilarOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindSimilarOperationCompleted);
            }
            this.InvokeAsync("FindSimilar", new object[] {
                        aLogonXml,
                        aArgument}, this.FindSimilarOperationCompleted, userState);
        }
        
        private void OnFindSimilarOperationCompleted(object arg) {
            if ((this.FindSimilarCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.FindSimilarCompleted(this, new FindSimilarCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetDuplicateInquiries", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetDuplicateInquiries(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexGetDuplicateInquiries", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void branerexGetDuplicateInquiriesAsync(string aLogonXml, string aArgument) {
            this.branerexGetDuplicateInquiriesAsync(aLogonXml, aArgument, null);
        }
        
        public void branerexGetDuplicateInquiriesAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.branerexGetDuplicateInquiriesOperationCompleted == null)) {
                this.branerexGetDuplicateInquiriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetDuplicateInquiriesOperationCompleted);
            }
            this.InvokeAsync("branerexGetDuplicateInquiries", new object[] {
                        aLogonXml,
                        aArgument}, this.branerexGetDuplicateInquiriesOperationCompleted, userState);
        }
        
        private void OnbranerexGetDuplicateInquiriesOperationCompleted(object arg) {
            if ((this.branerexGetDuplicateInquiriesCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetDuplicateInquiriesCompleted(this, new branerexGetDuplicateInquiriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetAFISMapping", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetAFISMapping(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexGetAFISMapping", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void branerexGetAFISMappingAsync(string aLogonXml, string aArgument) {
            this.branerexGetAFISMappingAsync(aLogonXml, aArgument, null);
        }
        
        public void branerexGetAFISMappingAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.branerexGetAFISMappingOperationCompleted == null)) {
                this.branerexGetAFISMappingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetAFISMappingOperationCompleted);
            }
            this.InvokeAsync("branerexGetAFISMapping", new object[] {
                        aLogonXml,
                        aArgument}, this.branerexGetAFISMappingOperationCompleted, userState);
        }
        
        private void OnbranerexGetAFISMappingOperationCompleted(object arg) {
            if ((this.branerexGetAFISMappingCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetAFISMappingCompleted(this, new branerexGetAFISMappingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetAFISInput", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetAFISInput(string aLogonXml) {
            object[] results = this.Invoke("branerexGetAFISInput", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetAFISInputAsync(string aLogonXml) {
            this.branerexGetAFISInputAsync(aLogonXml, null);
        }
        
        public void branerexGetAFISInputAsync(string aLogonXml, object userState) {
            if ((this.branerexGetAFISInputOperationCompleted == null)) {
                this.branerexGetAFISInputOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetAFISInputOperationCompleted);
            }
            this.InvokeAsync("branerexGetAFISInput", new object[] {
                        aLogonXml}, this.branerexGetAFISInputOperationCompleted, userState);
        }
        
        private void OnbranerexGetAFISInputOperationCompleted(object arg) {
            if ((this.branerexGetAFISInputCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetAFISInputCompleted(this, new branerexGetAFISInputCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetClientTree", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetClientTree(string aLogonXml) {
            object[] results = this.Invoke("branerexGetClientTree", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetClientTreeAsync(string aLogonXml) {
            this.branerexGetClientTreeAsync(aLogonXml, null);
        }
        
        public void branerexGetClientTreeAsync(string aLogonXml, object userState) {
            if ((this.branerexGetClientTreeOperationCompleted == null)) {
                this.branerexGetClientTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetClientTreeOperationCompleted);
            }
            this.InvokeAsync("branerexGetClientTree", new object[] {
                        aLogonXml}, this.branerexGetClientTreeOperationCompleted, userState);
        }
        
        private void OnbranerexGetClientTreeOperationCompleted(object arg) {
            if ((this.branerexGetClientTreeCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetClientTreeCompleted(this, new branerexGetClientTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetAgents", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetAgents(string aLogonXml) {
            object[] results = this.Invoke("branerexGetAgents", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetAgentsAsync(string aLogonXml) {
            this.branerexGetAgentsAsync(aLogonXml, null);
        }
        
        public void branerexGetAgentsAsync(string aLogonXml, object userState) {
            if ((this.branerexGetAgentsOperationCompleted == null)) {
                this.branerexGetAgentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetAgentsOperationCompleted);
            }
            this.InvokeAsync("branerexGetAgents", new object[] {
                        aLogonXml}, this.branerexGetAgentsOperationCompleted, userState);
        }
        
        private void OnbranerexGetAgentsOperationCompleted(object arg) {
            if ((this.branerexGetAgentsCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetAgentsCompleted(this, new branerexGetAgentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetClientProperties", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetClientProperties(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexGetClientProperties", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void branerexGetClientPropertiesAsync(string aLogonXml, string aArgument) {
            this.branerexGetClientPropertiesAsync(aLogonXml, aArgument, null);
        }
        
        public void branerexGetClientPropertiesAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.branerexGetClientPropertiesOperationCompleted == null)) {
                this.branerexGetClientPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetClientPropertiesOperationCompleted);
            }
            this.InvokeAsync("branerexGetClientProperties", new object[] {
                        aLogonXml,
                        aArgument}, this.branerexGetClientPropertiesOperationCompleted, userState);
        }
        
        private void OnbranerexGetClientPropertiesOperationCompleted(object arg) {
            if ((this.branerexGetClientPropertiesCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetClientPropertiesCompleted(this, new branerexGetClientPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexPutAgent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexPutAgent(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexPutAgent", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetAgentList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetAgentList(string aLogonXml) {
            object[] results = this.Invoke("branerexGetAgentList", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetAgent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetAgent(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexGetAgent", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetCountries", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetCountries(string aLogonXml) {
            object[] results = this.Invoke("branerexGetCountries", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetCountriesAsync(string aLogonXml) {
            this.branerexGetCountriesAsync(aLogonXml, null);
        }
        
        public void branerexGetCountriesAsync(string aLogonXml, object userState) {
            if ((this.branerexGetCountriesOperationCompleted == null)) {
                this.branerexGetCountriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetCountriesOperationCompleted);
            }
            this.InvokeAsync("branerexGetCountries", new object[] {
                        aLogonXml}, this.branerexGetCountriesOperationCompleted, userState);
        }
        
        private void OnbranerexGetCountriesOperationCompleted(object arg) {
            if ((this.branerexGetCountriesCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetCountriesCompleted(this, new branerexGetCountriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetItemTypes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetItemTypes(string aLogonXml) {
            object[] results = this.Invoke("branerexGetItemTypes", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetItemTypesAsync(string aLogonXml) {
            this.branerexGetItemTypesAsync(aLogonXml, null);
        }
        
        public void branerexGetItemTypesAsync(string aLogonXml, object userState) {
            if ((this.branerexGetItemTypesOperationCompleted == null)) {
                this.branerexGetItemTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetItemTypesOperationCompleted);
            }
            this.InvokeAsync("branerexGetItemTypes", new object[] {
                        aLogonXml}, this.branerexGetItemTypesOperationCompleted, userState);
        }
        
        private void OnbranerexGetItemTypesOperationCompleted(object arg) {
            if ((this.branerexGetItemTypesCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetItemTypesCompleted(this, new branerexGetItemTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetTables", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetTables(string aLogonXml) {
            object[] results = this.Invoke("branerexGetTables", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetTablesAsync(string aLogonXml) {
            this.branerexGetTablesAsync(aLogonXml, null);
        }
        
        public void branerexGetTablesAsync(string aLogonXml, object userState) {
            if ((this.branerexGetTablesOperationCompleted == null)) {
                this.branerexGetTablesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetTablesOperationCompleted);
            }
            this.InvokeAsync("branerexGetTables", new object[] {
                        aLogonXml}, this.branerexGetTablesOperationCompleted, userState);
        }
        
        private void OnbranerexGetTablesOperationCompleted(object arg) {
            if ((this.branerexGetTablesCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetTablesCompleted(this, new branerexGetTablesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetItemTypeGroups", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetItemTypeGroups(string aLogonXml) {
            object[] results = this.Invoke("branerexGetItemTypeGroups", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetItemTypeGroupsAsync(string aLogonXml) {
            this.branerexGetItemTypeGroupsAsync(aLogonXml, null);
        }
        
        public void branerexGetItemTypeGroupsAsync(string aLogonXml, object userState) {
            if ((this.branerexGetItemTypeGroupsOperationCompleted == null)) {
                this.branerexGetItemTypeGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetItemTypeGroupsOperationCompleted);
            }
            this.InvokeAsync("branerexGetItemTypeGroups", new object[] {
                        aLogonXml}, this.branerexGetItemTypeGroupsOperationCompleted, userState);
        }
        
        private void OnbranerexGetItemTypeGroupsOperationCompleted(object arg) {
            if ((this.branerexGetItemTypeGroupsCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetItemTypeGroupsCompleted(this, new branerexGetItemTypeGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetAddInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetAddInfo(string aLogonXml) {
            object[] results = this.Invoke("branerexGetAddInfo", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetAddInfoAsync(string aLogonXml) {
            this.branerexGetAddInfoAsync(aLogonXml, null);
        }
        
        public void branerexGetAddInfoAsync(string aLogonXml, object userState) {
            if ((this.branerexGetAddInfoOperationCompleted == null)) {
                this.branerexGetAddInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetAddInfoOperationCompleted);
            }
            this.InvokeAsync("branerexGetAddInfo", new object[] {
                        aLogonXml}, this.branerexGetAddInfoOperationCompleted, userState);
        }
        
        private void OnbranerexGetAddInfoOperationCompleted(object arg) {
            if ((this.branerexGetAddInfoCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetAddInfoCompleted(this, new branerexGetAddInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetRequests", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetRequests(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexGetRequests", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void branerexGetRequestsAsync(string aLogonXml, string aArgument) {
            this.branerexGetRequestsAsync(aLogonXml, aArgument, null);
        }
        
        public void branerexGetRequestsAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.branerexGetRequestsOperationCompleted == null)) {
                this.branerexGetRequestsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetRequestsOperationCompleted);
            }
            this.InvokeAsync("branerexGetRequests", new object[] {
                        aLogonXml,
                        aArgument}, this.branerexGetRequestsOperationCompleted, userState);
        }
        
        private void OnbranerexGetRequestsOperationCompleted(object arg) {
            if ((this.branerexGetRequestsCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetRequestsCompleted(this, new branerexGetRequestsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetRequest", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetRequest(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexGetRequest", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void branerexGetRequestAsync(string aLogonXml, string aArgument) {
            this.branerexGetRequestAsync(aLogonXml, aArgument, null);
        }
        
        public void branerexGetRequestAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.branerexGetRequestOperationCompleted == null)) {
                this.branerexGetRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetRequestOperationCompleted);
            }
            this.InvokeAsync("branerexGetRequest", new object[] {
                        aLogonXml,
                        aArgument}, this.branerexGetRequestOperationCompleted, userState);
        }
        
        private void OnbranerexGetRequestOperationCompleted(object arg) {
            if ((this.branerexGetRequestCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetRequestCompleted(this, new branerexGetRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetRequestProperties", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetRequestProperties(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexGetRequestProperties", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void branerexGetRequestPropertiesAsync(string aLogonXml, string aArgument) {
            this.branerexGetRequestPropertiesAsync(aLogonXml, aArgument, null);
        }
        
        public void branerexGetRequestPropertiesAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.branerexGetRequestPropertiesOperationCompleted == null)) {
                this.branerexGetRequestPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetRequestPropertiesOperationCompleted);
            }
            this.InvokeAsync("branerexGetRequestProperties", new object[] {
                        aLogonXml,
                        aArgument}, this.branerexGetRequestPropertiesOperationCompleted, userState);
        }
        
        private void OnbranerexGetRequestPropertiesOperationCompleted(object arg) {
            if ((this.branerexGetRequestPropertiesCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetRequestPropertiesCompleted(this, new branerexGetRequestPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexRequestReport", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexRequestReport(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexRequestReport", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexCloneRequest", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexCloneRequest(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexCloneRequest", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetRequestRedirect", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetRequestRedirect(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexGetRequestRedirect", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetAgentNotifications", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetAgentNotifications(string aLogonXml) {
            object[] results = this.Invoke("branerexGetAgentNotifications", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetAgentNotificationsAsync(string aLogonXml) {
            this.branerexGetAgentNotificationsAsync(aLogonXml, null);
        }
        
        public void branerexGetAgentNotificationsAsync(string aLogonXml, object userState) {
            if ((this.branerexGetAgentNotificationsOperationCompleted == null)) {
                this.branerexGetAgentNotificationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetAgentNotificationsOperationCompleted);
            }
            this.InvokeAsync("branerexGetAgentNotifications", new object[] {
                        aLogonXml}, this.branerexGetAgentNotificationsOperationCompleted, userState);
        }
        
        private void OnbranerexGetAgentNotificationsOperationCompleted(object arg) {
            if ((this.branerexGetAgentNotificationsCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetAgentNotificationsCompleted(this, new branerexGetAgentNotificationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexPutAgentNotification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexPutAgentNotification(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("branerexPutAgentNotification", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMetaInput", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMetaInput(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("GetMetaInput", new object[] {
                        aLogonXml,
                        aArgument});
            return ((string)(results[0]));
        }
        
        public void GetMetaInputAsync(string aLogonXml, string aArgument) {
            this.GetMetaInputAsync(aLogonXml, aArgument, null);
        }
        
        public void GetMetaInputAsync(string aLogonXml, string aArgument, object userState) {
            if ((this.GetMetaInputOperationCompleted == null)) {
                this.GetMetaInputOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMetaInputOperationCompleted);
            }
            this.InvokeAsync("GetMetaInput", new object[] {
                        aLogonXml,
                        aArgument}, this.GetMetaInputOperationCompleted, userState);
        }
        
        private void OnGetMetaInputOperationCompleted(object arg) {
            if ((this.GetMetaInputCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetMetaInputCompleted(this, new GetMetaInputCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/branerexGetPrerequisites", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string branerexGetPrerequisites(string aLogonXml) {
            object[] results = this.Invoke("branerexGetPrerequisites", new object[] {
                        aLogonXml});
            return ((string)(results[0]));
        }
        
        public void branerexGetPrerequisitesAsync(string aLogonXml) {
            this.branerexGetPrerequisitesAsync(aLogonXml, null);
        }
        
        public void branerexGetPrerequisitesAsync(string aLogonXml, object userState) {
            if ((this.branerexGetPrerequisitesOperationCompleted == null)) {
                this.branerexGetPrerequisitesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbranerexGetPrerequisitesOperationCompleted);
            }
            this.InvokeAsync("branerexGetPrerequisites", new object[] {
                        aLogonXml}, this.branerexGetPrerequisitesOperationCompleted, userState);
        }
        
        private void OnbranerexGetPrerequisitesOperationCompleted(object arg) {
            if ((this.branerexGetPrerequisitesCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.branerexGetPrerequisitesCompleted(this, new branerexGetPrerequisitesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPrepaidPoolTotals", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPrepaidPoolTotals(string aLogonXml, string aArgument) {
            object[] results = this.Invoke("GetPrepaidPoolTotals", new object[] {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetParameterCompletedEventHandler(object sender, branerexGetParameterCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetParameterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetParameterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FindSimilarCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal FindSimilarCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetDuplicateInquiriesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetDuplicateInquiriesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetAFISMappingCompletedEventHandler(object sender, branerexGetAFISMappingCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetAFISMappingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetAFISMappingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetAFISInputCompletedEventHandler(object sender, branerexGetAFISInputCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetAFISInputCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetAFISInputCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetClientTreeCompletedEventHandler(object sender, branerexGetClientTreeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetClientTreeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetClientTreeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetAgentsCompletedEventHandler(object sender, branerexGetAgentsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetAgentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetAgentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetClientPropertiesCompletedEventHandler(object sender, branerexGetClientPropertiesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetClientPropertiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetClientPropertiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetCountriesCompletedEventHandler(object sender, branerexGetCountriesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetCountriesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetCountriesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetItemTypesCompletedEventHandler(object sender, branerexGetItemTypesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetItemTypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetItemTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetTablesCompletedEventHandler(object sender, branerexGetTablesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetTablesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetTablesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetItemTypeGroupsCompletedEventHandler(object sender, branerexGetItemTypeGroupsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetItemTypeGroupsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetItemTypeGroupsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetAddInfoCompletedEventHandler(object sender, branerexGetAddInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetAddInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetAddInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetRequestsCompletedEventHandler(object sender, branerexGetRequestsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetRequestsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetRequestsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetRequestCompletedEventHandler(object sender, branerexGetRequestCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetRequestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetRequestPropertiesCompletedEventHandler(object sender, branerexGetRequestPropertiesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetRequestPropertiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetRequestPropertiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetAgentNotificationsCompletedEventHandler(object sender, branerexGetAgentNotificationsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetAgentNotificationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetAgentNotificationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void GetMetaInputCompletedEventHandler(object sender, GetMetaInputCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMetaInputCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMetaInputCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void branerexGetPrerequisitesCompletedEventHandler(object sender, branerexGetPrerequisitesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class branerexGetPrerequisitesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal branerexGetPrerequisitesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
