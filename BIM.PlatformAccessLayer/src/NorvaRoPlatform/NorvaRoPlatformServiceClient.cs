#pragma warning disable 1591

namespace BIM.PlatformAccessLayer.NorvaRoPlatform {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class NorvaRoPlatformServiceClient : System.ServiceModel.ClientBase<NorvaRoPlatformService>, NorvaRoPlatformService {
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginLoginUserDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndLoginUserDelegate;
        
        private System.Threading.SendOrPostCallback onLoginUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginValidateDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndValidateDelegate;
        
        private System.Threading.SendOrPostCallback onValidateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginLogoutUserDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndLogoutUserDelegate;
        
        private System.Threading.SendOrPostCallback onLogoutUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginGetUserProjectsDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndGetUserProjectsDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserProjectsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginGetUserProjectsByUnitIdDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndGetUserProjectsByUnitIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserProjectsByUnitIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginGetUserDocumentDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndGetUserDocumentDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserDocumentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginAddDocumentDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndAddDocumentDelegate;
        
        private System.Threading.SendOrPostCallback onAddDocumentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginUpdateDocumentDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndUpdateDocumentDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateDocumentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginRemoveDocumentDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndRemoveDocumentDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveDocumentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginAddCommentDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndAddCommentDelegate;
        
        private System.Threading.SendOrPostCallback onAddCommentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginAddAttachmentDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndAddAttachmentDelegate;
        
        private System.Threading.SendOrPostCallback onAddAttachmentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginRemoveAttachmentDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndRemoveAttachmentDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveAttachmentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginUpdateAttachmentDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndUpdateAttachmentDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateAttachmentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginCreateNewBlobDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndCreateNewBlobDelegate;
        
        private System.Threading.SendOrPostCallback onCreateNewBlobCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginGetBlobAccessDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndGetBlobAccessDelegate;
        
        private System.Threading.SendOrPostCallback onGetBlobAccessCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginLogBlobAccessErrorDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndLogBlobAccessErrorDelegate;
        
        private System.Threading.SendOrPostCallback onLogBlobAccessErrorCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginBeginCalculationDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndBeginCalculationDelegate;
        
        private System.Threading.SendOrPostCallback onBeginCalculationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginEndCalculationDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndEndCalculationDelegate;
        
        private System.Threading.SendOrPostCallback onEndCalculationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginValidateUserDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndValidateUserDelegate;
        
        private System.Threading.SendOrPostCallback onValidateUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginGetGlobalTableDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndGetGlobalTableDelegate;
        
        private System.Threading.SendOrPostCallback onGetGlobalTableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginGetProjectTableDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndGetProjectTableDelegate;
        
        private System.Threading.SendOrPostCallback onGetProjectTableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginGetTableLabelsDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndGetTableLabelsDelegate;
        
        private System.Threading.SendOrPostCallback onGetTableLabelsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate onBeginGetUserStatusDelegate;
        
        private System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate onEndGetUserStatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserStatusCompletedDelegate;
        
        /// <remarks/>
        public event System.EventHandler<LoginUserCompletedEventArgs> LoginUserCompleted;
        
        /// <remarks/>
        public event System.EventHandler<ValidateCompletedEventArgs> ValidateCompleted;
        
        /// <remarks/>
        public event System.EventHandler<LogoutUserCompletedEventArgs> LogoutUserCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetUserProjectsCompletedEventArgs> GetUserProjectsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetUserProjectsByUnitIdCompletedEventArgs> GetUserProjectsByUnitIdCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetUserDocumentCompletedEventArgs> GetUserDocumentCompleted;
        
        /// <remarks/>
        public event System.EventHandler<AddDocumentCompletedEventArgs> AddDocumentCompleted;
        
        /// <remarks/>
        public event System.EventHandler<UpdateDocumentCompletedEventArgs> UpdateDocumentCompleted;
        
        /// <remarks/>
        public event System.EventHandler<RemoveDocumentCompletedEventArgs> RemoveDocumentCompleted;
        
        /// <remarks/>
        public event System.EventHandler<AddCommentCompletedEventArgs> AddCommentCompleted;
        
        /// <remarks/>
        public event System.EventHandler<AddAttachmentCompletedEventArgs> AddAttachmentCompleted;
        
        /// <remarks/>
        public event System.EventHandler<RemoveAttachmentCompletedEventArgs> RemoveAttachmentCompleted;
        
        /// <remarks/>
        public event System.EventHandler<UpdateAttachmentCompletedEventArgs> UpdateAttachmentCompleted;
        
        /// <remarks/>
        public event System.EventHandler<CreateNewBlobCompletedEventArgs> CreateNewBlobCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetBlobAccessCompletedEventArgs> GetBlobAccessCompleted;
        
        /// <remarks/>
        public event System.EventHandler<LogBlobAccessErrorCompletedEventArgs> LogBlobAccessErrorCompleted;
        
        /// <remarks/>
        public event System.EventHandler<BeginCalculationCompletedEventArgs> BeginCalculationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<EndCalculationCompletedEventArgs> EndCalculationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<ValidateUserCompletedEventArgs> ValidateUserCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetGlobalTableCompletedEventArgs> GetGlobalTableCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetProjectTableCompletedEventArgs> GetProjectTableCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetTableLabelsCompletedEventArgs> GetTableLabelsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetUserStatusCompletedEventArgs> GetUserStatusCompleted;
        
        /// <remarks/>
        public NorvaRoPlatformServiceClient() {
        }
        
        /// <remarks/>
        public NorvaRoPlatformServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public NorvaRoPlatformServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public NorvaRoPlatformServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public NorvaRoPlatformServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginUserResponse NorvaRoPlatformService.LoginUser(LoginUserRequest request) {
            return base.Channel.LoginUser(request);
        }
        
