namespace FormsService
{
    using System;

    using System.ServiceModel;
    using System.Collections.Generic;
    using FormsService.Model;
    using System.Xml.Serialization;
    using System.Reflection;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://formsservice.com/2012/08")]
    public interface IFormsService
    {
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "SessionGet", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
         [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action="SessionGetServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://formsservice.com/2012/08")]
        System.IAsyncResult BeginSessionGet(string clientId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        Guid EndSessionGet(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "Login", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "LoginServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginLogin(System.Guid sessionId, string username, string password, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        FormsService.Model.User EndLogin(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "Logout", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "LogoutServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginLogout(System.Guid sessionId, Dictionary<string,string> parameters, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        void EndLogout(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "CheckUserExists", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "CheckUserExistsServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginCheckUserExists(System.Guid sessionId, string username, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        bool EndCheckUserExists(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "MessageList", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "MessageListServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginMessageList(System.Guid sessionId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        FormsService.Model.MessageHeader[] EndMessageList(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "MessageSearch", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "MessageSearchServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginMessageSearch(System.Guid sessionId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        FormsService.Model.MessageHeader[] EndMessageSearch(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "MessageGet", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "MessageGetServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginMessageGet(System.Guid sessionId, System.Guid messageId, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        FormsService.Model.Message EndMessageGet(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "MessageSend", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "MessageSendServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginMessageSend(System.Guid sessionId, FormsService.Model.Message message, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        void EndMessageSend(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "MessageDelete", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "MessageDeleteServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginMessageDelete(System.Guid sessionId, System.Guid messageId, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        void EndMessageDelete(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "ConfigurationPackageGet", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "ConfigurationPackageGetServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginConfigurationPackageGet(System.Guid sessionId, string id, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        FormsService.Model.ConfigurationPackage EndConfigurationPackageGet(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "DataQuery", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "DataQueryServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginDataQuery(System.Guid sessionId, string queryName, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        Dictionary<string, string> EndDataQuery(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "BinaryTransferDownloadDirect", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "BinaryTransferDownloadDirectServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginBinaryTransferDownloadDirect(System.Guid sessionId, FormsService.Model.BinaryFileHeader[] binaryFiles, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        System.Uri EndBinaryTransferDownloadDirect(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "BinaryTransferUploadDirect", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "BinaryTransferUploadDirectServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginBinaryTransferUploadDirect(System.Guid sessionId, FormsService.Model.TransferGroup transferGroup, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        System.Uri EndBinaryTransferUploadDirect(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "BinaryTransferUploadBegin", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "BinaryTransferUploadBeginServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginBinaryTransferUploadBegin(System.Guid sessionId, string transferTag, int blockCount, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        System.Guid EndBinaryTransferUploadBegin(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "BinaryTransferUpload", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "BinaryTransferUploadServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginBinaryTransferUpload(System.Guid sessionId, System.Guid transferId, int blockNumber, string md5, byte[] data, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        void EndBinaryTransferUpload(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "BinaryTransferUploadEnd", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "BinaryTransferUploadEndServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginBinaryTransferUploadEnd(System.Guid sessionId, System.Guid transferId, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        bool EndBinaryTransferUploadEnd(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "BinaryTransferUploadCheckMissing", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "BinaryTransferUploadCheckMissingServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginBinaryTransferUploadCheckMissing(System.Guid sessionId, System.Guid transferId, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        int[] EndBinaryTransferUploadCheckMissing(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "BinaryTransferDownloadBegin", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "BinaryTransferDownloadBeginServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginBinaryTransferDownloadBegin(System.Guid sessionId, string id, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        FormsService.Model.BinaryTransfer EndBinaryTransferDownloadBegin(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "BinaryTransferDownload", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "BinaryTransferDownloadServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginBinaryTransferDownload(System.Guid sessionId, System.Guid transferId, int blockNumber, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        byte[] EndBinaryTransferDownload(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "BinaryTransferDownloadEnd", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "BinaryTransferDownloadEndServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginBinaryTransferDownloadEnd(System.Guid sessionId, System.Guid transferId, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        void EndBinaryTransferDownloadEnd(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "CreateResetRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "CreateResetRequestServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginCreateResetRequest(string clientId, string username, string requestText, System.AsyncCallback callback, object asyncState);
        
        /// <remarks/>
        FormsService.Model.ResetRequest EndCreateResetRequest(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "CheckResetRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "CheckResetRequestServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginCheckResetRequest(System.Guid requestId, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        FormsService.Model.ResetRequest EndCheckResetRequest(System.IAsyncResult result);

        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "CancelResetRequest", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(FormsService.Model.ServiceFaultException), Action = "CancelResetRequestServiceFaultExceptionFault", Name = "ServiceFaultException", Namespace = "http://formsservice.com/2012/08")]
        System.IAsyncResult BeginCancelResetRequest(System.Guid requestId, System.AsyncCallback callback, object asyncState);

        /// <remarks/>
        FormsService.Model.ResetRequest EndCancelResetRequest(System.IAsyncResult result);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://formsservice.com/2012/08")]

    [XmlRoot("SessionGetRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class SessionGetRequest {

        private string clientIdField;

        private System.Collections.Generic.Dictionary<string, string> parametersField;

        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Collections.Generic.Dictionary<string, string> parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }

        public SessionGetRequest() {
            this.clientIdField = "";
            this.parametersField = new Dictionary<string, string>();
        }

        public SessionGetRequest(string clientId, Dictionary<string,string> parameters) {
            this.clientIdField = clientId;
            this.parametersField = parameters;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("SessionGetResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class SessionGetResponse {

        private System.Guid sessionGetResultField;
        
        public SessionGetResponse() {

        }

        /// <remarks/>
        public System.Guid SessionGetResult {
            get {
                return this.sessionGetResultField;
            }
            set {
                this.sessionGetResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("LoginRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class LoginRequest {

        private System.Guid sessionIdField;

        private string usernameField;

        private string passwordField;

        private Dictionary<string, string> parametersField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        public Dictionary<string, string> parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("LoginResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class LoginResponse {

        private User userField;

        /// <remarks/>
        public User User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("LogoutRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class LogoutRequest {

        private System.Guid sessionIdField;

        private Dictionary<string, string> parametersField;

        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }

        /// <remarks/>
        public Dictionary<string, string> parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("LogoutResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class LogoutResponse {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("CheckUserExistsRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class CheckUserExistsRequest {

        private System.Guid sessionIdField;

        private string usernameField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("CheckUserExistsResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class CheckUserExistsResponse {

        private bool checkUserExistsResultField;
        
        /// <remarks/>
        public bool CheckUserExistsResult {
            get {
                return this.checkUserExistsResultField;
            }
            set {
                this.checkUserExistsResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("MessageListRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class MessageListRequest {

        private System.Guid sessionIdField;

        private Dictionary<string, string> parametersField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }

        /// <remarks/>
        public Dictionary<string, string> parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("MessageListResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class MessageListResponse {

        private MessageHeader[] messageListResultsField;
        
        /// <remarks/>
        public MessageHeader[] MessageListResult {
            get {
                return this.messageListResultsField;
            }
            set {
                this.messageListResultsField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("MessageSearchRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class MessageSearchRequest {

        private System.Guid sessionIdField;

        private Dictionary<string, string> parametersField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }

        /// <remarks/>
        public Dictionary<string, string> parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("MessageSearchResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class MessageSearchResponse {

        private MessageHeader[] messageSearchResultField;
        
        /// <remarks/>
        public MessageHeader[] MessageSearchResult {
            get {
                return this.messageSearchResultField;
            }
            set {
                this.messageSearchResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("MessageGetRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class MessageGetRequest {

        private System.Guid sessionIdField;

        private System.Guid messageIdField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid messageId {
            get {
                return this.messageIdField;
            }
            set {
                this.messageIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("MessageGetResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class MessageGetResponse {

        private Message messageField;
        
        /// <remarks/>
        public Message Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("MessageSendRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class MessageSendRequest {

        private System.Guid sessionIdField;

        private Message messageField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public Message message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("MessageSendResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class MessageSendResponse {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("MessageDeleteRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class MessageDeleteRequest {

        private System.Guid sessionIdField;

        private System.Guid messageIdField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid messageId {
            get {
                return this.messageIdField;
            }
            set {
                this.messageIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("MessageDeleteResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class MessageDeleteResponse {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("ConfigurationPackageGetRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class ConfigurationPackageGetRequest {

        private System.Guid sessionIdField;

        private string iField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public string id {
            get {
                return this.iField;
            }
            set {
                this.iField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("ConfigurationPackageGetResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class ConfigurationPackageGetResponse {

        private ConfigurationPackage configurationPackageGetResultField;
        
        /// <remarks/>
        public ConfigurationPackage ConfigurationPackageGetResult {
            get {
                return this.configurationPackageGetResultField;
            }
            set {
                this.configurationPackageGetResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("DataQueryRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class DataQueryRequest {

        private System.Guid sessionIdField;

        private string queryNameField;

        private Dictionary<string, string> parametersField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public string queryName {
            get {
                return this.queryNameField;
            }
            set {
                this.queryNameField = value;
            }
        }

        /// <remarks/>
        public Dictionary<string, string> parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("DataQueryResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class DataQueryResponse {

        private Dictionary<string, string> dataQueryResultField;
        
        /// <remarks/>
        public Dictionary<string, string> DataQueryResult {
            get {
                return this.dataQueryResultField;
            }
            set {
                this.dataQueryResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferDownloadDirectRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferDownloadDirectRequest {

        private System.Guid sessionIdField;

        private FormsService.Model.BinaryFileHeader[] binaryFilesField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }

        /// <remarks/>
        public FormsService.Model.BinaryFileHeader[] binaryFiles {
            get {
                return this.binaryFilesField;
            }
            set {
                this.binaryFilesField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferDownloadDirectResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferDownloadDirectResponse {

        private System.Uri binaryTransferDownloadDirectResultField;
        
        /// <remarks/>
        public System.Uri BinaryTransferDownloadDirectResult {
            get {
                return this.binaryTransferDownloadDirectResultField;
            }
            set {
                this.binaryTransferDownloadDirectResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferUploadDirectRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferUploadDirectRequest {

        private System.Guid sessionIdField;

        private FormsService.Model.TransferGroup transferGroupField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }

        /// <remarks/>
        public FormsService.Model.TransferGroup transferGroup {
            get {
                return this.transferGroupField;
            }
            set {
                this.transferGroupField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferUploadDirectResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferUploadDirectResponse {

        private System.Uri binaryTransferUploadDirectResultField;
        
        /// <remarks/>
        public System.Uri BinaryTransferUploadDirectResult {
            get {
                return this.binaryTransferUploadDirectResultField;
            }
            set {
                this.binaryTransferUploadDirectResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferUploadBeginRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferUploadBeginRequest {

        private System.Guid sessionIdField;

        private string transferTagField;

        private int blockCountField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public string transferTag {
            get {
                return this.transferTagField;
            }
            set {
                this.transferTagField = value;
            }
        }
        
        /// <remarks/>
        public int blockCount {
            get {
                return this.blockCountField;
            }
            set {
                this.blockCountField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferUploadBeginResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferUploadBeginResponse {

        private System.Guid binaryTransferUploadBeginResultField;
        
        /// <remarks/>
        public System.Guid BinaryTransferUploadBeginResult {
            get {
                return this.binaryTransferUploadBeginResultField;
            }
            set {
                this.binaryTransferUploadBeginResultField = value;
            }
        }
    }


    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferUploadRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferUploadRequest {

        private System.Guid sessionIdField;

        private System.Guid transferIdField;

        private int blockNumberField;

        private string md5Field;

        private byte[] dataField;

        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }

        /// <remarks/>
        public System.Guid transferId {
            get {
                return this.transferIdField;
            }
            set {
                this.transferIdField = value;
            }
        }

        /// <remarks/>
        public int blockNumber {
            get {
                return this.blockNumberField;
            }
            set {
                this.blockNumberField = value;
            }
        }
        
        /// <remarks/>
        public string md5 {
            get {
                return this.md5Field;
            }
            set {
                this.md5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferUploadResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferUploadResponse {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferUploadEndRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferUploadEndRequest {

        private System.Guid sessionIdField;

        private System.Guid transferIdField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid transferId {
            get {
                return this.transferIdField;
            }
            set {
                this.transferIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferUploadEndResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferUploadEndResponse {

        private bool binaryTransferUploadEndResultField;
        
        /// <remarks/>
        public bool BinaryTransferUploadEndResult {
            get {
                return this.binaryTransferUploadEndResultField;
            }
            set {
                this.binaryTransferUploadEndResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferUploadCheckMissingRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferUploadCheckMissingRequest {

        private System.Guid sessionIdField;

        private System.Guid transferIdField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid transferId {
            get {
                return this.transferIdField;
            }
            set {
                this.transferIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferUploadCheckMissingResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferUploadCheckMissingResponse {

        private int[] binaryTransferUploadCheckMissingResultField;
        
        /// <remarks/>
        public int[] BinaryTransferUploadCheckMissingResult {
            get {
                return this.binaryTransferUploadCheckMissingResultField;
            }
            set {
                this.binaryTransferUploadCheckMissingResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferDownloadBeginRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferDownloadBeginRequest {

        private System.Guid sessionIdField;

        private string iField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public string id {
            get {
                return this.iField;
            }
            set {
                this.iField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferDownloadBeginResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferDownloadBeginResponse {

        private BinaryTransfer binaryTransferDownloadBeginResultField;
        
        /// <remarks/>
        public BinaryTransfer BinaryTransferDownloadBeginResult {
            get {
                return this.binaryTransferDownloadBeginResultField;
            }
            set {
                this.binaryTransferDownloadBeginResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferDownloadRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferDownloadRequest {

        private System.Guid sessionIdField;

        private System.Guid transferIdField;

        private int blockNumberField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid transferId {
            get {
                return this.transferIdField;
            }
            set {
                this.transferIdField = value;
            }
        }
        
        /// <remarks/>
        public int blockNumber {
            get {
                return this.blockNumberField;
            }
            set {
                this.blockNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferDownloadResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferDownloadResponse {

        private byte[] binaryTransferDownloadResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] BinaryTransferDownloadResult {
            get {
                return this.binaryTransferDownloadResultField;
            }
            set {
                this.binaryTransferDownloadResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferDownloadEndRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferDownloadEndRequest {

        private System.Guid sessionIdField;

        private System.Guid transferIdField;
        
        /// <remarks/>
        public System.Guid sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid transferId {
            get {
                return this.transferIdField;
            }
            set {
                this.transferIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("BinaryTransferDownloadEndResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class BinaryTransferDownloadEndResponse {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("CreateResetRequestRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class CreateResetRequestRequest {

        private string clientIdField;

        private string usernameField;

        private string requestTextField;
        
        /// <remarks/>
        public string clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        /// <remarks/>
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public string requestText {
            get {
                return this.requestTextField;
            }
            set {
                this.requestTextField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("CreateResetRequestResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class CreateResetRequestResponse {

        private ResetRequest createResetRequestResultField;
        
        /// <remarks/>
        public ResetRequest CreateResetRequestResult {
            get {
                return this.createResetRequestResultField;
            }
            set {
                this.createResetRequestResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("CheckResetRequestRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class CheckResetRequestRequest {

        private System.Guid requestIdField;
        
        /// <remarks/>
        public System.Guid requestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("CheckResetRequestResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class CheckResetRequestResponse {

        private ResetRequest checkResetRequestResultField;
        
        /// <remarks/>
        public ResetRequest CheckResetRequestResult {
            get {
                return this.checkResetRequestResultField;
            }
            set {
                this.checkResetRequestResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("CancelResetRequestRequest", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class CancelResetRequestRequest {

        private System.Guid requestIdField;
        
        /// <remarks/>
        public System.Guid requestId {
            get {
                return this.requestIdField;
            }
            set {
                this.requestIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
 
    [XmlRoot("CancelResetRequestResponse", Namespace = "http://formsservice.com/2012/08", IsNullable = false)]
    public partial class CancelResetRequestResponse {

        private ResetRequest cancelResetRequestResultField;
        
        /// <remarks/>
        public ResetRequest CancelResetRequestResult {
            get {
                return this.cancelResetRequestResultField;
            }
            set {
                this.cancelResetRequestResultField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IFormsServiceChannel : IFormsService, System.ServiceModel.IClientChannel {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]

    public class FormsServiceClient : System.ServiceModel.ClientBase<IFormsService>, IFormsService {
        
        private BeginOperationDelegate onBeginSessionGetDelegate;
        
        private EndOperationDelegate onEndSessionGetDelegate;
        
        private System.Threading.SendOrPostCallback onSessionGetCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoginDelegate;
        
        private EndOperationDelegate onEndLoginDelegate;
        
        private System.Threading.SendOrPostCallback onLoginCompletedDelegate;
        
        private BeginOperationDelegate onBeginLogoutDelegate;
        
        private EndOperationDelegate onEndLogoutDelegate;
        
        private System.Threading.SendOrPostCallback onLogoutCompletedDelegate;
        
        private BeginOperationDelegate onBeginCheckUserExistsDelegate;
        
        private EndOperationDelegate onEndCheckUserExistsDelegate;
        
        private System.Threading.SendOrPostCallback onCheckUserExistsCompletedDelegate;
        
        private BeginOperationDelegate onBeginMessageListDelegate;
        
        private EndOperationDelegate onEndMessageListDelegate;
        
        private System.Threading.SendOrPostCallback onMessageListCompletedDelegate;
        
        private BeginOperationDelegate onBeginMessageSearchDelegate;
        
        private EndOperationDelegate onEndMessageSearchDelegate;
        
        private System.Threading.SendOrPostCallback onMessageSearchCompletedDelegate;
        
        private BeginOperationDelegate onBeginMessageGetDelegate;
        
        private EndOperationDelegate onEndMessageGetDelegate;
        
        private System.Threading.SendOrPostCallback onMessageGetCompletedDelegate;
        
        private BeginOperationDelegate onBeginMessageSendDelegate;
        
        private EndOperationDelegate onEndMessageSendDelegate;
        
        private System.Threading.SendOrPostCallback onMessageSendCompletedDelegate;
        
        private BeginOperationDelegate onBeginMessageDeleteDelegate;
        
        private EndOperationDelegate onEndMessageDeleteDelegate;
        
        private System.Threading.SendOrPostCallback onMessageDeleteCompletedDelegate;
        
        private BeginOperationDelegate onBeginConfigurationPackageGetDelegate;
        
        private EndOperationDelegate onEndConfigurationPackageGetDelegate;
        
        private System.Threading.SendOrPostCallback onConfigurationPackageGetCompletedDelegate;
        
        private BeginOperationDelegate onBeginDataQueryDelegate;
        
        private EndOperationDelegate onEndDataQueryDelegate;
        
        private System.Threading.SendOrPostCallback onDataQueryCompletedDelegate;
        
        private BeginOperationDelegate onBeginBinaryTransferDownloadDirectDelegate;
        
        private EndOperationDelegate onEndBinaryTransferDownloadDirectDelegate;
        
        private System.Threading.SendOrPostCallback onBinaryTransferDownloadDirectCompletedDelegate;
        
        private BeginOperationDelegate onBeginBinaryTransferUploadDirectDelegate;
        
        private EndOperationDelegate onEndBinaryTransferUploadDirectDelegate;
        
        private System.Threading.SendOrPostCallback onBinaryTransferUploadDirectCompletedDelegate;
        
        private BeginOperationDelegate onBeginBinaryTransferUploadBeginDelegate;
        
        private EndOperationDelegate onEndBinaryTransferUploadBeginDelegate;
        
        private System.Threading.SendOrPostCallback onBinaryTransferUploadBeginCompletedDelegate;
        
        private BeginOperationDelegate onBeginBinaryTransferUploadDelegate;
        
        private EndOperationDelegate onEndBinaryTransferUploadDelegate;
        
        private System.Threading.SendOrPostCallback onBinaryTransferUploadCompletedDelegate;
        
        private BeginOperationDelegate onBeginBinaryTransferUploadEndDelegate;
        
        private EndOperationDelegate onEndBinaryTransferUploadEndDelegate;
        
        private System.Threading.SendOrPostCallback onBinaryTransferUploadEndCompletedDelegate;
        
        private BeginOperationDelegate onBeginBinaryTransferUploadCheckMissingDelegate;
        
        private EndOperationDelegate onEndBinaryTransferUploadCheckMissingDelegate;
        
        private System.Threading.SendOrPostCallback onBinaryTransferUploadCheckMissingCompletedDelegate;
        
        private BeginOperationDelegate onBeginBinaryTransferDownloadBeginDelegate;
        
        private EndOperationDelegate onEndBinaryTransferDownloadBeginDelegate;
        
        private System.Threading.SendOrPostCallback onBinaryTransferDownloadBeginCompletedDelegate;
        
        private BeginOperationDelegate onBeginBinaryTransferDownloadDelegate;
        
        private EndOperationDelegate onEndBinaryTransferDownloadDelegate;
        
        private System.Threading.SendOrPostCallback onBinaryTransferDownloadCompletedDelegate;
        
        private BeginOperationDelegate onBeginBinaryTransferDownloadEndDelegate;
        
        private EndOperationDelegate onEndBinaryTransferDownloadEndDelegate;
        
        private System.Threading.SendOrPostCallback onBinaryTransferDownloadEndCompletedDelegate;
        
        private BeginOperationDelegate onBeginCreateResetRequestDelegate;
        
        private EndOperationDelegate onEndCreateResetRequestDelegate;
        
        private System.Threading.SendOrPostCallback onCreateResetRequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginCheckResetRequestDelegate;
        
        private EndOperationDelegate onEndCheckResetRequestDelegate;
        
        private System.Threading.SendOrPostCallback onCheckResetRequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginCancelResetRequestDelegate;
        
        private EndOperationDelegate onEndCancelResetRequestDelegate;
        
        private System.Threading.SendOrPostCallback onCancelResetRequestCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        public FormsServiceClient() {
        }

        public FormsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public FormsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public FormsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public FormsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <remarks/>
        public System.Net.CookieContainer CookieContainer
        {
            get
            {
                var cookieProvider = InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if (cookieProvider != null)
                {
                    return cookieProvider.CookieContainer;
                }
                else
                {
                    return null;   
                }
            }
            set
            {
                var cookieProvider = ((System.ServiceModel.Channels.IChannel)InnerChannel).GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if (cookieProvider != null)
                {
                    cookieProvider.CookieContainer = value;
                }
                else
                {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }

        /// <remarks/>
        public event System.EventHandler<SessionGetCompletedEventArgs> SessionGetCompleted;

        /// <remarks/>
        public event System.EventHandler<LoginCompletedEventArgs> LoginCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> LogoutCompleted;

        /// <remarks/>
        public event System.EventHandler<CheckUserExistsCompletedEventArgs> CheckUserExistsCompleted;

        /// <remarks/>
        public event System.EventHandler<MessageListCompletedEventArgs> MessageListCompleted;

        /// <remarks/>
        public event System.EventHandler<MessageSearchCompletedEventArgs> MessageSearchCompleted;

        /// <remarks/>
        public event System.EventHandler<MessageGetCompletedEventArgs> MessageGetCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> MessageSendCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> MessageDeleteCompleted;

        /// <remarks/>
        public event System.EventHandler<ConfigurationPackageGetCompletedEventArgs> ConfigurationPackageGetCompleted;

        /// <remarks/>
        public event System.EventHandler<DataQueryCompletedEventArgs> DataQueryCompleted;

        /// <remarks/>
        public event System.EventHandler<BinaryTransferDownloadDirectCompletedEventArgs> BinaryTransferDownloadDirectCompleted;

        /// <remarks/>
        public event System.EventHandler<BinaryTransferUploadDirectCompletedEventArgs> BinaryTransferUploadDirectCompleted;

        /// <remarks/>
        public event System.EventHandler<BinaryTransferUploadBeginCompletedEventArgs> BinaryTransferUploadBeginCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> BinaryTransferUploadCompleted;

        /// <remarks/>
        public event System.EventHandler<BinaryTransferUploadEndCompletedEventArgs> BinaryTransferUploadEndCompleted;

        /// <remarks/>
        public event System.EventHandler<BinaryTransferUploadCheckMissingCompletedEventArgs> BinaryTransferUploadCheckMissingCompleted;

        /// <remarks/>
        public event System.EventHandler<BinaryTransferDownloadBeginCompletedEventArgs> BinaryTransferDownloadBeginCompleted;

        /// <remarks/>
        public event System.EventHandler<BinaryTransferDownloadCompletedEventArgs> BinaryTransferDownloadCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> BinaryTransferDownloadEndCompleted;

        /// <remarks/>
        public event System.EventHandler<CreateResetRequestCompletedEventArgs> CreateResetRequestCompleted;

        /// <remarks/>
        public event System.EventHandler<CheckResetRequestCompletedEventArgs> CheckResetRequestCompleted;

        /// <remarks/>
        public event System.EventHandler<CancelResetRequestCompletedEventArgs> CancelResetRequestCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IFormsService.BeginSessionGet(string clientId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSessionGet(clientId, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Guid IFormsService.EndSessionGet(System.IAsyncResult result) {
            return base.Channel.EndSessionGet(result);
        }

        private System.IAsyncResult OnBeginSessionGet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string clientId = ((string)(inValues[0]));
            Dictionary<string, string> parameters = ((Dictionary<string, string>)(inValues[1]));
            return ((IFormsService)(this)).BeginSessionGet(clientId, parameters, callback, asyncState);
        }
        
        private object[] OnEndSessionGet(System.IAsyncResult result) {
            Guid retVal = ((IFormsService)(this)).EndSessionGet(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSessionGetCompleted(object state) {
            if ((this.SessionGetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SessionGetCompleted(this, new SessionGetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SessionGetAsync(string clientId, Dictionary<string, string> parameters) {
            this.SessionGetAsync(clientId, parameters, null);
        }
        
        /// <remarks/>
        public void SessionGetAsync(string clientId, Dictionary<string, string> parameters, object userState) {
            if ((this.onBeginSessionGetDelegate == null)) {
                this.onBeginSessionGetDelegate = new BeginOperationDelegate(this.OnBeginSessionGet);
            }
            if ((this.onEndSessionGetDelegate == null)) {
                this.onEndSessionGetDelegate = new EndOperationDelegate(this.OnEndSessionGet);
            }
            if ((this.onSessionGetCompletedDelegate == null)) {
                this.onSessionGetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSessionGetCompleted);
            }
            base.InvokeAsync(this.onBeginSessionGetDelegate, new object[] {
                        clientId,
                        parameters}, this.onEndSessionGetDelegate, this.onSessionGetCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginLogin(System.Guid sessionId, string username, string password, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogin(sessionId, username, password, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         FormsService.Model.User IFormsService.EndLogin(System.IAsyncResult result) {
            return base.Channel.EndLogin(result);
        }
        
        private System.IAsyncResult OnBeginLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            string username = ((string)(inValues[1]));
            string password = ((string)(inValues[2]));
            Dictionary<string, string> parameters = ((Dictionary<string, string>)(inValues[3]));
            return ((IFormsService)(this)).BeginLogin(sessionId, username, password, parameters, callback, asyncState);
        }
        
        private object[] OnEndLogin(System.IAsyncResult result) {
            FormsService.Model.User retVal = ((IFormsService)(this)).EndLogin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoginCompleted(object state) {
            if ((this.LoginCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoginCompleted(this, new LoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoginAsync(System.Guid sessionId, string username, string password, Dictionary<string, string> parameters) {
            this.LoginAsync(sessionId, username, password, parameters, null);
        }
        
        /// <remarks/>
        public void LoginAsync(System.Guid sessionId, string username, string password, Dictionary<string, string> parameters, object userState) {
            if ((this.onBeginLoginDelegate == null)) {
                this.onBeginLoginDelegate = new BeginOperationDelegate(this.OnBeginLogin);
            }
            if ((this.onEndLoginDelegate == null)) {
                this.onEndLoginDelegate = new EndOperationDelegate(this.OnEndLogin);
            }
            if ((this.onLoginCompletedDelegate == null)) {
                this.onLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginCompleted);
            }
            base.InvokeAsync(this.onBeginLoginDelegate, new object[] {
                        sessionId,
                        username,
                        password,
                        parameters}, this.onEndLoginDelegate, this.onLoginCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginLogout(System.Guid sessionId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogout(sessionId, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         void IFormsService.EndLogout(System.IAsyncResult result) {
            base.Channel.EndLogout(result);
        }
        
        private System.IAsyncResult OnBeginLogout(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            Dictionary<string, string> parameters = ((Dictionary<string, string>)(inValues[1]));
            return ((IFormsService)(this)).BeginLogout(sessionId, parameters, callback, asyncState);
        }
        
        private object[] OnEndLogout(System.IAsyncResult result) {
            ((IFormsService)(this)).EndLogout(result);
            return null;
        }
        
        private void OnLogoutCompleted(object state) {
            if ((this.LogoutCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LogoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LogoutAsync(System.Guid sessionId, Dictionary<string, string> parameters) {
            this.LogoutAsync(sessionId, parameters, null);
        }
        
        /// <remarks/>
        public void LogoutAsync(System.Guid sessionId, Dictionary<string, string> parameters, object userState) {
            if ((this.onBeginLogoutDelegate == null)) {
                this.onBeginLogoutDelegate = new BeginOperationDelegate(this.OnBeginLogout);
            }
            if ((this.onEndLogoutDelegate == null)) {
                this.onEndLogoutDelegate = new EndOperationDelegate(this.OnEndLogout);
            }
            if ((this.onLogoutCompletedDelegate == null)) {
                this.onLogoutCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogoutCompleted);
            }
            base.InvokeAsync(this.onBeginLogoutDelegate, new object[] {
                        sessionId,
                        parameters}, this.onEndLogoutDelegate, this.onLogoutCompletedDelegate, userState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginCheckUserExists(System.Guid sessionId, string username, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckUserExists(sessionId, username, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         bool IFormsService.EndCheckUserExists(System.IAsyncResult result) {
            return base.Channel.EndCheckUserExists(result);
        }
        
        private System.IAsyncResult OnBeginCheckUserExists(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            string username = ((string)(inValues[1]));
            return ((IFormsService)(this)).BeginCheckUserExists(sessionId, username, callback, asyncState);
        }
        
        private object[] OnEndCheckUserExists(System.IAsyncResult result) {
            bool retVal = ((IFormsService)(this)).EndCheckUserExists(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckUserExistsCompleted(object state) {
            if ((this.CheckUserExistsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CheckUserExistsCompleted(this, new CheckUserExistsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CheckUserExistsAsync(System.Guid sessionId, string username) {
            this.CheckUserExistsAsync(sessionId, username, null);
        }
        
        /// <remarks/>
        public void CheckUserExistsAsync(System.Guid sessionId, string username, object userState) {
            if ((this.onBeginCheckUserExistsDelegate == null)) {
                this.onBeginCheckUserExistsDelegate = new BeginOperationDelegate(this.OnBeginCheckUserExists);
            }
            if ((this.onEndCheckUserExistsDelegate == null)) {
                this.onEndCheckUserExistsDelegate = new EndOperationDelegate(this.OnEndCheckUserExists);
            }
            if ((this.onCheckUserExistsCompletedDelegate == null)) {
                this.onCheckUserExistsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckUserExistsCompleted);
            }
            base.InvokeAsync(this.onBeginCheckUserExistsDelegate, new object[] {
                        sessionId,
                        username}, this.onEndCheckUserExistsDelegate, this.onCheckUserExistsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginMessageList(System.Guid sessionId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMessageList(sessionId, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         FormsService.Model.MessageHeader[] IFormsService.EndMessageList(System.IAsyncResult result) {
            return base.Channel.EndMessageList(result);
        }
        
        private System.IAsyncResult OnBeginMessageList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            Dictionary<string, string> parameters = ((Dictionary<string, string>)(inValues[1]));
            return ((IFormsService)(this)).BeginMessageList(sessionId, parameters, callback, asyncState);
        }
        
        private object[] OnEndMessageList(System.IAsyncResult result) {
            FormsService.Model.MessageHeader[] retVal = ((IFormsService)(this)).EndMessageList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnMessageListCompleted(object state) {
            if ((this.MessageListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MessageListCompleted(this, new MessageListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void MessageListAsync(System.Guid sessionId, Dictionary<string, string> parameters) {
            this.MessageListAsync(sessionId, parameters, null);
        }
        
        /// <remarks/>
        public void MessageListAsync(System.Guid sessionId, Dictionary<string, string> parameters, object userState) {
            if ((this.onBeginMessageListDelegate == null)) {
                this.onBeginMessageListDelegate = new BeginOperationDelegate(this.OnBeginMessageList);
            }
            if ((this.onEndMessageListDelegate == null)) {
                this.onEndMessageListDelegate = new EndOperationDelegate(this.OnEndMessageList);
            }
            if ((this.onMessageListCompletedDelegate == null)) {
                this.onMessageListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMessageListCompleted);
            }
            base.InvokeAsync(this.onBeginMessageListDelegate, new object[] {
                        sessionId,
                        parameters}, this.onEndMessageListDelegate, this.onMessageListCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginMessageSearch(System.Guid sessionId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMessageSearch(sessionId, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         FormsService.Model.MessageHeader[] IFormsService.EndMessageSearch(System.IAsyncResult result) {
            return base.Channel.EndMessageSearch(result);
        }
        
        private System.IAsyncResult OnBeginMessageSearch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            Dictionary<string, string> parameters = ((Dictionary<string, string>)(inValues[1]));
            return ((IFormsService)(this)).BeginMessageSearch(sessionId, parameters, callback, asyncState);
        }
        
        private object[] OnEndMessageSearch(System.IAsyncResult result) {
            FormsService.Model.MessageHeader[] retVal = ((IFormsService)(this)).EndMessageSearch(result);
            return new object[] {
                    retVal};
        }
        
        private void OnMessageSearchCompleted(object state) {
            if ((this.MessageSearchCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MessageSearchCompleted(this, new MessageSearchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void MessageSearchAsync(System.Guid sessionId, Dictionary<string, string> parameters) {
            this.MessageSearchAsync(sessionId, parameters, null);
        }
        
        /// <remarks/>
        public void MessageSearchAsync(System.Guid sessionId, Dictionary<string, string> parameters, object userState) {
            if ((this.onBeginMessageSearchDelegate == null)) {
                this.onBeginMessageSearchDelegate = new BeginOperationDelegate(this.OnBeginMessageSearch);
            }
            if ((this.onEndMessageSearchDelegate == null)) {
                this.onEndMessageSearchDelegate = new EndOperationDelegate(this.OnEndMessageSearch);
            }
            if ((this.onMessageSearchCompletedDelegate == null)) {
                this.onMessageSearchCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMessageSearchCompleted);
            }
            base.InvokeAsync(this.onBeginMessageSearchDelegate, new object[] {
                        sessionId,
                        parameters}, this.onEndMessageSearchDelegate, this.onMessageSearchCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginMessageGet(System.Guid sessionId, System.Guid messageId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMessageGet(sessionId, messageId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         FormsService.Model.Message IFormsService.EndMessageGet(System.IAsyncResult result) {
            return base.Channel.EndMessageGet(result);
        }
        
        private System.IAsyncResult OnBeginMessageGet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            System.Guid messageId = ((System.Guid)(inValues[1]));
            return ((IFormsService)(this)).BeginMessageGet(sessionId, messageId, callback, asyncState);
        }
        
        private object[] OnEndMessageGet(System.IAsyncResult result) {
            FormsService.Model.Message retVal = ((IFormsService)(this)).EndMessageGet(result);
            return new object[] {
                    retVal};
        }
        
        private void OnMessageGetCompleted(object state) {
            if ((this.MessageGetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MessageGetCompleted(this, new MessageGetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void MessageGetAsync(System.Guid sessionId, System.Guid messageId) {
            this.MessageGetAsync(sessionId, messageId, null);
        }
        
        /// <remarks/>
        public void MessageGetAsync(System.Guid sessionId, System.Guid messageId, object userState) {
            if ((this.onBeginMessageGetDelegate == null)) {
                this.onBeginMessageGetDelegate = new BeginOperationDelegate(this.OnBeginMessageGet);
            }
            if ((this.onEndMessageGetDelegate == null)) {
                this.onEndMessageGetDelegate = new EndOperationDelegate(this.OnEndMessageGet);
            }
            if ((this.onMessageGetCompletedDelegate == null)) {
                this.onMessageGetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMessageGetCompleted);
            }
            base.InvokeAsync(this.onBeginMessageGetDelegate, new object[] {
                        sessionId,
                        messageId}, this.onEndMessageGetDelegate, this.onMessageGetCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginMessageSend(System.Guid sessionId, FormsService.Model.Message message, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMessageSend(sessionId, message, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         void IFormsService.EndMessageSend(System.IAsyncResult result) {
            base.Channel.EndMessageSend(result);
        }
        
        private System.IAsyncResult OnBeginMessageSend(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            FormsService.Model.Message message = ((FormsService.Model.Message)(inValues[1]));
            return ((IFormsService)(this)).BeginMessageSend(sessionId, message, callback, asyncState);
        }
        
        private object[] OnEndMessageSend(System.IAsyncResult result) {
            ((IFormsService)(this)).EndMessageSend(result);
            return null;
        }
        
        private void OnMessageSendCompleted(object state) {
            if ((this.MessageSendCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MessageSendCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void MessageSendAsync(System.Guid sessionId, FormsService.Model.Message message) {
            this.MessageSendAsync(sessionId, message, null);
        }
        
        /// <remarks/>
        public void MessageSendAsync(System.Guid sessionId, FormsService.Model.Message message, object userState) {
            if ((this.onBeginMessageSendDelegate == null)) {
                this.onBeginMessageSendDelegate = new BeginOperationDelegate(this.OnBeginMessageSend);
            }
            if ((this.onEndMessageSendDelegate == null)) {
                this.onEndMessageSendDelegate = new EndOperationDelegate(this.OnEndMessageSend);
            }
            if ((this.onMessageSendCompletedDelegate == null)) {
                this.onMessageSendCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMessageSendCompleted);
            }
            base.InvokeAsync(this.onBeginMessageSendDelegate, new object[] {
                        sessionId,
                        message}, this.onEndMessageSendDelegate, this.onMessageSendCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginMessageDelete(System.Guid sessionId, System.Guid messageId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMessageDelete(sessionId, messageId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         void IFormsService.EndMessageDelete(System.IAsyncResult result) {
            base.Channel.EndMessageDelete(result);
        }
        
        private System.IAsyncResult OnBeginMessageDelete(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            System.Guid messageId = ((System.Guid)(inValues[1]));
            return ((IFormsService)(this)).BeginMessageDelete(sessionId, messageId, callback, asyncState);
        }
        
        private object[] OnEndMessageDelete(System.IAsyncResult result) {
            ((IFormsService)(this)).EndMessageDelete(result);
            return null;
        }
        
        private void OnMessageDeleteCompleted(object state) {
            if ((this.MessageDeleteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.MessageDeleteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void MessageDeleteAsync(System.Guid sessionId, System.Guid messageId) {
            this.MessageDeleteAsync(sessionId, messageId, null);
        }
        
        /// <remarks/>
        public void MessageDeleteAsync(System.Guid sessionId, System.Guid messageId, object userState) {
            if ((this.onBeginMessageDeleteDelegate == null)) {
                this.onBeginMessageDeleteDelegate = new BeginOperationDelegate(this.OnBeginMessageDelete);
            }
            if ((this.onEndMessageDeleteDelegate == null)) {
                this.onEndMessageDeleteDelegate = new EndOperationDelegate(this.OnEndMessageDelete);
            }
            if ((this.onMessageDeleteCompletedDelegate == null)) {
                this.onMessageDeleteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnMessageDeleteCompleted);
            }
            base.InvokeAsync(this.onBeginMessageDeleteDelegate, new object[] {
                        sessionId,
                        messageId}, this.onEndMessageDeleteDelegate, this.onMessageDeleteCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginConfigurationPackageGet(System.Guid sessionId, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginConfigurationPackageGet(sessionId, id, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         FormsService.Model.ConfigurationPackage IFormsService.EndConfigurationPackageGet(System.IAsyncResult result) {
            return base.Channel.EndConfigurationPackageGet(result);
        }
        
        private System.IAsyncResult OnBeginConfigurationPackageGet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            string id = ((string)(inValues[1]));
            return ((IFormsService)(this)).BeginConfigurationPackageGet(sessionId, id, callback, asyncState);
        }
        
        private object[] OnEndConfigurationPackageGet(System.IAsyncResult result) {
            FormsService.Model.ConfigurationPackage retVal = ((IFormsService)(this)).EndConfigurationPackageGet(result);
            return new object[] {
                    retVal};
        }
        
        private void OnConfigurationPackageGetCompleted(object state) {
            if ((this.ConfigurationPackageGetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ConfigurationPackageGetCompleted(this, new ConfigurationPackageGetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ConfigurationPackageGetAsync(System.Guid sessionId, string id) {
            this.ConfigurationPackageGetAsync(sessionId, id, null);
        }
        
        /// <remarks/>
        public void ConfigurationPackageGetAsync(System.Guid sessionId, string id, object userState) {
            if ((this.onBeginConfigurationPackageGetDelegate == null)) {
                this.onBeginConfigurationPackageGetDelegate = new BeginOperationDelegate(this.OnBeginConfigurationPackageGet);
            }
            if ((this.onEndConfigurationPackageGetDelegate == null)) {
                this.onEndConfigurationPackageGetDelegate = new EndOperationDelegate(this.OnEndConfigurationPackageGet);
            }
            if ((this.onConfigurationPackageGetCompletedDelegate == null)) {
                this.onConfigurationPackageGetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnConfigurationPackageGetCompleted);
            }
            base.InvokeAsync(this.onBeginConfigurationPackageGetDelegate, new object[] {
                        sessionId,
                        id}, this.onEndConfigurationPackageGetDelegate, this.onConfigurationPackageGetCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginDataQuery(System.Guid sessionId, string queryName, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDataQuery(sessionId, queryName, parameters, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         Dictionary<string, string> IFormsService.EndDataQuery(System.IAsyncResult result) {
            return base.Channel.EndDataQuery(result);
        }
        
        private System.IAsyncResult OnBeginDataQuery(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            string queryName = ((string)(inValues[1]));
            Dictionary<string, string> parameters = ((Dictionary<string, string>)(inValues[2]));
            return ((IFormsService)(this)).BeginDataQuery(sessionId, queryName, parameters, callback, asyncState);
        }
        
        private object[] OnEndDataQuery(System.IAsyncResult result) {
            Dictionary<string, string> retVal = ((IFormsService)(this)).EndDataQuery(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDataQueryCompleted(object state) {
            if ((this.DataQueryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DataQueryCompleted(this, new DataQueryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void DataQueryAsync(System.Guid sessionId, string queryName, Dictionary<string, string> parameters) {
            this.DataQueryAsync(sessionId, queryName, parameters, null);
        }
        
        /// <remarks/>
        public void DataQueryAsync(System.Guid sessionId, string queryName, Dictionary<string, string> parameters, object userState) {
            if ((this.onBeginDataQueryDelegate == null)) {
                this.onBeginDataQueryDelegate = new BeginOperationDelegate(this.OnBeginDataQuery);
            }
            if ((this.onEndDataQueryDelegate == null)) {
                this.onEndDataQueryDelegate = new EndOperationDelegate(this.OnEndDataQuery);
            }
            if ((this.onDataQueryCompletedDelegate == null)) {
                this.onDataQueryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDataQueryCompleted);
            }
            base.InvokeAsync(this.onBeginDataQueryDelegate, new object[] {
                        sessionId,
                        queryName,
                        parameters}, this.onEndDataQueryDelegate, this.onDataQueryCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginBinaryTransferDownloadDirect(System.Guid sessionId, FormsService.Model.BinaryFileHeader[] binaryFiles, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBinaryTransferDownloadDirect(sessionId, binaryFiles, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.Uri IFormsService.EndBinaryTransferDownloadDirect(System.IAsyncResult result) {
            return base.Channel.EndBinaryTransferDownloadDirect(result);
        }
        
        private System.IAsyncResult OnBeginBinaryTransferDownloadDirect(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            FormsService.Model.BinaryFileHeader[] binaryFiles = ((FormsService.Model.BinaryFileHeader[])(inValues[1]));
            return ((IFormsService)(this)).BeginBinaryTransferDownloadDirect(sessionId, binaryFiles, callback, asyncState);
        }
        
        private object[] OnEndBinaryTransferDownloadDirect(System.IAsyncResult result) {
            System.Uri retVal = ((IFormsService)(this)).EndBinaryTransferDownloadDirect(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBinaryTransferDownloadDirectCompleted(object state) {
            if ((this.BinaryTransferDownloadDirectCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BinaryTransferDownloadDirectCompleted(this, new BinaryTransferDownloadDirectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BinaryTransferDownloadDirectAsync(System.Guid sessionId, FormsService.Model.BinaryFileHeader[] binaryFiles) {
            this.BinaryTransferDownloadDirectAsync(sessionId, binaryFiles, null);
        }
        
        /// <remarks/>
        public void BinaryTransferDownloadDirectAsync(System.Guid sessionId, FormsService.Model.BinaryFileHeader[] binaryFiles, object userState) {
            if ((this.onBeginBinaryTransferDownloadDirectDelegate == null)) {
                this.onBeginBinaryTransferDownloadDirectDelegate = new BeginOperationDelegate(this.OnBeginBinaryTransferDownloadDirect);
            }
            if ((this.onEndBinaryTransferDownloadDirectDelegate == null)) {
                this.onEndBinaryTransferDownloadDirectDelegate = new EndOperationDelegate(this.OnEndBinaryTransferDownloadDirect);
            }
            if ((this.onBinaryTransferDownloadDirectCompletedDelegate == null)) {
                this.onBinaryTransferDownloadDirectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBinaryTransferDownloadDirectCompleted);
            }
            base.InvokeAsync(this.onBeginBinaryTransferDownloadDirectDelegate, new object[] {
                        sessionId,
                        binaryFiles}, this.onEndBinaryTransferDownloadDirectDelegate, this.onBinaryTransferDownloadDirectCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginBinaryTransferUploadDirect(System.Guid sessionId, FormsService.Model.TransferGroup transferGroup, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBinaryTransferUploadDirect(sessionId, transferGroup, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.Uri IFormsService.EndBinaryTransferUploadDirect(System.IAsyncResult result) {
            return base.Channel.EndBinaryTransferUploadDirect(result);
        }
        
        private System.IAsyncResult OnBeginBinaryTransferUploadDirect(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            FormsService.Model.TransferGroup transferGroup = ((FormsService.Model.TransferGroup)(inValues[1]));
            return ((IFormsService)(this)).BeginBinaryTransferUploadDirect(sessionId, transferGroup, callback, asyncState);
        }
        
        private object[] OnEndBinaryTransferUploadDirect(System.IAsyncResult result) {
            System.Uri retVal = ((IFormsService)(this)).EndBinaryTransferUploadDirect(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBinaryTransferUploadDirectCompleted(object state) {
            if ((this.BinaryTransferUploadDirectCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BinaryTransferUploadDirectCompleted(this, new BinaryTransferUploadDirectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BinaryTransferUploadDirectAsync(System.Guid sessionId, FormsService.Model.TransferGroup transferGroup) {
            this.BinaryTransferUploadDirectAsync(sessionId, transferGroup, null);
        }
        
        /// <remarks/>
        public void BinaryTransferUploadDirectAsync(System.Guid sessionId, FormsService.Model.TransferGroup transferGroup, object userState) {
            if ((this.onBeginBinaryTransferUploadDirectDelegate == null)) {
                this.onBeginBinaryTransferUploadDirectDelegate = new BeginOperationDelegate(this.OnBeginBinaryTransferUploadDirect);
            }
            if ((this.onEndBinaryTransferUploadDirectDelegate == null)) {
                this.onEndBinaryTransferUploadDirectDelegate = new EndOperationDelegate(this.OnEndBinaryTransferUploadDirect);
            }
            if ((this.onBinaryTransferUploadDirectCompletedDelegate == null)) {
                this.onBinaryTransferUploadDirectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBinaryTransferUploadDirectCompleted);
            }
            base.InvokeAsync(this.onBeginBinaryTransferUploadDirectDelegate, new object[] {
                        sessionId,
                        transferGroup}, this.onEndBinaryTransferUploadDirectDelegate, this.onBinaryTransferUploadDirectCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginBinaryTransferUploadBegin(System.Guid sessionId, string transferTag, int blockCount, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBinaryTransferUploadBegin(sessionId, transferTag, blockCount, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.Guid IFormsService.EndBinaryTransferUploadBegin(System.IAsyncResult result) {
            return base.Channel.EndBinaryTransferUploadBegin(result);
        }
        
        private System.IAsyncResult OnBeginBinaryTransferUploadBegin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            string transferTag = ((string)(inValues[1]));
            int blockCount = ((int)(inValues[2]));
            return ((IFormsService)(this)).BeginBinaryTransferUploadBegin(sessionId, transferTag, blockCount, callback, asyncState);
        }
        
        private object[] OnEndBinaryTransferUploadBegin(System.IAsyncResult result) {
            System.Guid retVal = ((IFormsService)(this)).EndBinaryTransferUploadBegin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBinaryTransferUploadBeginCompleted(object state) {
            if ((this.BinaryTransferUploadBeginCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BinaryTransferUploadBeginCompleted(this, new BinaryTransferUploadBeginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BinaryTransferUploadBeginAsync(System.Guid sessionId, string transferTag, int blockCount) {
            this.BinaryTransferUploadBeginAsync(sessionId, transferTag, blockCount, null);
        }
        
        /// <remarks/>
        public void BinaryTransferUploadBeginAsync(System.Guid sessionId, string transferTag, int blockCount, object userState) {
            if ((this.onBeginBinaryTransferUploadBeginDelegate == null)) {
                this.onBeginBinaryTransferUploadBeginDelegate = new BeginOperationDelegate(this.OnBeginBinaryTransferUploadBegin);
            }
            if ((this.onEndBinaryTransferUploadBeginDelegate == null)) {
                this.onEndBinaryTransferUploadBeginDelegate = new EndOperationDelegate(this.OnEndBinaryTransferUploadBegin);
            }
            if ((this.onBinaryTransferUploadBeginCompletedDelegate == null)) {
                this.onBinaryTransferUploadBeginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBinaryTransferUploadBeginCompleted);
            }
            base.InvokeAsync(this.onBeginBinaryTransferUploadBeginDelegate, new object[] {
                        sessionId,
                        transferTag,
                        blockCount}, this.onEndBinaryTransferUploadBeginDelegate, this.onBinaryTransferUploadBeginCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginBinaryTransferUpload(System.Guid sessionId, System.Guid transferId, int blockNumber, string md5, byte[] data, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBinaryTransferUpload(sessionId, transferId, blockNumber, md5, data, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         void IFormsService.EndBinaryTransferUpload(System.IAsyncResult result) {
            base.Channel.EndBinaryTransferUpload(result);
        }
        
        private System.IAsyncResult OnBeginBinaryTransferUpload(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            System.Guid transferId = ((System.Guid)(inValues[1]));
            int blockNumber = ((int)(inValues[2]));
            string md5 = ((string)(inValues[3]));
            byte[] data = ((byte[])(inValues[4]));
            return ((IFormsService)(this)).BeginBinaryTransferUpload(sessionId, transferId, blockNumber, md5, data, callback, asyncState);
        }
        
        private object[] OnEndBinaryTransferUpload(System.IAsyncResult result) {
            ((IFormsService)(this)).EndBinaryTransferUpload(result);
            return null;
        }
        
        private void OnBinaryTransferUploadCompleted(object state) {
            if ((this.BinaryTransferUploadCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BinaryTransferUploadCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BinaryTransferUploadAsync(System.Guid sessionId, System.Guid transferId, int blockNumber, string md5, byte[] data) {
            this.BinaryTransferUploadAsync(sessionId, transferId, blockNumber, md5, data, null);
        }
        
        /// <remarks/>
        public void BinaryTransferUploadAsync(System.Guid sessionId, System.Guid transferId, int blockNumber, string md5, byte[] data, object userState) {
            if ((this.onBeginBinaryTransferUploadDelegate == null)) {
                this.onBeginBinaryTransferUploadDelegate = new BeginOperationDelegate(this.OnBeginBinaryTransferUpload);
            }
            if ((this.onEndBinaryTransferUploadDelegate == null)) {
                this.onEndBinaryTransferUploadDelegate = new EndOperationDelegate(this.OnEndBinaryTransferUpload);
            }
            if ((this.onBinaryTransferUploadCompletedDelegate == null)) {
                this.onBinaryTransferUploadCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBinaryTransferUploadCompleted);
            }
            base.InvokeAsync(this.onBeginBinaryTransferUploadDelegate, new object[] {
                        sessionId,
                        transferId,
                        blockNumber,
                        md5,
                        data}, this.onEndBinaryTransferUploadDelegate, this.onBinaryTransferUploadCompletedDelegate, userState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginBinaryTransferUploadEnd(System.Guid sessionId, System.Guid transferId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBinaryTransferUploadEnd(sessionId, transferId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         bool IFormsService.EndBinaryTransferUploadEnd(System.IAsyncResult result) {
            return base.Channel.EndBinaryTransferUploadEnd(result);
        }
        
        private System.IAsyncResult OnBeginBinaryTransferUploadEnd(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            System.Guid transferId = ((System.Guid)(inValues[1]));
            return ((IFormsService)(this)).BeginBinaryTransferUploadEnd(sessionId, transferId, callback, asyncState);
        }
        
        private object[] OnEndBinaryTransferUploadEnd(System.IAsyncResult result) {
            bool retVal = ((IFormsService)(this)).EndBinaryTransferUploadEnd(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBinaryTransferUploadEndCompleted(object state) {
            if ((this.BinaryTransferUploadEndCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BinaryTransferUploadEndCompleted(this, new BinaryTransferUploadEndCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BinaryTransferUploadEndAsync(System.Guid sessionId, System.Guid transferId) {
            this.BinaryTransferUploadEndAsync(sessionId, transferId, null);
        }
        
        /// <remarks/>
        public void BinaryTransferUploadEndAsync(System.Guid sessionId, System.Guid transferId, object userState) {
            if ((this.onBeginBinaryTransferUploadEndDelegate == null)) {
                this.onBeginBinaryTransferUploadEndDelegate = new BeginOperationDelegate(this.OnBeginBinaryTransferUploadEnd);
            }
            if ((this.onEndBinaryTransferUploadEndDelegate == null)) {
                this.onEndBinaryTransferUploadEndDelegate = new EndOperationDelegate(this.OnEndBinaryTransferUploadEnd);
            }
            if ((this.onBinaryTransferUploadEndCompletedDelegate == null)) {
                this.onBinaryTransferUploadEndCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBinaryTransferUploadEndCompleted);
            }
            base.InvokeAsync(this.onBeginBinaryTransferUploadEndDelegate, new object[] {
                        sessionId,
                        transferId}, this.onEndBinaryTransferUploadEndDelegate, this.onBinaryTransferUploadEndCompletedDelegate, userState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginBinaryTransferUploadCheckMissing(System.Guid sessionId, System.Guid transferId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBinaryTransferUploadCheckMissing(sessionId, transferId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         int[] IFormsService.EndBinaryTransferUploadCheckMissing(System.IAsyncResult result) {
            return base.Channel.EndBinaryTransferUploadCheckMissing(result);
        }
        
        private System.IAsyncResult OnBeginBinaryTransferUploadCheckMissing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            System.Guid transferId = ((System.Guid)(inValues[1]));
            return ((IFormsService)(this)).BeginBinaryTransferUploadCheckMissing(sessionId, transferId, callback, asyncState);
        }
        
        private object[] OnEndBinaryTransferUploadCheckMissing(System.IAsyncResult result) {
            int[] retVal = ((IFormsService)(this)).EndBinaryTransferUploadCheckMissing(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBinaryTransferUploadCheckMissingCompleted(object state) {
            if ((this.BinaryTransferUploadCheckMissingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BinaryTransferUploadCheckMissingCompleted(this, new BinaryTransferUploadCheckMissingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BinaryTransferUploadCheckMissingAsync(System.Guid sessionId, System.Guid transferId) {
            this.BinaryTransferUploadCheckMissingAsync(sessionId, transferId, null);
        }
        
        /// <remarks/>
        public void BinaryTransferUploadCheckMissingAsync(System.Guid sessionId, System.Guid transferId, object userState) {
            if ((this.onBeginBinaryTransferUploadCheckMissingDelegate == null)) {
                this.onBeginBinaryTransferUploadCheckMissingDelegate = new BeginOperationDelegate(this.OnBeginBinaryTransferUploadCheckMissing);
            }
            if ((this.onEndBinaryTransferUploadCheckMissingDelegate == null)) {
                this.onEndBinaryTransferUploadCheckMissingDelegate = new EndOperationDelegate(this.OnEndBinaryTransferUploadCheckMissing);
            }
            if ((this.onBinaryTransferUploadCheckMissingCompletedDelegate == null)) {
                this.onBinaryTransferUploadCheckMissingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBinaryTransferUploadCheckMissingCompleted);
            }
            base.InvokeAsync(this.onBeginBinaryTransferUploadCheckMissingDelegate, new object[] {
                        sessionId,
                        transferId}, this.onEndBinaryTransferUploadCheckMissingDelegate, this.onBinaryTransferUploadCheckMissingCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginBinaryTransferDownloadBegin(System.Guid sessionId, string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBinaryTransferDownloadBegin(sessionId, id, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         FormsService.Model.BinaryTransfer IFormsService.EndBinaryTransferDownloadBegin(System.IAsyncResult result) {
            return base.Channel.EndBinaryTransferDownloadBegin(result);
        }
        
        private System.IAsyncResult OnBeginBinaryTransferDownloadBegin(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            string id = ((string)(inValues[1]));
            return ((IFormsService)(this)).BeginBinaryTransferDownloadBegin(sessionId, id, callback, asyncState);
        }
        
        private object[] OnEndBinaryTransferDownloadBegin(System.IAsyncResult result) {
            FormsService.Model.BinaryTransfer retVal = ((IFormsService)(this)).EndBinaryTransferDownloadBegin(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBinaryTransferDownloadBeginCompleted(object state) {
            if ((this.BinaryTransferDownloadBeginCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BinaryTransferDownloadBeginCompleted(this, new BinaryTransferDownloadBeginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BinaryTransferDownloadBeginAsync(System.Guid sessionId, string id) {
            this.BinaryTransferDownloadBeginAsync(sessionId, id, null);
        }
        
        /// <remarks/>
        public void BinaryTransferDownloadBeginAsync(System.Guid sessionId, string id, object userState) {
            if ((this.onBeginBinaryTransferDownloadBeginDelegate == null)) {
                this.onBeginBinaryTransferDownloadBeginDelegate = new BeginOperationDelegate(this.OnBeginBinaryTransferDownloadBegin);
            }
            if ((this.onEndBinaryTransferDownloadBeginDelegate == null)) {
                this.onEndBinaryTransferDownloadBeginDelegate = new EndOperationDelegate(this.OnEndBinaryTransferDownloadBegin);
            }
            if ((this.onBinaryTransferDownloadBeginCompletedDelegate == null)) {
                this.onBinaryTransferDownloadBeginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBinaryTransferDownloadBeginCompleted);
            }
            base.InvokeAsync(this.onBeginBinaryTransferDownloadBeginDelegate, new object[] {
                        sessionId,
                        id}, this.onEndBinaryTransferDownloadBeginDelegate, this.onBinaryTransferDownloadBeginCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginBinaryTransferDownload(System.Guid sessionId, System.Guid transferId, int blockNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBinaryTransferDownload(sessionId, transferId, blockNumber, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         byte[] IFormsService.EndBinaryTransferDownload(System.IAsyncResult result) {
            return base.Channel.EndBinaryTransferDownload(result);
        }
        
        private System.IAsyncResult OnBeginBinaryTransferDownload(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            System.Guid transferId = ((System.Guid)(inValues[1]));
            int blockNumber = ((int)(inValues[2]));
            return ((IFormsService)(this)).BeginBinaryTransferDownload(sessionId, transferId, blockNumber, callback, asyncState);
        }
        
        private object[] OnEndBinaryTransferDownload(System.IAsyncResult result) {
            byte[] retVal = ((IFormsService)(this)).EndBinaryTransferDownload(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBinaryTransferDownloadCompleted(object state) {
            if ((this.BinaryTransferDownloadCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BinaryTransferDownloadCompleted(this, new BinaryTransferDownloadCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BinaryTransferDownloadAsync(System.Guid sessionId, System.Guid transferId, int blockNumber) {
            this.BinaryTransferDownloadAsync(sessionId, transferId, blockNumber, null);
        }
        
        /// <remarks/>
        public void BinaryTransferDownloadAsync(System.Guid sessionId, System.Guid transferId, int blockNumber, object userState) {
            if ((this.onBeginBinaryTransferDownloadDelegate == null)) {
                this.onBeginBinaryTransferDownloadDelegate = new BeginOperationDelegate(this.OnBeginBinaryTransferDownload);
            }
            if ((this.onEndBinaryTransferDownloadDelegate == null)) {
                this.onEndBinaryTransferDownloadDelegate = new EndOperationDelegate(this.OnEndBinaryTransferDownload);
            }
            if ((this.onBinaryTransferDownloadCompletedDelegate == null)) {
                this.onBinaryTransferDownloadCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBinaryTransferDownloadCompleted);
            }
            base.InvokeAsync(this.onBeginBinaryTransferDownloadDelegate, new object[] {
                        sessionId,
                        transferId,
                        blockNumber}, this.onEndBinaryTransferDownloadDelegate, this.onBinaryTransferDownloadCompletedDelegate, userState);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginBinaryTransferDownloadEnd(System.Guid sessionId, System.Guid transferId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBinaryTransferDownloadEnd(sessionId, transferId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         void IFormsService.EndBinaryTransferDownloadEnd(System.IAsyncResult result) {
            base.Channel.EndBinaryTransferDownloadEnd(result);
        }
        
        private System.IAsyncResult OnBeginBinaryTransferDownloadEnd(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid sessionId = ((System.Guid)(inValues[0]));
            System.Guid transferId = ((System.Guid)(inValues[1]));
            return ((IFormsService)(this)).BeginBinaryTransferDownloadEnd(sessionId, transferId, callback, asyncState);
        }
        
        private object[] OnEndBinaryTransferDownloadEnd(System.IAsyncResult result) {
            ((IFormsService)(this)).EndBinaryTransferDownloadEnd(result);
            return null;
        }
        
        private void OnBinaryTransferDownloadEndCompleted(object state) {
            if ((this.BinaryTransferDownloadEndCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BinaryTransferDownloadEndCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BinaryTransferDownloadEndAsync(System.Guid sessionId, System.Guid transferId) {
            this.BinaryTransferDownloadEndAsync(sessionId, transferId, null);
        }
        
        /// <remarks/>
        public void BinaryTransferDownloadEndAsync(System.Guid sessionId, System.Guid transferId, object userState) {
            if ((this.onBeginBinaryTransferDownloadEndDelegate == null)) {
                this.onBeginBinaryTransferDownloadEndDelegate = new BeginOperationDelegate(this.OnBeginBinaryTransferDownloadEnd);
            }
            if ((this.onEndBinaryTransferDownloadEndDelegate == null)) {
                this.onEndBinaryTransferDownloadEndDelegate = new EndOperationDelegate(this.OnEndBinaryTransferDownloadEnd);
            }
            if ((this.onBinaryTransferDownloadEndCompletedDelegate == null)) {
                this.onBinaryTransferDownloadEndCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBinaryTransferDownloadEndCompleted);
            }
            base.InvokeAsync(this.onBeginBinaryTransferDownloadEndDelegate, new object[] {
                        sessionId,
                        transferId}, this.onEndBinaryTransferDownloadEndDelegate, this.onBinaryTransferDownloadEndCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginCreateResetRequest(string clientId, string username, string requestText, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateResetRequest(clientId, username, requestText, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         FormsService.Model.ResetRequest IFormsService.EndCreateResetRequest(System.IAsyncResult result) {
            return base.Channel.EndCreateResetRequest(result);
        }
        
        private System.IAsyncResult OnBeginCreateResetRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string clientId = ((string)(inValues[0]));
            string username = ((string)(inValues[1]));
            string requestText = ((string)(inValues[2]));
            return ((IFormsService)(this)).BeginCreateResetRequest(clientId, username, requestText, callback, asyncState);
        }
        
        private object[] OnEndCreateResetRequest(System.IAsyncResult result) {
            FormsService.Model.ResetRequest retVal = ((IFormsService)(this)).EndCreateResetRequest(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateResetRequestCompleted(object state) {
            if ((this.CreateResetRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateResetRequestCompleted(this, new CreateResetRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CreateResetRequestAsync(string clientId, string username, string requestText) {
            this.CreateResetRequestAsync(clientId, username, requestText, null);
        }
        
        /// <remarks/>
        public void CreateResetRequestAsync(string clientId, string username, string requestText, object userState) {
            if ((this.onBeginCreateResetRequestDelegate == null)) {
                this.onBeginCreateResetRequestDelegate = new BeginOperationDelegate(this.OnBeginCreateResetRequest);
            }
            if ((this.onEndCreateResetRequestDelegate == null)) {
                this.onEndCreateResetRequestDelegate = new EndOperationDelegate(this.OnEndCreateResetRequest);
            }
            if ((this.onCreateResetRequestCompletedDelegate == null)) {
                this.onCreateResetRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateResetRequestCompleted);
            }
            base.InvokeAsync(this.onBeginCreateResetRequestDelegate, new object[] {
                        clientId,
                        username,
                        requestText}, this.onEndCreateResetRequestDelegate, this.onCreateResetRequestCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginCheckResetRequest(System.Guid requestId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckResetRequest(requestId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         FormsService.Model.ResetRequest IFormsService.EndCheckResetRequest(System.IAsyncResult result) {
            return base.Channel.EndCheckResetRequest(result);
        }
        
        private System.IAsyncResult OnBeginCheckResetRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid requestId = ((System.Guid)(inValues[0]));
            return ((IFormsService)(this)).BeginCheckResetRequest(requestId, callback, asyncState);
        }
        
        private object[] OnEndCheckResetRequest(System.IAsyncResult result) {
            FormsService.Model.ResetRequest retVal = ((IFormsService)(this)).EndCheckResetRequest(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckResetRequestCompleted(object state) {
            if ((this.CheckResetRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CheckResetRequestCompleted(this, new CheckResetRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CheckResetRequestAsync(System.Guid requestId) {
            this.CheckResetRequestAsync(requestId, null);
        }
        
        /// <remarks/>
        public void CheckResetRequestAsync(System.Guid requestId, object userState) {
            if ((this.onBeginCheckResetRequestDelegate == null)) {
                this.onBeginCheckResetRequestDelegate = new BeginOperationDelegate(this.OnBeginCheckResetRequest);
            }
            if ((this.onEndCheckResetRequestDelegate == null)) {
                this.onEndCheckResetRequestDelegate = new EndOperationDelegate(this.OnEndCheckResetRequest);
            }
            if ((this.onCheckResetRequestCompletedDelegate == null)) {
                this.onCheckResetRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckResetRequestCompleted);
            }
            base.InvokeAsync(this.onBeginCheckResetRequestDelegate, new object[] {
                        requestId}, this.onEndCheckResetRequestDelegate, this.onCheckResetRequestCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         System.IAsyncResult IFormsService.BeginCancelResetRequest(System.Guid requestId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCancelResetRequest(requestId, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
         FormsService.Model.ResetRequest IFormsService.EndCancelResetRequest(System.IAsyncResult result) {
            return base.Channel.EndCancelResetRequest(result);
        }
        
        private System.IAsyncResult OnBeginCancelResetRequest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid requestId = ((System.Guid)(inValues[0]));
            return ((IFormsService)(this)).BeginCancelResetRequest(requestId, callback, asyncState);
        }
        
        private object[] OnEndCancelResetRequest(System.IAsyncResult result) {
            FormsService.Model.ResetRequest retVal = ((IFormsService)(this)).EndCancelResetRequest(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCancelResetRequestCompleted(object state) {
            if ((this.CancelResetRequestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CancelResetRequestCompleted(this, new CancelResetRequestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CancelResetRequestAsync(System.Guid requestId) {
            this.CancelResetRequestAsync(requestId, null);
        }
        
        /// <remarks/>
        public void CancelResetRequestAsync(System.Guid requestId, object userState) {
            if ((this.onBeginCancelResetRequestDelegate == null)) {
                this.onBeginCancelResetRequestDelegate = new BeginOperationDelegate(this.OnBeginCancelResetRequest);
            }
            if ((this.onEndCancelResetRequestDelegate == null)) {
                this.onEndCancelResetRequestDelegate = new EndOperationDelegate(this.OnEndCancelResetRequest);
            }
            if ((this.onCancelResetRequestCompletedDelegate == null)) {
                this.onCancelResetRequestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCancelResetRequestCompleted);
            }
            base.InvokeAsync(this.onBeginCancelResetRequestDelegate, new object[] {
                        requestId}, this.onEndCancelResetRequestDelegate, this.onCancelResetRequestCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <remarks/>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <remarks/>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        /// <remarks/>
        protected override IFormsService CreateChannel() {
            return new FormsServiceClientChannel(this);
        }

        private class FormsServiceClientChannel : ChannelBase<IFormsService>, IFormsService {
            public FormsServiceClientChannel(System.ServiceModel.ClientBase<IFormsService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginSessionGet(string clientId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = clientId;
                _args[1] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("SessionGet", _args, callback, asyncState);
                return _result;
            }
            
            public Guid EndSessionGet(System.IAsyncResult result) {
                object[] _args = new object[0];
                Guid _result = ((Guid)(base.EndInvoke("SessionGet", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginLogin(System.Guid sessionId, string username, string password, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = sessionId;
                _args[1] = username;
                _args[2] = password;
                _args[3] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("Login", _args, callback, asyncState);
                return _result;
            }
            
            public FormsService.Model.User EndLogin(System.IAsyncResult result) {
                object[] _args = new object[0];
                FormsService.Model.User _result = ((FormsService.Model.User)(base.EndInvoke("Login", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginLogout(System.Guid sessionId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("Logout", _args, callback, asyncState);
                return _result;
            }
            
            public void EndLogout(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("Logout", _args, result);
            }
            
            public System.IAsyncResult BeginCheckUserExists(System.Guid sessionId, string username, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = username;
                System.IAsyncResult _result = base.BeginInvoke("CheckUserExists", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndCheckUserExists(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("CheckUserExists", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginMessageList(System.Guid sessionId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("MessageList", _args, callback, asyncState);
                return _result;
            }
            
            public FormsService.Model.MessageHeader[] EndMessageList(System.IAsyncResult result) {
                object[] _args = new object[0];
                FormsService.Model.MessageHeader[] _result = ((FormsService.Model.MessageHeader[])(base.EndInvoke("MessageList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginMessageSearch(System.Guid sessionId, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("MessageSearch", _args, callback, asyncState);
                return _result;
            }
            
            public FormsService.Model.MessageHeader[] EndMessageSearch(System.IAsyncResult result) {
                object[] _args = new object[0];
                FormsService.Model.MessageHeader[] _result = ((FormsService.Model.MessageHeader[])(base.EndInvoke("MessageSearch", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginMessageGet(System.Guid sessionId, System.Guid messageId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = messageId;
                System.IAsyncResult _result = base.BeginInvoke("MessageGet", _args, callback, asyncState);
                return _result;
            }
            
            public FormsService.Model.Message EndMessageGet(System.IAsyncResult result) {
                object[] _args = new object[0];
                FormsService.Model.Message _result = ((FormsService.Model.Message)(base.EndInvoke("MessageGet", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginMessageSend(System.Guid sessionId, FormsService.Model.Message message, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = message;
                System.IAsyncResult _result = base.BeginInvoke("MessageSend", _args, callback, asyncState);
                return _result;
            }
            
            public void EndMessageSend(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("MessageSend", _args, result);
            }
            
            public System.IAsyncResult BeginMessageDelete(System.Guid sessionId, System.Guid messageId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = messageId;
                System.IAsyncResult _result = base.BeginInvoke("MessageDelete", _args, callback, asyncState);
                return _result;
            }
            
            public void EndMessageDelete(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("MessageDelete", _args, result);
            }
            
            public System.IAsyncResult BeginConfigurationPackageGet(System.Guid sessionId, string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = id;
                System.IAsyncResult _result = base.BeginInvoke("ConfigurationPackageGet", _args, callback, asyncState);
                return _result;
            }
            
            public FormsService.Model.ConfigurationPackage EndConfigurationPackageGet(System.IAsyncResult result) {
                object[] _args = new object[0];
                FormsService.Model.ConfigurationPackage _result = ((FormsService.Model.ConfigurationPackage)(base.EndInvoke("ConfigurationPackageGet", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDataQuery(System.Guid sessionId, string queryName, Dictionary<string, string> parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = sessionId;
                _args[1] = queryName;
                _args[2] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("DataQuery", _args, callback, asyncState);
                return _result;
            }
            
            public Dictionary<string, string> EndDataQuery(System.IAsyncResult result) {
                object[] _args = new object[0];
                Dictionary<string, string> _result = ((Dictionary<string, string>)(base.EndInvoke("DataQuery", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBinaryTransferDownloadDirect(System.Guid sessionId, FormsService.Model.BinaryFileHeader[] binaryFiles, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = binaryFiles;
                System.IAsyncResult _result = base.BeginInvoke("BinaryTransferDownloadDirect", _args, callback, asyncState);
                return _result;
            }
            
            public System.Uri EndBinaryTransferDownloadDirect(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Uri _result = ((System.Uri)(base.EndInvoke("BinaryTransferDownloadDirect", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBinaryTransferUploadDirect(System.Guid sessionId, FormsService.Model.TransferGroup transferGroup, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = transferGroup;
                System.IAsyncResult _result = base.BeginInvoke("BinaryTransferUploadDirect", _args, callback, asyncState);
                return _result;
            }
            
            public System.Uri EndBinaryTransferUploadDirect(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Uri _result = ((System.Uri)(base.EndInvoke("BinaryTransferUploadDirect", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBinaryTransferUploadBegin(System.Guid sessionId, string transferTag, int blockCount, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = sessionId;
                _args[1] = transferTag;
                _args[2] = blockCount;
                System.IAsyncResult _result = base.BeginInvoke("BinaryTransferUploadBegin", _args, callback, asyncState);
                return _result;
            }
            
            public System.Guid EndBinaryTransferUploadBegin(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Guid _result = ((System.Guid)(base.EndInvoke("BinaryTransferUploadBegin", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBinaryTransferUpload(System.Guid sessionId, System.Guid transferId, int blockNumber, string md5, byte[] data, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = sessionId;
                _args[1] = transferId;
                _args[2] = blockNumber;
                _args[3] = md5;
                _args[4] = data;
                System.IAsyncResult _result = base.BeginInvoke("BinaryTransferUpload", _args, callback, asyncState);
                return _result;
            }
            
            public void EndBinaryTransferUpload(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("BinaryTransferUpload", _args, result);
            }
            
            public System.IAsyncResult BeginBinaryTransferUploadEnd(System.Guid sessionId, System.Guid transferId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = transferId;
                System.IAsyncResult _result = base.BeginInvoke("BinaryTransferUploadEnd", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndBinaryTransferUploadEnd(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("BinaryTransferUploadEnd", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBinaryTransferUploadCheckMissing(System.Guid sessionId, System.Guid transferId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = transferId;
                System.IAsyncResult _result = base.BeginInvoke("BinaryTransferUploadCheckMissing", _args, callback, asyncState);
                return _result;
            }
            
            public int[] EndBinaryTransferUploadCheckMissing(System.IAsyncResult result) {
                object[] _args = new object[0];
                int[] _result = ((int[])(base.EndInvoke("BinaryTransferUploadCheckMissing", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBinaryTransferDownloadBegin(System.Guid sessionId, string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = id;
                System.IAsyncResult _result = base.BeginInvoke("BinaryTransferDownloadBegin", _args, callback, asyncState);
                return _result;
            }
            
            public FormsService.Model.BinaryTransfer EndBinaryTransferDownloadBegin(System.IAsyncResult result) {
                object[] _args = new object[0];
                FormsService.Model.BinaryTransfer _result = ((FormsService.Model.BinaryTransfer)(base.EndInvoke("BinaryTransferDownloadBegin", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBinaryTransferDownload(System.Guid sessionId, System.Guid transferId, int blockNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = sessionId;
                _args[1] = transferId;
                _args[2] = blockNumber;
                System.IAsyncResult _result = base.BeginInvoke("BinaryTransferDownload", _args, callback, asyncState);
                return _result;
            }
            
            public byte[] EndBinaryTransferDownload(System.IAsyncResult result) {
                object[] _args = new object[0];
                byte[] _result = ((byte[])(base.EndInvoke("BinaryTransferDownload", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBinaryTransferDownloadEnd(System.Guid sessionId, System.Guid transferId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = sessionId;
                _args[1] = transferId;
                System.IAsyncResult _result = base.BeginInvoke("BinaryTransferDownloadEnd", _args, callback, asyncState);
                return _result;
            }
            
            public void EndBinaryTransferDownloadEnd(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("BinaryTransferDownloadEnd", _args, result);
            }
            
            public System.IAsyncResult BeginCreateResetRequest(string clientId, string username, string requestText, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = clientId;
                _args[1] = username;
                _args[2] = requestText;
                System.IAsyncResult _result = base.BeginInvoke("CreateResetRequest", _args, callback, asyncState);
                return _result;
            }
            
            public FormsService.Model.ResetRequest EndCreateResetRequest(System.IAsyncResult result) {
                object[] _args = new object[0];
                FormsService.Model.ResetRequest _result = ((FormsService.Model.ResetRequest)(base.EndInvoke("CreateResetRequest", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCheckResetRequest(System.Guid requestId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestId;
                System.IAsyncResult _result = base.BeginInvoke("CheckResetRequest", _args, callback, asyncState);
                return _result;
            }
            
            public FormsService.Model.ResetRequest EndCheckResetRequest(System.IAsyncResult result) {
                object[] _args = new object[0];
                FormsService.Model.ResetRequest _result = ((FormsService.Model.ResetRequest)(base.EndInvoke("CheckResetRequest", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCancelResetRequest(System.Guid requestId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestId;
                System.IAsyncResult _result = base.BeginInvoke("CancelResetRequest", _args, callback, asyncState);
                return _result;
            }
            
            public FormsService.Model.ResetRequest EndCancelResetRequest(System.IAsyncResult result) {
                object[] _args = new object[0];
                FormsService.Model.ResetRequest _result = ((FormsService.Model.ResetRequest)(base.EndInvoke("CancelResetRequest", _args, result)));
                return _result;
            }
        }
    }
}
