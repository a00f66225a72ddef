namespace XSystem.Update.Checker {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using XSystem.Update.Properties;
    using XSystem.Update;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public CheckForNewVersionInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CheckForNewVersionInfo)(this.results[0]));
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CheckForNewVersionSoap", Namespace="http://www.vendor.example/")]
    public class CheckForNewVersion : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private System.Threading.SendOrPostCallback CheckOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        public CheckForNewVersion() {
            this.Url = global::XSystem.Update.Properties.Settings.Default.XSystem_Update_Checker_CheckForNewVersion;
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

        /// <remarks/>
        public event CheckCompletedEventHandler CheckCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/Check", RequestNamespace="http://www.vendor.example/", ResponseNamespace="http://www.vendor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CheckForNewVersionInfo Check(int fileVersionID) {
            object[] results = this.Invoke(TextDecoder.DecodeBase64String("QwBoAGUAYwBrAA=="), new object[] {
                        fileVersionID});
            return ((CheckForNewVersionInfo)(results[0]));
        }
        
        /// <remarks/>
        public void CheckAsync(int fileVersionID) {
            this.CheckAsync(fileVersionID, null);
        }
        
        /// <remarks/>
        public void CheckAsync(int fileVersionID, object userState) {
            if ((this.CheckOperationCompleted == null)) {
                this.CheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckOperationCompleted);
            }
            this.InvokeAsync(TextDecoder.DecodeBase64String("QwBoAGUAYwBrAA=="), new object[] {
                        fileVersionID}, this.CheckOperationCompleted, userState);
        }
        
        private void OnCheckOperationCompleted(object arg) {
            if ((this.CheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckCompleted(this, new CheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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
                        && (string.Compare(wsUri.Host, TextDecoder.DecodeBase64String(""), StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/")]
    public class CheckForNewVersionInfo {
        
        private string newFileUrlField;
        
        private string newVersionField;
        
        private int currentFileVersionIDField;
        
        private string currentVersionField;
        
        private string currentDeveloperMessageField;
        
        private Priority currentDeveloperMessagePriorityField;
        
        private string nameField;
        
        public string NewFileUrl {
            get {
                return this.newFileUrlField;
            }
            set {
                this.newFileUrlField = value;
            }
        }
        
        public string NewVersion {
            get {
                return this.newVersionField;
            }
            set {
                this.newVersionField = value;
            }
        }
        
        public int CurrentFileVersionID {
            get {
                return this.currentFileVersionIDField;
            }
            set {
                this.currentFileVersionIDField = value;
            }
        }
        
        public string CurrentVersion {
            get {
                return this.currentVersionField;
            }
            set {
                this.currentVersionField = value;
            }
        }
        
        public string CurrentDeveloperMessage {
            get {
                return this.currentDeveloperMessageField;
            }
            set {
                this.currentDeveloperMessageField = value;
            }
        }
        
        public Priority CurrentDeveloperMessagePriority {
            get {
                return this.currentDeveloperMessagePriorityField;
            }
            set {
                this.currentDeveloperMessagePriorityField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