        /// <remarks/>
        public SessionData LoginUser(string username, string password) {
            LoginUserRequest inValue = new LoginUserRequest();
            inValue.username = username;
            inValue.password = password;
            LoginUserResponse retVal = ((NorvaRoPlatformService)(this)).LoginUser(inValue);
            return retVal.responseObjectSession;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginLoginUser(LoginUserRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoginUser(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLoginUser(string username, string password, System.AsyncCallback callback, object asyncState) {
            LoginUserRequest inValue = new LoginUserRequest();
            inValue.username = username;
            inValue.password = password;
            return ((NorvaRoPlatformService)(this)).BeginLoginUser(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginUserResponse NorvaRoPlatformService.EndLoginUser(System.IAsyncResult result) {
            return base.Channel.EndLoginUser(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SessionData EndLoginUser(System.IAsyncResult result) {
            LoginUserResponse retVal = ((NorvaRoPlatformService)(this)).EndLoginUser(result);
            return retVal.responseObjectSession;
        }
        
        private System.IAsyncResult OnBeginLoginUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return this.BeginLoginUser(username, password, callback, asyncState);
        }
        
        private object[] OnEndLoginUser(System.IAsyncResult result) {
            SessionData retVal = this.EndLoginUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoginUserCompleted(object state) {
            if ((this.LoginUserCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.LoginUserCompleted(this, new LoginUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoginUserAsync(string username, string password) {
            this.LoginUserAsync(username, password, null);
        }
        
        /// <remarks/>
        public void LoginUserAsync(string username, string password, object userState) {
            if ((this.onBeginLoginUserDelegate == null)) {
                this.onBeginLoginUserDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginLoginUser);
            }
            if ((this.onEndLoginUserDelegate == null)) {
                this.onEndLoginUserDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndLoginUser);
            }
            if ((this.onLoginUserCompletedDelegate == null)) {
                this.onLoginUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginUserCompleted);
            }
            base.InvokeAsync(this.onBeginLoginUserDelegate, new object[] {
                        username,
                        password}, this.onEndLoginUserDelegate, this.onLoginUserCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidateResponse NorvaRoPlatformService.Validate(ValidateRequest request) {
            return base.Channel.Validate(request);
        }
        
        /// <remarks/>
        public bool Validate(string username, string password) {
            ValidateRequest inValue = new ValidateRequest();
            inValue.username = username;
            inValue.password = password;
            ValidateResponse retVal = ((NorvaRoPlatformService)(this)).Validate(inValue);
            return retVal.responseObjectBool;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginValidate(ValidateRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginValidate(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginValidate(string username, string password, System.AsyncCallback callback, object asyncState) {
            ValidateRequest inValue = new ValidateRequest();
            inValue.username = username;
            inValue.password = password;
            return ((NorvaRoPlatformService)(this)).BeginValidate(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidateResponse NorvaRoPlatformService.EndValidate(System.IAsyncResult result) {
            return base.Channel.EndValidate(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndValidate(System.IAsyncResult result) {
            ValidateResponse retVal = ((NorvaRoPlatformService)(this)).EndValidate(result);
            return retVal.responseObjectBool;
        }
        
        private System.IAsyncResult OnBeginValidate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string username = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            return this.BeginValidate(username, password, callback, asyncState);
        }
        
        private object[] OnEndValidate(System.IAsyncResult result) {
            bool retVal = this.EndValidate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnValidateCompleted(object state) {
            if ((this.ValidateCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.ValidateCompleted(this, new ValidateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ValidateAsync(string username, string password) {
            this.ValidateAsync(username, password, null);
        }
        
        /// <remarks/>
        public void ValidateAsync(string username, string password, object userState) {
            if ((this.onBeginValidateDelegate == null)) {
                this.onBeginValidateDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginValidate);
            }
            if ((this.onEndValidateDelegate == null)) {
                this.onEndValidateDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndValidate);
            }
            if ((this.onValidateCompletedDelegate == null)) {
                this.onValidateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnValidateCompleted);
            }
            base.InvokeAsync(this.onBeginValidateDelegate, new object[] {
                        username,
                        password}, this.onEndValidateDelegate, this.onValidateCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LogoutUserResponse NorvaRoPlatformService.LogoutUser(LogoutUserRequest request) {
            return base.Channel.LogoutUser(request);
        }
        
        /// <remarks/>
        public bool LogoutUser() {
            LogoutUserRequest inValue = new LogoutUserRequest();
            LogoutUserResponse retVal = ((NorvaRoPlatformService)(this)).LogoutUser(inValue);
            return retVal.responseObjectBool;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginLogoutUser(LogoutUserRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogoutUser(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLogoutUser(System.AsyncCallback callback, object asyncState) {
            LogoutUserRequest inValue = new LogoutUserRequest();
            return ((NorvaRoPlatformService)(this)).BeginLogoutUser(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LogoutUserResponse NorvaRoPlatformService.EndLogoutUser(System.IAsyncResult result) {
            return base.Channel.EndLogoutUser(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndLogoutUser(System.IAsyncResult result) {
            LogoutUserResponse retVal = ((NorvaRoPlatformService)(this)).EndLogoutUser(result);
            return retVal.responseObjectBool;
        }
        
        private System.IAsyncResult OnBeginLogoutUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginLogoutUser(callback, asyncState);
        }
        
        private object[] OnEndLogoutUser(System.IAsyncResult result) {
            bool retVal = this.EndLogoutUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLogoutUserCompleted(object state) {
            if ((this.LogoutUserCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.LogoutUserCompleted(this, new LogoutUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LogoutUserAsync() {
            this.LogoutUserAsync(null);
        }
        
        /// <remarks/>
        public void LogoutUserAsync(object userState) {
            if ((this.onBeginLogoutUserDelegate == null)) {
                this.onBeginLogoutUserDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginLogoutUser);
            }
            if ((this.onEndLogoutUserDelegate == null)) {
                this.onEndLogoutUserDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndLogoutUser);
            }
            if ((this.onLogoutUserCompletedDelegate == null)) {
                this.onLogoutUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogoutUserCompleted);
            }
            base.InvokeAsync(this.onBeginLogoutUserDelegate, null, this.onEndLogoutUserDelegate, this.onLogoutUserCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserProjectsResponse NorvaRoPlatformService.GetUserProjects(GetUserProjectsRequest request) {
            return base.Channel.GetUserProjects(request);
        }
        
        /// <remarks/>
        public ProjectInfo[] GetUserProjects() {
            GetUserProjectsRequest inValue = new GetUserProjectsRequest();
            GetUserProjectsResponse retVal = ((NorvaRoPlatformService)(this)).GetUserProjects(inValue);
            return retVal.responseObjectProjects;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginGetUserProjects(GetUserProjectsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserProjects(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserProjects(System.AsyncCallback callback, object asyncState) {
            GetUserProjectsRequest inValue = new GetUserProjectsRequest();
            return ((NorvaRoPlatformService)(this)).BeginGetUserProjects(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserProjectsResponse NorvaRoPlatformService.EndGetUserProjects(System.IAsyncResult result) {
            return base.Channel.EndGetUserProjects(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ProjectInfo[] EndGetUserProjects(System.IAsyncResult result) {
            GetUserProjectsResponse retVal = ((NorvaRoPlatformService)(this)).EndGetUserProjects(result);
            return retVal.responseObjectProjects;
        }
        
        private System.IAsyncResult OnBeginGetUserProjects(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetUserProjects(callback, asyncState);
        }
        
        private object[] OnEndGetUserProjects(System.IAsyncResult result) {
            ProjectInfo[] retVal = this.EndGetUserProjects(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserProjectsCompleted(object state) {
            if ((this.GetUserProjectsCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserProjectsCompleted(this, new GetUserProjectsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserProjectsAsync() {
            this.GetUserProjectsAsync(null);
        }
        
        /// <remarks/>
        public void GetUserProjectsAsync(object userState) {
            if ((this.onBeginGetUserProjectsDelegate == null)) {
                this.onBeginGetUserProjectsDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginGetUserProjects);
            }
            if ((this.onEndGetUserProjectsDelegate == null)) {
                this.onEndGetUserProjectsDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndGetUserProjects);
            }
            if ((this.onGetUserProjectsCompletedDelegate == null)) {
                this.onGetUserProjectsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserProjectsCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserProjectsDelegate, null, this.onEndGetUserProjectsDelegate, this.onGetUserProjectsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserProjectsByUnitIdResponse NorvaRoPlatformService.GetUserProjectsByUnitId(GetUserProjectsByUnitIdRequest request) {
            return base.Channel.GetUserProjectsByUnitId(request);
        }
        
        /// <remarks/>
        public ProjectInfo[] GetUserProjectsByUnitId(string UnitId) {
            GetUserProjectsByUnitIdRequest inValue = new GetUserProjectsByUnitIdRequest();
            inValue.UnitId = UnitId;
            GetUserProjectsByUnitIdResponse retVal = ((NorvaRoPlatformService)(this)).GetUserProjectsByUnitId(inValue);
            return retVal.responseObjectProjects;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginGetUserProjectsByUnitId(GetUserProjectsByUnitIdRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserProjectsByUnitId(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserProjectsByUnitId(string UnitId, System.AsyncCallback callback, object asyncState) {
            GetUserProjectsByUnitIdRequest inValue = new GetUserProjectsByUnitIdRequest();
            inValue.UnitId = UnitId;
            return ((NorvaRoPlatformService)(this)).BeginGetUserProjectsByUnitId(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserProjectsByUnitIdResponse NorvaRoPlatformService.EndGetUserProjectsByUnitId(System.IAsyncResult result) {
            return base.Channel.EndGetUserProjectsByUnitId(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ProjectInfo[] EndGetUserProjectsByUnitId(System.IAsyncResult result) {
            GetUserProjectsByUnitIdResponse retVal = ((NorvaRoPlatformService)(this)).EndGetUserProjectsByUnitId(result);
            return retVal.responseObjectProjects;
        }
        
        private System.IAsyncResult OnBeginGetUserProjectsByUnitId(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string UnitId = ((string)(inValues[0]));
            return this.BeginGetUserProjectsByUnitId(UnitId, callback, asyncState);
        }
        
        private object[] OnEndGetUserProjectsByUnitId(System.IAsyncResult result) {
            ProjectInfo[] retVal = this.EndGetUserProjectsByUnitId(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserProjectsByUnitIdCompleted(object state) {
            if ((this.GetUserProjectsByUnitIdCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserProjectsByUnitIdCompleted(this, new GetUserProjectsByUnitIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserProjectsByUnitIdAsync(string UnitId) {
            this.GetUserProjectsByUnitIdAsync(UnitId, null);
        }
        
        /// <remarks/>
        public void GetUserProjectsByUnitIdAsync(string UnitId, object userState) {
            if ((this.onBeginGetUserProjectsByUnitIdDelegate == null)) {
                this.onBeginGetUserProjectsByUnitIdDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginGetUserProjectsByUnitId);
            }
            if ((this.onEndGetUserProjectsByUnitIdDelegate == null)) {
                this.onEndGetUserProjectsByUnitIdDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndGetUserProjectsByUnitId);
            }
            if ((this.onGetUserProjectsByUnitIdCompletedDelegate == null)) {
                this.onGetUserProjectsByUnitIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserProjectsByUnitIdCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserProjectsByUnitIdDelegate, new object[] {
                        UnitId}, this.onEndGetUserProjectsByUnitIdDelegate, this.onGetUserProjectsByUnitIdCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserDocumentResponse NorvaRoPlatformService.GetUserDocument(GetUserDocumentRequest request) {
            return base.Channel.GetUserDocument(request);
        }
        
        /// <remarks/>
        public Document GetUserDocument(DocumentInfo DocumentInfo) {
            GetUserDocumentRequest inValue = new GetUserDocumentRequest();
            inValue.DocumentInfo = DocumentInfo;
            GetUserDocumentResponse retVal = ((NorvaRoPlatformService)(this)).GetUserDocument(inValue);
            return retVal.responseObjectDocument;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginGetUserDocument(GetUserDocumentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserDocument(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserDocument(DocumentInfo DocumentInfo, System.AsyncCallback callback, object asyncState) {
            GetUserDocumentRequest inValue = new GetUserDocumentRequest();
            inValue.DocumentInfo = DocumentInfo;
            return ((NorvaRoPlatformService)(this)).BeginGetUserDocument(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserDocumentResponse NorvaRoPlatformService.EndGetUserDocument(System.IAsyncResult result) {
            return base.Channel.EndGetUserDocument(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Document EndGetUserDocument(System.IAsyncResult result) {
            GetUserDocumentResponse retVal = ((NorvaRoPlatformService)(this)).EndGetUserDocument(result);
            return retVal.responseObjectDocument;
        }
        
        private System.IAsyncResult OnBeginGetUserDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            NorvaRoPlatform.DocumentInfo DocumentInfo = ((NorvaRoPlatform.DocumentInfo)(inValues[0]));
            return this.BeginGetUserDocument(DocumentInfo, callback, asyncState);
        }
        
        private object[] OnEndGetUserDocument(System.IAsyncResult result) {
            NorvaRoPlatform.Document retVal = this.EndGetUserDocument(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserDocumentCompleted(object state) {
            if ((this.GetUserDocumentCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserDocumentCompleted(this, new GetUserDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserDocumentAsync(DocumentInfo DocumentInfo) {
            this.GetUserDocumentAsync(DocumentInfo, null);
        }
        
        /// <remarks/>
        public void GetUserDocumentAsync(DocumentInfo DocumentInfo, object userState) {
            if ((this.onBeginGetUserDocumentDelegate == null)) {
                this.onBeginGetUserDocumentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginGetUserDocument);
            }
            if ((this.onEndGetUserDocumentDelegate == null)) {
                this.onEndGetUserDocumentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndGetUserDocument);
            }
            if ((this.onGetUserDocumentCompletedDelegate == null)) {
                this.onGetUserDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserDocumentCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserDocumentDelegate, new object[] {
                        DocumentInfo}, this.onEndGetUserDocumentDelegate, this.onGetUserDocumentCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddDocumentResponse NorvaRoPlatformService.AddDocument(AddDocumentRequest request) {
            return base.Channel.AddDocument(request);
        }
        
        /// <remarks/>
        public Document AddDocument(ProjectInfo Info, Document Document) {
            AddDocumentRequest inValue = new AddDocumentRequest();
            inValue.Info = Info;
            inValue.Document = Document;
            AddDocumentResponse retVal = ((NorvaRoPlatformService)(this)).AddDocument(inValue);
            return retVal.responseObjectDocument;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginAddDocument(AddDocumentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddDocument(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddDocument(ProjectInfo Info, Document Document, System.AsyncCallback callback, object asyncState) {
            AddDocumentRequest inValue = new AddDocumentRequest();
            inValue.Info = Info;
            inValue.Document = Document;
            return ((NorvaRoPlatformService)(this)).BeginAddDocument(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddDocumentResponse NorvaRoPlatformService.EndAddDocument(System.IAsyncResult result) {
            return base.Channel.EndAddDocument(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Document EndAddDocument(System.IAsyncResult result) {
            AddDocumentResponse retVal = ((NorvaRoPlatformService)(this)).EndAddDocument(result);
            return retVal.responseObjectDocument;
        }
        
        private System.IAsyncResult OnBeginAddDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            NorvaRoPlatform.ProjectInfo Info = ((NorvaRoPlatform.ProjectInfo)(inValues[0]));
            NorvaRoPlatform.Document Document = ((NorvaRoPlatform.Document)(inValues[1]));
            return this.BeginAddDocument(Info, Document, callback, asyncState);
        }
        
        private object[] OnEndAddDocument(System.IAsyncResult result) {
            NorvaRoPlatform.Document retVal = this.EndAddDocument(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddDocumentCompleted(object state) {
            if ((this.AddDocumentCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddDocumentCompleted(this, new AddDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddDocumentAsync(ProjectInfo Info, Document Document) {
            this.AddDocumentAsync(Info, Document, null);
        }
        
        /// <remarks/>
        public void AddDocumentAsync(ProjectInfo Info, Document Document, object userState) {
            if ((this.onBeginAddDocumentDelegate == null)) {
                this.onBeginAddDocumentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginAddDocument);
            }
            if ((this.onEndAddDocumentDelegate == null)) {
                this.onEndAddDocumentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndAddDocument);
            }
            if ((this.onAddDocumentCompletedDelegate == null)) {
                this.onAddDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddDocumentCompleted);
            }
            base.InvokeAsync(this.onBeginAddDocumentDelegate, new object[] {
                        Info,
                        Document}, this.onEndAddDocumentDelegate, this.onAddDocumentCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateDocumentResponse NorvaRoPlatformService.UpdateDocument(UpdateDocumentRequest request) {
            return base.Channel.UpdateDocument(request);
        }
        
        /// <remarks/>
        public Document UpdateDocument(Document Document) {
            UpdateDocumentRequest inValue = new UpdateDocumentRequest();
            inValue.Document = Document;
            UpdateDocumentResponse retVal = ((NorvaRoPlatformService)(this)).UpdateDocument(inValue);
            return retVal.responseObjectDocument;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginUpdateDocument(UpdateDocumentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateDocument(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateDocument(Document Document, System.AsyncCallback callback, object asyncState) {
            UpdateDocumentRequest inValue = new UpdateDocumentRequest();
            inValue.Document = Document;
            return ((NorvaRoPlatformService)(this)).BeginUpdateDocument(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateDocumentResponse NorvaRoPlatformService.EndUpdateDocument(System.IAsyncResult result) {
            return base.Channel.EndUpdateDocument(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Document EndUpdateDocument(System.IAsyncResult result) {
            UpdateDocumentResponse retVal = ((NorvaRoPlatformService)(this)).EndUpdateDocument(result);
            return retVal.responseObjectDocument;
        }
        
        private System.IAsyncResult OnBeginUpdateDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            NorvaRoPlatform.Document Document = ((NorvaRoPlatform.Document)(inValues[0]));
            return this.BeginUpdateDocument(Document, callback, asyncState);
        }
        
        private object[] OnEndUpdateDocument(System.IAsyncResult result) {
            NorvaRoPlatform.Document retVal = this.EndUpdateDocument(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateDocumentCompleted(object state) {
            if ((this.UpdateDocumentCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateDocumentCompleted(this, new UpdateDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateDocumentAsync(Document Document) {
            this.UpdateDocumentAsync(Document, null);
        }
        
        /// <remarks/>
        public void UpdateDocumentAsync(Document Document, object userState) {
            if ((this.onBeginUpdateDocumentDelegate == null)) {
                this.onBeginUpdateDocumentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginUpdateDocument);
            }
            if ((this.onEndUpdateDocumentDelegate == null)) {
                this.onEndUpdateDocumentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndUpdateDocument);
            }
            if ((this.onUpdateDocumentCompletedDelegate == null)) {
                this.onUpdateDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateDocumentCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateDocumentDelegate, new object[] {
                        Document}, this.onEndUpdateDocumentDelegate, this.onUpdateDocumentCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveDocumentResponse NorvaRoPlatformService.RemoveDocument(RemoveDocumentRequest request) {
            return base.Channel.RemoveDocument(request);
        }
        
        /// <remarks/>
        public bool RemoveDocument(DocumentInfo DocumentInfo) {
            RemoveDocumentRequest inValue = new RemoveDocumentRequest();
            inValue.DocumentInfo = DocumentInfo;
            RemoveDocumentResponse retVal = ((NorvaRoPlatformService)(this)).RemoveDocument(inValue);
            return retVal.responseObjectBool;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginRemoveDocument(RemoveDocumentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveDocument(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveDocument(DocumentInfo DocumentInfo, System.AsyncCallback callback, object asyncState) {
            RemoveDocumentRequest inValue = new RemoveDocumentRequest();
            inValue.DocumentInfo = DocumentInfo;
            return ((NorvaRoPlatformService)(this)).BeginRemoveDocument(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveDocumentResponse NorvaRoPlatformService.EndRemoveDocument(System.IAsyncResult result) {
            return base.Channel.EndRemoveDocument(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndRemoveDocument(System.IAsyncResult result) {
            RemoveDocumentResponse retVal = ((NorvaRoPlatformService)(this)).EndRemoveDocument(result);
            return retVal.responseObjectBool;
        }
        
        private System.IAsyncResult OnBeginRemoveDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            NorvaRoPlatform.DocumentInfo DocumentInfo = ((NorvaRoPlatform.DocumentInfo)(inValues[0]));
            return this.BeginRemoveDocument(DocumentInfo, callback, asyncState);
        }
        
        private object[] OnEndRemoveDocument(System.IAsyncResult result) {
            bool retVal = this.EndRemoveDocument(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveDocumentCompleted(object state) {
            if ((this.RemoveDocumentCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveDocumentCompleted(this, new RemoveDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveDocumentAsync(DocumentInfo DocumentInfo) {
            this.RemoveDocumentAsync(DocumentInfo, null);
        }
        
        /// <remarks/>
        public void RemoveDocumentAsync(DocumentInfo DocumentInfo, object userState) {
            if ((this.onBeginRemoveDocumentDelegate == null)) {
                this.onBeginRemoveDocumentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginRemoveDocument);
            }
            if ((this.onEndRemoveDocumentDelegate == null)) {
                this.onEndRemoveDocumentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndRemoveDocument);
            }
            if ((this.onRemoveDocumentCompletedDelegate == null)) {
                this.onRemoveDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveDocumentCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveDocumentDelegate, new object[] {
                        DocumentInfo}, this.onEndRemoveDocumentDelegate, this.onRemoveDocumentCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddCommentResponse NorvaRoPlatformService.AddComment(AddCommentRequest request) {
            return base.Channel.AddComment(request);
        }
        
        /// <remarks/>
        public Document AddComment(Document Document, Comment Comment) {
            AddCommentRequest inValue = new AddCommentRequest();
            inValue.Document = Document;
            inValue.Comment = Comment;
            AddCommentResponse retVal = ((NorvaRoPlatformService)(this)).AddComment(inValue);
            return retVal.responseObjectDocument;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginAddComment(AddCommentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddComment(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddComment(Document Document, Comment Comment, System.AsyncCallback callback, object asyncState) {
            AddCommentRequest inValue = new AddCommentRequest();
            inValue.Document = Document;
            inValue.Comment = Comment;
            return ((NorvaRoPlatformService)(this)).BeginAddComment(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddCommentResponse NorvaRoPlatformService.EndAddComment(System.IAsyncResult result) {
            return base.Channel.EndAddComment(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Document EndAddComment(System.IAsyncResult result) {
            AddCommentResponse retVal = ((NorvaRoPlatformService)(this)).EndAddComment(result);
            return retVal.responseObjectDocument;
        }
        
        private System.IAsyncResult OnBeginAddComment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            NorvaRoPlatform.Document Document = ((NorvaRoPlatform.Document)(inValues[0]));
            NorvaRoPlatform.Comment Comment = ((NorvaRoPlatform.Comment)(inValues[1]));
            return this.BeginAddComment(Document, Comment, callback, asyncState);
        }
        
        private object[] OnEndAddComment(System.IAsyncResult result) {
            NorvaRoPlatform.Document retVal = this.EndAddComment(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddCommentCompleted(object state) {
            if ((this.AddCommentCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddCommentCompleted(this, new AddCommentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddCommentAsync(Document Document, Comment Comment) {
            this.AddCommentAsync(Document, Comment, null);
        }
        
        /// <remarks/>
        public void AddCommentAsync(Document Document, Comment Comment, object userState) {
            if ((this.onBeginAddCommentDelegate == null)) {
                this.onBeginAddCommentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginAddComment);
            }
            if ((this.onEndAddCommentDelegate == null)) {
                this.onEndAddCommentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndAddComment);
            }
            if ((this.onAddCommentCompletedDelegate == null)) {
                this.onAddCommentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddCommentCompleted);
            }
            base.InvokeAsync(this.onBeginAddCommentDelegate, new object[] {
                        Document,
                        Comment}, this.onEndAddCommentDelegate, this.onAddCommentCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddAttachmentResponse NorvaRoPlatformService.AddAttachment(AddAttachmentRequest request) {
            return base.Channel.AddAttachment(request);
        }
        
        /// <remarks/>
        public Document AddAttachment(Document Document, Attachment Attachment) {
            AddAttachmentRequest inValue = new AddAttachmentRequest();
            inValue.Document = Document;
            inValue.Attachment = Attachment;
            AddAttachmentResponse retVal = ((NorvaRoPlatformService)(this)).AddAttachment(inValue);
            return retVal.responseObjectDocument;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginAddAttachment(AddAttachmentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAttachment(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddAttachment(Document Document, Attachment Attachment, System.AsyncCallback callback, object asyncState) {
            AddAttachmentRequest inValue = new AddAttachmentRequest();
            inValue.Document = Document;
            inValue.Attachment = Attachment;
            return ((NorvaRoPlatformService)(this)).BeginAddAttachment(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddAttachmentResponse NorvaRoPlatformService.EndAddAttachment(System.IAsyncResult result) {
            return base.Channel.EndAddAttachment(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Document EndAddAttachment(System.IAsyncResult result) {
            AddAttachmentResponse retVal = ((NorvaRoPlatformService)(this)).EndAddAttachment(result);
            return retVal.responseObjectDocument;
        }
        
        private System.IAsyncResult OnBeginAddAttachment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            NorvaRoPlatform.Document Document = ((NorvaRoPlatform.Document)(inValues[0]));
            NorvaRoPlatform.Attachment Attachment = ((NorvaRoPlatform.Attachment)(inValues[1]));
            return this.BeginAddAttachment(Document, Attachment, callback, asyncState);
        }
        
        private object[] OnEndAddAttachment(System.IAsyncResult result) {
            NorvaRoPlatform.Document retVal = this.EndAddAttachment(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddAttachmentCompleted(object state) {
            if ((this.AddAttachmentCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddAttachmentCompleted(this, new AddAttachmentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddAttachmentAsync(Document Document, Attachment Attachment) {
            this.AddAttachmentAsync(Document, Attachment, null);
        }
        
        /// <remarks/>
        public void AddAttachmentAsync(Document Document, Attachment Attachment, object userState) {
            if ((this.onBeginAddAttachmentDelegate == null)) {
                this.onBeginAddAttachmentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginAddAttachment);
            }
            if ((this.onEndAddAttachmentDelegate == null)) {
                this.onEndAddAttachmentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndAddAttachment);
            }
            if ((this.onAddAttachmentCompletedDelegate == null)) {
                this.onAddAttachmentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddAttachmentCompleted);
            }
            base.InvokeAsync(this.onBeginAddAttachmentDelegate, new object[] {
                        Document,
                        Attachment}, this.onEndAddAttachmentDelegate, this.onAddAttachmentCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveAttachmentResponse NorvaRoPlatformService.RemoveAttachment(RemoveAttachmentRequest request) {
            return base.Channel.RemoveAttachment(request);
        }
        
        /// <remarks/>
        public Document RemoveAttachment(Document Document, Attachment Attachment) {
            RemoveAttachmentRequest inValue = new RemoveAttachmentRequest();
            inValue.Document = Document;
            inValue.Attachment = Attachment;
            RemoveAttachmentResponse retVal = ((NorvaRoPlatformService)(this)).RemoveAttachment(inValue);
            return retVal.responseObjectDocument;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginRemoveAttachment(RemoveAttachmentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveAttachment(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRemoveAttachment(Document Document, Attachment Attachment, System.AsyncCallback callback, object asyncState) {
            RemoveAttachmentRequest inValue = new RemoveAttachmentRequest();
            inValue.Document = Document;
            inValue.Attachment = Attachment;
            return ((NorvaRoPlatformService)(this)).BeginRemoveAttachment(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveAttachmentResponse NorvaRoPlatformService.EndRemoveAttachment(System.IAsyncResult result) {
            return base.Channel.EndRemoveAttachment(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Document EndRemoveAttachment(System.IAsyncResult result) {
            RemoveAttachmentResponse retVal = ((NorvaRoPlatformService)(this)).EndRemoveAttachment(result);
            return retVal.responseObjectDocument;
        }
        
        private System.IAsyncResult OnBeginRemoveAttachment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            NorvaRoPlatform.Document Document = ((NorvaRoPlatform.Document)(inValues[0]));
            NorvaRoPlatform.Attachment Attachment = ((NorvaRoPlatform.Attachment)(inValues[1]));
            return this.BeginRemoveAttachment(Document, Attachment, callback, asyncState);
        }
        
        private object[] OnEndRemoveAttachment(System.IAsyncResult result) {
            NorvaRoPlatform.Document retVal = this.EndRemoveAttachment(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRemoveAttachmentCompleted(object state) {
            if ((this.RemoveAttachmentCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveAttachmentCompleted(this, new RemoveAttachmentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveAttachmentAsync(Document Document, Attachment Attachment) {
            this.RemoveAttachmentAsync(Document, Attachment, null);
        }
        
        /// <remarks/>
        public void RemoveAttachmentAsync(Document Document, Attachment Attachment, object userState) {
            if ((this.onBeginRemoveAttachmentDelegate == null)) {
                this.onBeginRemoveAttachmentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginRemoveAttachment);
            }
            if ((this.onEndRemoveAttachmentDelegate == null)) {
                this.onEndRemoveAttachmentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndRemoveAttachment);
            }
            if ((this.onRemoveAttachmentCompletedDelegate == null)) {
                this.onRemoveAttachmentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveAttachmentCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveAttachmentDelegate, new object[] {
                        Document,
                        Attachment}, this.onEndRemoveAttachmentDelegate, this.onRemoveAttachmentCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateAttachmentResponse NorvaRoPlatformService.UpdateAttachment(UpdateAttachmentRequest request) {
            return base.Channel.UpdateAttachment(request);
        }
        
        /// <remarks/>
        public Document UpdateAttachment(Document Document, Attachment Attachment) {
            UpdateAttachmentRequest inValue = new UpdateAttachmentRequest();
            inValue.Document = Document;
            inValue.Attachment = Attachment;
            UpdateAttachmentResponse retVal = ((NorvaRoPlatformService)(this)).UpdateAttachment(inValue);
            return retVal.responseObjectDocument;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginUpdateAttachment(UpdateAttachmentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateAttachment(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateAttachment(Document Document, Attachment Attachment, System.AsyncCallback callback, object asyncState) {
            UpdateAttachmentRequest inValue = new UpdateAttachmentRequest();
            inValue.Document = Document;
            inValue.Attachment = Attachment;
            return ((NorvaRoPlatformService)(this)).BeginUpdateAttachment(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateAttachmentResponse NorvaRoPlatformService.EndUpdateAttachment(System.IAsyncResult result) {
            return base.Channel.EndUpdateAttachment(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public Document EndUpdateAttachment(System.IAsyncResult result) {
            UpdateAttachmentResponse retVal = ((NorvaRoPlatformService)(this)).EndUpdateAttachment(result);
            return retVal.responseObjectDocument;
        }
        
        private System.IAsyncResult OnBeginUpdateAttachment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            NorvaRoPlatform.Document Document = ((NorvaRoPlatform.Document)(inValues[0]));
            NorvaRoPlatform.Attachment Attachment = ((NorvaRoPlatform.Attachment)(inValues[1]));
            return this.BeginUpdateAttachment(Document, Attachment, callback, asyncState);
        }
        
        private object[] OnEndUpdateAttachment(System.IAsyncResult result) {
            NorvaRoPlatform.Document retVal = this.EndUpdateAttachment(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateAttachmentCompleted(object state) {
            if ((this.UpdateAttachmentCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateAttachmentCompleted(this, new UpdateAttachmentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateAttachmentAsync(Document Document, Attachment Attachment) {
            this.UpdateAttachmentAsync(Document, Attachment, null);
        }
        
        /// <remarks/>
        public void UpdateAttachmentAsync(Document Document, Attachment Attachment, object userState) {
            if ((this.onBeginUpdateAttachmentDelegate == null)) {
                this.onBeginUpdateAttachmentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginUpdateAttachment);
            }
            if ((this.onEndUpdateAttachmentDelegate == null)) {
                this.onEndUpdateAttachmentDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndUpdateAttachment);
            }
            if ((this.onUpdateAttachmentCompletedDelegate == null)) {
                this.onUpdateAttachmentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateAttachmentCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateAttachmentDelegate, new object[] {
                        Document,
                        Attachment}, this.onEndUpdateAttachmentDelegate, this.onUpdateAttachmentCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateNewBlobResponse NorvaRoPlatformService.CreateNewBlob(CreateNewBlobRequest request) {
            return base.Channel.CreateNewBlob(request);
        }
        
        /// <remarks/>
        public string CreateNewBlob() {
            CreateNewBlobRequest inValue = new CreateNewBlobRequest();
            CreateNewBlobResponse retVal = ((NorvaRoPlatformService)(this)).CreateNewBlob(inValue);
            return retVal.responseObjectUri;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginCreateNewBlob(CreateNewBlobRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateNewBlob(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateNewBlob(System.AsyncCallback callback, object asyncState) {
            CreateNewBlobRequest inValue = new CreateNewBlobRequest();
            return ((NorvaRoPlatformService)(this)).BeginCreateNewBlob(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateNewBlobResponse NorvaRoPlatformService.EndCreateNewBlob(System.IAsyncResult result) {
            return base.Channel.EndCreateNewBlob(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndCreateNewBlob(System.IAsyncResult result) {
            CreateNewBlobResponse retVal = ((NorvaRoPlatformService)(this)).EndCreateNewBlob(result);
            return retVal.responseObjectUri;
        }
        
        private System.IAsyncResult OnBeginCreateNewBlob(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginCreateNewBlob(callback, asyncState);
        }
        
        private object[] OnEndCreateNewBlob(System.IAsyncResult result) {
            string retVal = this.EndCreateNewBlob(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateNewBlobCompleted(object state) {
            if ((this.CreateNewBlobCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateNewBlobCompleted(this, new CreateNewBlobCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CreateNewBlobAsync() {
            this.CreateNewBlobAsync(null);
        }
        
        /// <remarks/>
        public void CreateNewBlobAsync(object userState) {
            if ((this.onBeginCreateNewBlobDelegate == null)) {
                this.onBeginCreateNewBlobDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginCreateNewBlob);
            }
            if ((this.onEndCreateNewBlobDelegate == null)) {
                this.onEndCreateNewBlobDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndCreateNewBlob);
            }
            if ((this.onCreateNewBlobCompletedDelegate == null)) {
                this.onCreateNewBlobCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateNewBlobCompleted);
            }
            base.InvokeAsync(this.onBeginCreateNewBlobDelegate, null, this.onEndCreateNewBlobDelegate, this.onCreateNewBlobCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBlobAccessResponse NorvaRoPlatformService.GetBlobAccess(GetBlobAccessRequest request) {
            return base.Channel.GetBlobAccess(request);
        }
        
        /// <remarks/>
        public string GetBlobAccess(string GeneralBlobLink) {
            GetBlobAccessRequest inValue = new GetBlobAccessRequest();
            inValue.GeneralBlobLink = GeneralBlobLink;
            GetBlobAccessResponse retVal = ((NorvaRoPlatformService)(this)).GetBlobAccess(inValue);
            return retVal.responseObjectUri;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginGetBlobAccess(GetBlobAccessRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBlobAccess(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetBlobAccess(string GeneralBlobLink, System.AsyncCallback callback, object asyncState) {
            GetBlobAccessRequest inValue = new GetBlobAccessRequest();
            inValue.GeneralBlobLink = GeneralBlobLink;
            return ((NorvaRoPlatformService)(this)).BeginGetBlobAccess(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBlobAccessResponse NorvaRoPlatformService.EndGetBlobAccess(System.IAsyncResult result) {
            return base.Channel.EndGetBlobAccess(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetBlobAccess(System.IAsyncResult result) {
            GetBlobAccessResponse retVal = ((NorvaRoPlatformService)(this)).EndGetBlobAccess(result);
            return retVal.responseObjectUri;
        }
        
        private System.IAsyncResult OnBeginGetBlobAccess(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string GeneralBlobLink = ((string)(inValues[0]));
            return this.BeginGetBlobAccess(GeneralBlobLink, callback, asyncState);
        }
        
        private object[] OnEndGetBlobAccess(System.IAsyncResult result) {
            string retVal = this.EndGetBlobAccess(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBlobAccessCompleted(object state) {
            if ((this.GetBlobAccessCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBlobAccessCompleted(this, new GetBlobAccessCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetBlobAccessAsync(string GeneralBlobLink) {
            this.GetBlobAccessAsync(GeneralBlobLink, null);
        }
        
        /// <remarks/>
        public void GetBlobAccessAsync(string GeneralBlobLink, object userState) {
            if ((this.onBeginGetBlobAccessDelegate == null)) {
                this.onBeginGetBlobAccessDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginGetBlobAccess);
            }
            if ((this.onEndGetBlobAccessDelegate == null)) {
                this.onEndGetBlobAccessDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndGetBlobAccess);
            }
            if ((this.onGetBlobAccessCompletedDelegate == null)) {
                this.onGetBlobAccessCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBlobAccessCompleted);
            }
            base.InvokeAsync(this.onBeginGetBlobAccessDelegate, new object[] {
                        GeneralBlobLink}, this.onEndGetBlobAccessDelegate, this.onGetBlobAccessCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LogBlobAccessErrorResponse NorvaRoPlatformService.LogBlobAccessError(LogBlobAccessErrorRequest request) {
            return base.Channel.LogBlobAccessError(request);
        }
        
        /// <remarks/>
        public bool LogBlobAccessError(string GeneralBlobLink, string Message) {
            LogBlobAccessErrorRequest inValue = new LogBlobAccessErrorRequest();
            inValue.GeneralBlobLink = GeneralBlobLink;
            inValue.Message = Message;
            LogBlobAccessErrorResponse retVal = ((NorvaRoPlatformService)(this)).LogBlobAccessError(inValue);
            return retVal.responseObjectBool;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginLogBlobAccessError(LogBlobAccessErrorRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLogBlobAccessError(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginLogBlobAccessError(string GeneralBlobLink, string Message, System.AsyncCallback callback, object asyncState) {
            LogBlobAccessErrorRequest inValue = new LogBlobAccessErrorRequest();
            inValue.GeneralBlobLink = GeneralBlobLink;
            inValue.Message = Message;
            return ((NorvaRoPlatformService)(this)).BeginLogBlobAccessError(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LogBlobAccessErrorResponse NorvaRoPlatformService.EndLogBlobAccessError(System.IAsyncResult result) {
            return base.Channel.EndLogBlobAccessError(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndLogBlobAccessError(System.IAsyncResult result) {
            LogBlobAccessErrorResponse retVal = ((NorvaRoPlatformService)(this)).EndLogBlobAccessError(result);
            return retVal.responseObjectBool;
        }
        
        private System.IAsyncResult OnBeginLogBlobAccessError(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string GeneralBlobLink = ((string)(inValues[0]));
            string Message = ((string)(inValues[1]));
            return this.BeginLogBlobAccessError(GeneralBlobLink, Message, callback, asyncState);
        }
        
        private object[] OnEndLogBlobAccessError(System.IAsyncResult result) {
            bool retVal = this.EndLogBlobAccessError(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLogBlobAccessErrorCompleted(object state) {
            if ((this.LogBlobAccessErrorCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.LogBlobAccessErrorCompleted(this, new LogBlobAccessErrorCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LogBlobAccessErrorAsync(string GeneralBlobLink, string Message) {
            this.LogBlobAccessErrorAsync(GeneralBlobLink, Message, null);
        }
        
        /// <remarks/>
        public void LogBlobAccessErrorAsync(string GeneralBlobLink, string Message, object userState) {
            if ((this.onBeginLogBlobAccessErrorDelegate == null)) {
                this.onBeginLogBlobAccessErrorDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginLogBlobAccessError);
            }
            if ((this.onEndLogBlobAccessErrorDelegate == null)) {
                this.onEndLogBlobAccessErrorDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndLogBlobAccessError);
            }
            if ((this.onLogBlobAccessErrorCompletedDelegate == null)) {
                this.onLogBlobAccessErrorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogBlobAccessErrorCompleted);
            }
            base.InvokeAsync(this.onBeginLogBlobAccessErrorDelegate, new object[] {
                        GeneralBlobLink,
                        Message}, this.onEndLogBlobAccessErrorDelegate, this.onLogBlobAccessErrorCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BeginCalculationResponse NorvaRoPlatformService.BeginCalculation(BeginCalculationRequest request) {
            return base.Channel.BeginCalculation(request);
        }
        
        /// <remarks/>
        public string BeginCalculation(string CalculaltionUnitId, string CalculaltionType) {
            BeginCalculationRequest inValue = new BeginCalculationRequest();
            inValue.CalculaltionUnitId = CalculaltionUnitId;
            inValue.CalculaltionType = CalculaltionType;
            BeginCalculationResponse retVal = ((NorvaRoPlatformService)(this)).BeginCalculation(inValue);
            return retVal.responseObjectGuid;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginBeginCalculation(BeginCalculationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBeginCalculation(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginBeginCalculation(string CalculaltionUnitId, string CalculaltionType, System.AsyncCallback callback, object asyncState) {
            BeginCalculationRequest inValue = new BeginCalculationRequest();
            inValue.CalculaltionUnitId = CalculaltionUnitId;
            inValue.CalculaltionType = CalculaltionType;
            return ((NorvaRoPlatformService)(this)).BeginBeginCalculation(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BeginCalculationResponse NorvaRoPlatformService.EndBeginCalculation(System.IAsyncResult result) {
            return base.Channel.EndBeginCalculation(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndBeginCalculation(System.IAsyncResult result) {
            BeginCalculationResponse retVal = ((NorvaRoPlatformService)(this)).EndBeginCalculation(result);
            return retVal.responseObjectGuid;
        }
        
        private System.IAsyncResult OnBeginBeginCalculation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string CalculaltionUnitId = ((string)(inValues[0]));
            string CalculaltionType = ((string)(inValues[1]));
            return this.BeginBeginCalculation(CalculaltionUnitId, CalculaltionType, callback, asyncState);
        }
        
        private object[] OnEndBeginCalculation(System.IAsyncResult result) {
            string retVal = this.EndBeginCalculation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnBeginCalculationCompleted(object state) {
            if ((this.BeginCalculationCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.BeginCalculationCompleted(this, new BeginCalculationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BeginCalculationAsync(string CalculaltionUnitId, string CalculaltionType) {
            this.BeginCalculationAsync(CalculaltionUnitId, CalculaltionType, null);
        }
        
        /// <remarks/>
        public void BeginCalculationAsync(string CalculaltionUnitId, string CalculaltionType, object userState) {
            if ((this.onBeginBeginCalculationDelegate == null)) {
                this.onBeginBeginCalculationDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginBeginCalculation);
            }
            if ((this.onEndBeginCalculationDelegate == null)) {
                this.onEndBeginCalculationDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndBeginCalculation);
            }
            if ((this.onBeginCalculationCompletedDelegate == null)) {
                this.onBeginCalculationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBeginCalculationCompleted);
            }
            base.InvokeAsync(this.onBeginBeginCalculationDelegate, new object[] {
                        CalculaltionUnitId,
                        CalculaltionType}, this.onEndBeginCalculationDelegate, this.onBeginCalculationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EndCalculationResponse NorvaRoPlatformService.EndCalculation(EndCalculationRequest request) {
            return base.Channel.EndCalculation(request);
        }
        
        /// <remarks/>
        public bool EndCalculation(string TransactionId) {
            EndCalculationRequest inValue = new EndCalculationRequest();
            inValue.TransactionId = TransactionId;
            EndCalculationResponse retVal = ((NorvaRoPlatformService)(this)).EndCalculation(inValue);
            return retVal.responseObjectBool;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginEndCalculation(EndCalculationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEndCalculation(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginEndCalculation(string TransactionId, System.AsyncCallback callback, object asyncState) {
            EndCalculationRequest inValue = new EndCalculationRequest();
            inValue.TransactionId = TransactionId;
            return ((NorvaRoPlatformService)(this)).BeginEndCalculation(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EndCalculationResponse NorvaRoPlatformService.EndEndCalculation(System.IAsyncResult result) {
            return base.Channel.EndEndCalculation(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndEndCalculation(System.IAsyncResult result) {
            EndCalculationResponse retVal = ((NorvaRoPlatformService)(this)).EndEndCalculation(result);
            return retVal.responseObjectBool;
        }
        
        private System.IAsyncResult OnBeginEndCalculation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string TransactionId = ((string)(inValues[0]));
            return this.BeginEndCalculation(TransactionId, callback, asyncState);
        }
        
        private object[] OnEndEndCalculation(System.IAsyncResult result) {
            bool retVal = this.EndEndCalculation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnEndCalculationCompleted(object state) {
            if ((this.EndCalculationCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.EndCalculationCompleted(this, new EndCalculationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void EndCalculationAsync(string TransactionId) {
            this.EndCalculationAsync(TransactionId, null);
        }
        
        /// <remarks/>
        public void EndCalculationAsync(string TransactionId, object userState) {
            if ((this.onBeginEndCalculationDelegate == null)) {
                this.onBeginEndCalculationDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginEndCalculation);
            }
            if ((this.onEndEndCalculationDelegate == null)) {
                this.onEndEndCalculationDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndEndCalculation);
            }
            if ((this.onEndCalculationCompletedDelegate == null)) {
                this.onEndCalculationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEndCalculationCompleted);
            }
            base.InvokeAsync(this.onBeginEndCalculationDelegate, new object[] {
                        TransactionId}, this.onEndEndCalculationDelegate, this.onEndCalculationCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidateUserResponse NorvaRoPlatformService.ValidateUser(ValidateUserRequest request) {
            return base.Channel.ValidateUser(request);
        }
        
        /// <remarks/>
        public bool ValidateUser() {
            ValidateUserRequest inValue = new ValidateUserRequest();
            ValidateUserResponse retVal = ((NorvaRoPlatformService)(this)).ValidateUser(inValue);
            return retVal.responseObjectBool;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginValidateUser(ValidateUserRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginValidateUser(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginValidateUser(System.AsyncCallback callback, object asyncState) {
            ValidateUserRequest inValue = new ValidateUserRequest();
            return ((NorvaRoPlatformService)(this)).BeginValidateUser(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ValidateUserResponse NorvaRoPlatformService.EndValidateUser(System.IAsyncResult result) {
            return base.Channel.EndValidateUser(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndValidateUser(System.IAsyncResult result) {
            ValidateUserResponse retVal = ((NorvaRoPlatformService)(this)).EndValidateUser(result);
            return retVal.responseObjectBool;
        }
        
        private System.IAsyncResult OnBeginValidateUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginValidateUser(callback, asyncState);
        }
        
        private object[] OnEndValidateUser(System.IAsyncResult result) {
            bool retVal = this.EndValidateUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnValidateUserCompleted(object state) {
            if ((this.ValidateUserCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.ValidateUserCompleted(this, new ValidateUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ValidateUserAsync() {
            this.ValidateUserAsync(null);
        }
        
        /// <remarks/>
        public void ValidateUserAsync(object userState) {
            if ((this.onBeginValidateUserDelegate == null)) {
                this.onBeginValidateUserDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginValidateUser);
            }
            if ((this.onEndValidateUserDelegate == null)) {
                this.onEndValidateUserDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndValidateUser);
            }
            if ((this.onValidateUserCompletedDelegate == null)) {
                this.onValidateUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnValidateUserCompleted);
            }
            base.InvokeAsync(this.onBeginValidateUserDelegate, null, this.onEndValidateUserDelegate, this.onValidateUserCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGlobalTableResponse NorvaRoPlatformService.GetGlobalTable(GetGlobalTableRequest request) {
            return base.Channel.GetGlobalTable(request);
        }
        
        /// <remarks/>
        public string GetGlobalTable(string TableLabel) {
            GetGlobalTableRequest inValue = new GetGlobalTableRequest();
            inValue.TableLabel = TableLabel;
            GetGlobalTableResponse retVal = ((NorvaRoPlatformService)(this)).GetGlobalTable(inValue);
            return retVal.responseObjectTable;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginGetGlobalTable(GetGlobalTableRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGlobalTable(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetGlobalTable(string TableLabel, System.AsyncCallback callback, object asyncState) {
            GetGlobalTableRequest inValue = new GetGlobalTableRequest();
            inValue.TableLabel = TableLabel;
            return ((NorvaRoPlatformService)(this)).BeginGetGlobalTable(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetGlobalTableResponse NorvaRoPlatformService.EndGetGlobalTable(System.IAsyncResult result) {
            return base.Channel.EndGetGlobalTable(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetGlobalTable(System.IAsyncResult result) {
            GetGlobalTableResponse retVal = ((NorvaRoPlatformService)(this)).EndGetGlobalTable(result);
            return retVal.responseObjectTable;
        }
        
        private System.IAsyncResult OnBeginGetGlobalTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string TableLabel = ((string)(inValues[0]));
            return this.BeginGetGlobalTable(TableLabel, callback, asyncState);
        }
        
        private object[] OnEndGetGlobalTable(System.IAsyncResult result) {
            string retVal = this.EndGetGlobalTable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetGlobalTableCompleted(object state) {
            if ((this.GetGlobalTableCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetGlobalTableCompleted(this, new GetGlobalTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetGlobalTableAsync(string TableLabel) {
            this.GetGlobalTableAsync(TableLabel, null);
        }
        
        /// <remarks/>
        public void GetGlobalTableAsync(string TableLabel, object userState) {
            if ((this.onBeginGetGlobalTableDelegate == null)) {
                this.onBeginGetGlobalTableDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginGetGlobalTable);
            }
            if ((this.onEndGetGlobalTableDelegate == null)) {
                this.onEndGetGlobalTableDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndGetGlobalTable);
            }
            if ((this.onGetGlobalTableCompletedDelegate == null)) {
                this.onGetGlobalTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetGlobalTableCompleted);
            }
            base.InvokeAsync(this.onBeginGetGlobalTableDelegate, new object[] {
                        TableLabel}, this.onEndGetGlobalTableDelegate, this.onGetGlobalTableCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProjectTableResponse NorvaRoPlatformService.GetProjectTable(GetProjectTableRequest request) {
            return base.Channel.GetProjectTable(request);
        }
        
        /// <remarks/>
        public string GetProjectTable(string TableLabel, ProjectInfo ProjectInfo) {
            GetProjectTableRequest inValue = new GetProjectTableRequest();
            inValue.TableLabel = TableLabel;
            inValue.ProjectInfo = ProjectInfo;
            GetProjectTableResponse retVal = ((NorvaRoPlatformService)(this)).GetProjectTable(inValue);
            return retVal.responseObjectTable;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginGetProjectTable(GetProjectTableRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProjectTable(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetProjectTable(string TableLabel, ProjectInfo ProjectInfo, System.AsyncCallback callback, object asyncState) {
            GetProjectTableRequest inValue = new GetProjectTableRequest();
            inValue.TableLabel = TableLabel;
            inValue.ProjectInfo = ProjectInfo;
            return ((NorvaRoPlatformService)(this)).BeginGetProjectTable(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProjectTableResponse NorvaRoPlatformService.EndGetProjectTable(System.IAsyncResult result) {
            return base.Channel.EndGetProjectTable(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndGetProjectTable(System.IAsyncResult result) {
            GetProjectTableResponse retVal = ((NorvaRoPlatformService)(this)).EndGetProjectTable(result);
            return retVal.responseObjectTable;
        }
        
        private System.IAsyncResult OnBeginGetProjectTable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string TableLabel = ((string)(inValues[0]));
            NorvaRoPlatform.ProjectInfo ProjectInfo = ((NorvaRoPlatform.ProjectInfo)(inValues[1]));
            return this.BeginGetProjectTable(TableLabel, ProjectInfo, callback, asyncState);
        }
        
        private object[] OnEndGetProjectTable(System.IAsyncResult result) {
            string retVal = this.EndGetProjectTable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProjectTableCompleted(object state) {
            if ((this.GetProjectTableCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProjectTableCompleted(this, new GetProjectTableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetProjectTableAsync(string TableLabel, ProjectInfo ProjectInfo) {
            this.GetProjectTableAsync(TableLabel, ProjectInfo, null);
        }
        
        /// <remarks/>
        public void GetProjectTableAsync(string TableLabel, ProjectInfo ProjectInfo, object userState) {
            if ((this.onBeginGetProjectTableDelegate == null)) {
                this.onBeginGetProjectTableDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginGetProjectTable);
            }
            if ((this.onEndGetProjectTableDelegate == null)) {
                this.onEndGetProjectTableDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndGetProjectTable);
            }
            if ((this.onGetProjectTableCompletedDelegate == null)) {
                this.onGetProjectTableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProjectTableCompleted);
            }
            base.InvokeAsync(this.onBeginGetProjectTableDelegate, new object[] {
                        TableLabel,
                        ProjectInfo}, this.onEndGetProjectTableDelegate, this.onGetProjectTableCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTableLabelsResponse NorvaRoPlatformService.GetTableLabels(GetTableLabelsRequest request) {
            return base.Channel.GetTableLabels(request);
        }
        
        /// <remarks/>
        public string[] GetTableLabels() {
            GetTableLabelsRequest inValue = new GetTableLabelsRequest();
            GetTableLabelsResponse retVal = ((NorvaRoPlatformService)(this)).GetTableLabels(inValue);
            return retVal.responseObjectLabels;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginGetTableLabels(GetTableLabelsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTableLabels(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetTableLabels(System.AsyncCallback callback, object asyncState) {
            GetTableLabelsRequest inValue = new GetTableLabelsRequest();
            return ((NorvaRoPlatformService)(this)).BeginGetTableLabels(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTableLabelsResponse NorvaRoPlatformService.EndGetTableLabels(System.IAsyncResult result) {
            return base.Channel.EndGetTableLabels(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string[] EndGetTableLabels(System.IAsyncResult result) {
            GetTableLabelsResponse retVal = ((NorvaRoPlatformService)(this)).EndGetTableLabels(result);
            return retVal.responseObjectLabels;
        }
        
        private System.IAsyncResult OnBeginGetTableLabels(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetTableLabels(callback, asyncState);
        }
        
        private object[] OnEndGetTableLabels(System.IAsyncResult result) {
            string[] retVal = this.EndGetTableLabels(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTableLabelsCompleted(object state) {
            if ((this.GetTableLabelsCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTableLabelsCompleted(this, new GetTableLabelsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetTableLabelsAsync() {
            this.GetTableLabelsAsync(null);
        }
        
        /// <remarks/>
        public void GetTableLabelsAsync(object userState) {
            if ((this.onBeginGetTableLabelsDelegate == null)) {
                this.onBeginGetTableLabelsDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginGetTableLabels);
            }
            if ((this.onEndGetTableLabelsDelegate == null)) {
                this.onEndGetTableLabelsDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndGetTableLabels);
            }
            if ((this.onGetTableLabelsCompletedDelegate == null)) {
                this.onGetTableLabelsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTableLabelsCompleted);
            }
            base.InvokeAsync(this.onBeginGetTableLabelsDelegate, null, this.onEndGetTableLabelsDelegate, this.onGetTableLabelsCompletedDelegate, userState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserStatusResponse NorvaRoPlatformService.GetUserStatus(GetUserStatusRequest request) {
            return base.Channel.GetUserStatus(request);
        }
        
        /// <remarks/>
        public UserStatus GetUserStatus() {
            GetUserStatusRequest inValue = new GetUserStatusRequest();
            GetUserStatusResponse retVal = ((NorvaRoPlatformService)(this)).GetUserStatus(inValue);
            return retVal.responseObjectStatus;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult NorvaRoPlatformService.BeginGetUserStatus(GetUserStatusRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserStatus(request, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUserStatus(System.AsyncCallback callback, object asyncState) {
            GetUserStatusRequest inValue = new GetUserStatusRequest();
            return ((NorvaRoPlatformService)(this)).BeginGetUserStatus(inValue, callback, asyncState);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserStatusResponse NorvaRoPlatformService.EndGetUserStatus(System.IAsyncResult result) {
            return base.Channel.EndGetUserStatus(result);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public UserStatus EndGetUserStatus(System.IAsyncResult result) {
            GetUserStatusResponse retVal = ((NorvaRoPlatformService)(this)).EndGetUserStatus(result);
            return retVal.responseObjectStatus;
        }
        
        private System.IAsyncResult OnBeginGetUserStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetUserStatus(callback, asyncState);
        }
        
        private object[] OnEndGetUserStatus(System.IAsyncResult result) {
            UserStatus retVal = this.EndGetUserStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserStatusCompleted(object state) {
            if ((this.GetUserStatusCompleted != null)) {
                System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<NorvaRoPlatformService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserStatusCompleted(this, new GetUserStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserStatusAsync() {
            this.GetUserStatusAsync(null);
        }
        
        /// <remarks/>
        public void GetUserStatusAsync(object userState) {
            if ((this.onBeginGetUserStatusDelegate == null)) {
                this.onBeginGetUserStatusDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.BeginOperationDelegate(this.OnBeginGetUserStatus);
            }
            if ((this.onEndGetUserStatusDelegate == null)) {
                this.onEndGetUserStatusDelegate = new System.ServiceModel.ClientBase<NorvaRoPlatformService>.EndOperationDelegate(this.OnEndGetUserStatus);
            }
            if ((this.onGetUserStatusCompletedDelegate == null)) {
                this.onGetUserStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserStatusCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserStatusDelegate, null, this.onEndGetUserStatusDelegate, this.onGetUserStatusCompletedDelegate, userState);
        }
    }
}

#pragma warning restore 1591
