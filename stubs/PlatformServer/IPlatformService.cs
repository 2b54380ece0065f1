// Stand-in for the cloud project platform server: the service side of the SOAP operations that
// BIM.PlatformAccessLayer.NorvaRoPlatformServiceClient calls (same actions and messages).
using System.ServiceModel;
using BIM.PlatformAccessLayer.NorvaRoPlatform;

namespace PlatformServer
{
    [ServiceContract(Namespace = "urn:soap_server", Name = "NorvaRoPlatformService")]
    public interface IPlatformService
    {
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "LoginUser", ReplyAction = "*")] LoginUserResponse LoginUser(LoginUserRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "Validate", ReplyAction = "*")] ValidateResponse Validate(ValidateRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "LogoutUser", ReplyAction = "*")] LogoutUserResponse LogoutUser(LogoutUserRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "GetUserProjects", ReplyAction = "*")] GetUserProjectsResponse GetUserProjects(GetUserProjectsRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "GetUserProjectsByUnitId", ReplyAction = "*")] GetUserProjectsByUnitIdResponse GetUserProjectsByUnitId(GetUserProjectsByUnitIdRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "GetUserDocument", ReplyAction = "*")] GetUserDocumentResponse GetUserDocument(GetUserDocumentRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "AddDocument", ReplyAction = "*")] AddDocumentResponse AddDocument(AddDocumentRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "UpdateDocument", ReplyAction = "*")] UpdateDocumentResponse UpdateDocument(UpdateDocumentRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "RemoveDocument", ReplyAction = "*")] RemoveDocumentResponse RemoveDocument(RemoveDocumentRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "AddComment", ReplyAction = "*")] AddCommentResponse AddComment(AddCommentRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "AddAttachment", ReplyAction = "*")] AddAttachmentResponse AddAttachment(AddAttachmentRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "RemoveAttachment", ReplyAction = "*")] RemoveAttachmentResponse RemoveAttachment(RemoveAttachmentRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "UpdateAttachment", ReplyAction = "*")] UpdateAttachmentResponse UpdateAttachment(UpdateAttachmentRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "CreateNewBlob", ReplyAction = "*")] CreateNewBlobResponse CreateNewBlob(CreateNewBlobRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "GetBlobAccess", ReplyAction = "*")] GetBlobAccessResponse GetBlobAccess(GetBlobAccessRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "LogBlobAccessError", ReplyAction = "*")] LogBlobAccessErrorResponse LogBlobAccessError(LogBlobAccessErrorRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "BeginCalculation", ReplyAction = "*")] BeginCalculationResponse BeginCalculation(BeginCalculationRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "EndCalculation", ReplyAction = "*")] EndCalculationResponse EndCalculation(EndCalculationRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "ValidateUser", ReplyAction = "*")] ValidateUserResponse ValidateUser(ValidateUserRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "GetGlobalTable", ReplyAction = "*")] GetGlobalTableResponse GetGlobalTable(GetGlobalTableRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "GetProjectTable", ReplyAction = "*")] GetProjectTableResponse GetProjectTable(GetProjectTableRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "GetTableLabels", ReplyAction = "*")] GetTableLabelsResponse GetTableLabels(GetTableLabelsRequest request);
        [XmlSerializerFormat(SupportFaults = true), OperationContract(Action = Actions.Prefix + "GetUserStatus", ReplyAction = "*")] GetUserStatusResponse GetUserStatus(GetUserStatusRequest request);
    }

    internal static class Actions
    {
        internal const string Prefix = "urn:xmethods-delayed-quotes#";
    }
}
