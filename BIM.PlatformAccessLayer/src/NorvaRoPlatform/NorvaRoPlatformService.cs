namespace BIM.PlatformAccessLayer.NorvaRoPlatform {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:soap_server", ConfigurationName="NorvaRoPlatform.NorvaRoPlatformService")]
    public interface NorvaRoPlatformService {

        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#LoginUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.LoginUserResponse LoginUser(BIM.PlatformAccessLayer.NorvaRoPlatform.LoginUserRequest request);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#LoginUser", ReplyAction="*")]
        System.IAsyncResult BeginLoginUser(BIM.PlatformAccessLayer.NorvaRoPlatform.LoginUserRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.LoginUserResponse EndLoginUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#Validate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.ValidateResponse Validate(BIM.PlatformAccessLayer.NorvaRoPlatform.ValidateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#Validate", ReplyAction="*")]
        System.IAsyncResult BeginValidate(BIM.PlatformAccessLayer.NorvaRoPlatform.ValidateRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.ValidateResponse EndValidate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#LogoutUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.LogoutUserResponse LogoutUser(BIM.PlatformAccessLayer.NorvaRoPlatform.LogoutUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#LogoutUser", ReplyAction="*")]
        System.IAsyncResult BeginLogoutUser(BIM.PlatformAccessLayer.NorvaRoPlatform.LogoutUserRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.LogoutUserResponse EndLogoutUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#GetUserProjects", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserProjectsResponse GetUserProjects(BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserProjectsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#GetUserProjects", ReplyAction="*")]
        System.IAsyncResult BeginGetUserProjects(BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserProjectsRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserProjectsResponse EndGetUserProjects(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#GetUserProjectsByUnitId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserProjectsByUnitIdResponse GetUserProjectsByUnitId(BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserProjectsByUnitIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#GetUserProjectsByUnitId", ReplyAction="*")]
        System.IAsyncResult BeginGetUserProjectsByUnitId(BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserProjectsByUnitIdRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserProjectsByUnitIdResponse EndGetUserProjectsByUnitId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#GetUserDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserDocumentResponse GetUserDocument(BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#GetUserDocument", ReplyAction="*")]
        System.IAsyncResult BeginGetUserDocument(BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserDocumentRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserDocumentResponse EndGetUserDocument(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#AddDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.AddDocumentResponse AddDocument(BIM.PlatformAccessLayer.NorvaRoPlatform.AddDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#AddDocument", ReplyAction="*")]
        System.IAsyncResult BeginAddDocument(BIM.PlatformAccessLayer.NorvaRoPlatform.AddDocumentRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.AddDocumentResponse EndAddDocument(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#UpdateDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.UpdateDocumentResponse UpdateDocument(BIM.PlatformAccessLayer.NorvaRoPlatform.UpdateDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#UpdateDocument", ReplyAction="*")]
        System.IAsyncResult BeginUpdateDocument(BIM.PlatformAccessLayer.NorvaRoPlatform.UpdateDocumentRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.UpdateDocumentResponse EndUpdateDocument(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#RemoveDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.RemoveDocumentResponse RemoveDocument(BIM.PlatformAccessLayer.NorvaRoPlatform.RemoveDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#RemoveDocument", ReplyAction="*")]
        System.IAsyncResult BeginRemoveDocument(BIM.PlatformAccessLayer.NorvaRoPlatform.RemoveDocumentRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.RemoveDocumentResponse EndRemoveDocument(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#AddComment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.AddCommentResponse AddComment(BIM.PlatformAccessLayer.NorvaRoPlatform.AddCommentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#AddComment", ReplyAction="*")]
        System.IAsyncResult BeginAddComment(BIM.PlatformAccessLayer.NorvaRoPlatform.AddCommentRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.AddCommentResponse EndAddComment(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#AddAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.AddAttachmentResponse AddAttachment(BIM.PlatformAccessLayer.NorvaRoPlatform.AddAttachmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#AddAttachment", ReplyAction="*")]
        System.IAsyncResult BeginAddAttachment(BIM.PlatformAccessLayer.NorvaRoPlatform.AddAttachmentRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.AddAttachmentResponse EndAddAttachment(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#RemoveAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.RemoveAttachmentResponse RemoveAttachment(BIM.PlatformAccessLayer.NorvaRoPlatform.RemoveAttachmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#RemoveAttachment", ReplyAction="*")]
        System.IAsyncResult BeginRemoveAttachment(BIM.PlatformAccessLayer.NorvaRoPlatform.RemoveAttachmentRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.RemoveAttachmentResponse EndRemoveAttachment(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#UpdateAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.UpdateAttachmentResponse UpdateAttachment(BIM.PlatformAccessLayer.NorvaRoPlatform.UpdateAttachmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#UpdateAttachment", ReplyAction="*")]
        System.IAsyncResult BeginUpdateAttachment(BIM.PlatformAccessLayer.NorvaRoPlatform.UpdateAttachmentRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.UpdateAttachmentResponse EndUpdateAttachment(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#CreateNewBlob", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.CreateNewBlobResponse CreateNewBlob(BIM.PlatformAccessLayer.NorvaRoPlatform.CreateNewBlobRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#CreateNewBlob", ReplyAction="*")]
        System.IAsyncResult BeginCreateNewBlob(BIM.PlatformAccessLayer.NorvaRoPlatform.CreateNewBlobRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.CreateNewBlobResponse EndCreateNewBlob(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#GetBlobAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetBlobAccessResponse GetBlobAccess(BIM.PlatformAccessLayer.NorvaRoPlatform.GetBlobAccessRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#GetBlobAccess", ReplyAction="*")]
        System.IAsyncResult BeginGetBlobAccess(BIM.PlatformAccessLayer.NorvaRoPlatform.GetBlobAccessRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetBlobAccessResponse EndGetBlobAccess(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#LogBlobAccessError", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.LogBlobAccessErrorResponse LogBlobAccessError(BIM.PlatformAccessLayer.NorvaRoPlatform.LogBlobAccessErrorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#LogBlobAccessError", ReplyAction="*")]
        System.IAsyncResult BeginLogBlobAccessError(BIM.PlatformAccessLayer.NorvaRoPlatform.LogBlobAccessErrorRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.LogBlobAccessErrorResponse EndLogBlobAccessError(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#BeginCalculation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.BeginCalculationResponse BeginCalculation(BIM.PlatformAccessLayer.NorvaRoPlatform.BeginCalculationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#BeginCalculation", ReplyAction="*")]
        System.IAsyncResult BeginBeginCalculation(BIM.PlatformAccessLayer.NorvaRoPlatform.BeginCalculationRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.BeginCalculationResponse EndBeginCalculation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#EndCalculation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.EndCalculationResponse EndCalculation(BIM.PlatformAccessLayer.NorvaRoPlatform.EndCalculationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#EndCalculation", ReplyAction="*")]
        System.IAsyncResult BeginEndCalculation(BIM.PlatformAccessLayer.NorvaRoPlatform.EndCalculationRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.EndCalculationResponse EndEndCalculation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#ValidateUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.ValidateUserResponse ValidateUser(BIM.PlatformAccessLayer.NorvaRoPlatform.ValidateUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#ValidateUser", ReplyAction="*")]
        System.IAsyncResult BeginValidateUser(BIM.PlatformAccessLayer.NorvaRoPlatform.ValidateUserRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.ValidateUserResponse EndValidateUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#GetGlobalTable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetGlobalTableResponse GetGlobalTable(BIM.PlatformAccessLayer.NorvaRoPlatform.GetGlobalTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#GetGlobalTable", ReplyAction="*")]
        System.IAsyncResult BeginGetGlobalTable(BIM.PlatformAccessLayer.NorvaRoPlatform.GetGlobalTableRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetGlobalTableResponse EndGetGlobalTable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#GetProjectTable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetProjectTableResponse GetProjectTable(BIM.PlatformAccessLayer.NorvaRoPlatform.GetProjectTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#GetProjectTable", ReplyAction="*")]
        System.IAsyncResult BeginGetProjectTable(BIM.PlatformAccessLayer.NorvaRoPlatform.GetProjectTableRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetProjectTableResponse EndGetProjectTable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#GetTableLabels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetTableLabelsResponse GetTableLabels(BIM.PlatformAccessLayer.NorvaRoPlatform.GetTableLabelsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#GetTableLabels", ReplyAction="*")]
        System.IAsyncResult BeginGetTableLabels(BIM.PlatformAccessLayer.NorvaRoPlatform.GetTableLabelsRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetTableLabelsResponse EndGetTableLabels(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:xmethods-delayed-quotes#GetUserStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserStatusResponse GetUserStatus(BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:xmethods-delayed-quotes#GetUserStatus", ReplyAction="*")]
        System.IAsyncResult BeginGetUserStatus(BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserStatusRequest request, System.AsyncCallback callback, object asyncState);
        
        BIM.PlatformAccessLayer.NorvaRoPlatform.GetUserStatusResponse EndGetUserStatus(System.IAsyncResult result);
    }
}
