// Message contracts of the platform SOAP operations called by NorvaRoPlatformServiceClient
// (wrapped XmlSerializer messages, namespace urn:soap_server), written from that client's calls.
namespace BIM.PlatformAccessLayer.NorvaRoPlatform {
    using System.ServiceModel;

    /// <summary>
    /// Each request and response is a wrapped message. The body is one element named by WrapperName
    /// in urn:soap_server, holding the members in Order sequence.
    /// </summary>
    [MessageContract(WrapperName="LoginUser", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class LoginUserRequest {
        /// <summary>
        /// Field names become the body element names, so renaming a field changes the message the
        /// service receives.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public string username;
        [MessageBodyMember(Order=1)]
        public string password;
    }

    [MessageContract(WrapperName="LoginUserResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class LoginUserResponse {
        /// <summary>
        /// On the response side, a member whose element name does not match what the server sends
        /// is left at its default, here null.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public SessionData responseObjectSession;
    }

    [MessageContract(WrapperName="Validate", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class ValidateRequest {
        [MessageBodyMember(Order=0)]
        public string username;
        [MessageBodyMember(Order=1)]
        public string password;
    }

    [MessageContract(WrapperName="ValidateResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class ValidateResponse {
        /// <summary>
        /// A missing element leaves this false, which cannot be told apart from a false reply.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public bool responseObjectBool;
    }

    /// <summary>
    /// Classes with no members still send an empty wrapper element, and that element alone names
    /// the operation.
    /// </summary>
    [MessageContract(WrapperName="LogoutUser", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class LogoutUserRequest {
    }

    [MessageContract(WrapperName="LogoutUserResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class LogoutUserResponse {
        [MessageBodyMember(Order=0)]
        public bool responseObjectBool;
    }

    [MessageContract(WrapperName="GetUserProjects", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetUserProjectsRequest {
    }

    [MessageContract(WrapperName="GetUserProjectsResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetUserProjectsResponse {
        [MessageBodyMember(Order=0)]
        public ProjectInfo[] responseObjectProjects;
    }

    [MessageContract(WrapperName="GetUserProjectsByUnitId", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetUserProjectsByUnitIdRequest {
        /// <summary>
        /// Request names mix cases (username, UnitId), and each is sent exactly as written.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public string UnitId;
    }

    [MessageContract(WrapperName="GetUserProjectsByUnitIdResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetUserProjectsByUnitIdResponse {
        [MessageBodyMember(Order=0)]
        public ProjectInfo[] responseObjectProjects;
    }

    [MessageContract(WrapperName="GetUserDocument", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetUserDocumentRequest {
        [MessageBodyMember(Order=0)]
        public DocumentInfo DocumentInfo;
    }

    [MessageContract(WrapperName="GetUserDocumentResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetUserDocumentResponse {
        [MessageBodyMember(Order=0)]
        public Document responseObjectDocument;
    }

    [MessageContract(WrapperName="AddDocument", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class AddDocumentRequest {
        /// <summary>
        /// Order sends the ProjectInfo before the Document. Swapping the Order values changes the
        /// element sequence.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public ProjectInfo Info;
        [MessageBodyMember(Order=1)]
        public Document Document;
    }

    [MessageContract(WrapperName="AddDocumentResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class AddDocumentResponse {
        [MessageBodyMember(Order=0)]
        public Document responseObjectDocument;
    }

    [MessageContract(WrapperName="UpdateDocument", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class UpdateDocumentRequest {
        [MessageBodyMember(Order=0)]
        public Document Document;
    }

    [MessageContract(WrapperName="UpdateDocumentResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class UpdateDocumentResponse {
        [MessageBodyMember(Order=0)]
        public Document responseObjectDocument;
    }

    [MessageContract(WrapperName="RemoveDocument", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class RemoveDocumentRequest {
        [MessageBodyMember(Order=0)]
        public DocumentInfo DocumentInfo;
    }

    [MessageContract(WrapperName="RemoveDocumentResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class RemoveDocumentResponse {
        [MessageBodyMember(Order=0)]
        public bool responseObjectBool;
    }

    [MessageContract(WrapperName="AddComment", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class AddCommentRequest {
        [MessageBodyMember(Order=0)]
        public Document Document;
        [MessageBodyMember(Order=1)]
        public Comment Comment;
    }

    [MessageContract(WrapperName="AddCommentResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class AddCommentResponse {
        [MessageBodyMember(Order=0)]
        public Document responseObjectDocument;
    }

    [MessageContract(WrapperName="AddAttachment", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class AddAttachmentRequest {
        /// <summary>
        /// The same Document and Attachment pair, in this order, also forms the remove and update
        /// attachment requests.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public Document Document;
        [MessageBodyMember(Order=1)]
        public Attachment Attachment;
    }

    [MessageContract(WrapperName="AddAttachmentResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class AddAttachmentResponse {
        [MessageBodyMember(Order=0)]
        public Document responseObjectDocument;
    }

    [MessageContract(WrapperName="RemoveAttachment", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class RemoveAttachmentRequest {
        [MessageBodyMember(Order=0)]
        public Document Document;
        [MessageBodyMember(Order=1)]
        public Attachment Attachment;
    }

    [MessageContract(WrapperName="RemoveAttachmentResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class RemoveAttachmentResponse {
        [MessageBodyMember(Order=0)]
        public Document responseObjectDocument;
    }

    [MessageContract(WrapperName="UpdateAttachment", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class UpdateAttachmentRequest {
        [MessageBodyMember(Order=0)]
        public Document Document;
        [MessageBodyMember(Order=1)]
        public Attachment Attachment;
    }

    [MessageContract(WrapperName="UpdateAttachmentResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class UpdateAttachmentResponse {
        [MessageBodyMember(Order=0)]
        public Document responseObjectDocument;
    }

    [MessageContract(WrapperName="CreateNewBlob", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class CreateNewBlobRequest {
    }

    [MessageContract(WrapperName="CreateNewBlobResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class CreateNewBlobResponse {
        /// <summary>
        /// The URI is carried as a plain string, so no Uri parsing happens during deserialization.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public string responseObjectUri;
    }

    [MessageContract(WrapperName="GetBlobAccess", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetBlobAccessRequest {
        /// <summary>
        /// GetBlobAccess and LogBlobAccessError both send the link under the element name
        /// GeneralBlobLink.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public string GeneralBlobLink;
    }

    [MessageContract(WrapperName="GetBlobAccessResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetBlobAccessResponse {
        [MessageBodyMember(Order=0)]
        public string responseObjectUri;
    }

    [MessageContract(WrapperName="LogBlobAccessError", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class LogBlobAccessErrorRequest {
        [MessageBodyMember(Order=0)]
        public string GeneralBlobLink;
        [MessageBodyMember(Order=1)]
        public string Message;
    }

    [MessageContract(WrapperName="LogBlobAccessErrorResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class LogBlobAccessErrorResponse {
        [MessageBodyMember(Order=0)]
        public bool responseObjectBool;
    }

    [MessageContract(WrapperName="BeginCalculation", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class BeginCalculationRequest {
        /// <summary>
        /// Both fields are sent under their names exactly as spelled, so renaming either one
        /// changes the element the service receives.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public string CalculaltionUnitId;
        [MessageBodyMember(Order=1)]
        public string CalculaltionType;
    }

    [MessageContract(WrapperName="BeginCalculationResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class BeginCalculationResponse {
        /// <summary>
        /// Typed as string, so a value that is not a well-formed GUID is still accepted as
        /// received.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public string responseObjectGuid;
    }

    [MessageContract(WrapperName="EndCalculation", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class EndCalculationRequest {
        [MessageBodyMember(Order=0)]
        public string TransactionId;
    }

    [MessageContract(WrapperName="EndCalculationResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class EndCalculationResponse {
        [MessageBodyMember(Order=0)]
        public bool responseObjectBool;
    }

    [MessageContract(WrapperName="ValidateUser", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class ValidateUserRequest {
    }

    [MessageContract(WrapperName="ValidateUserResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class ValidateUserResponse {
        [MessageBodyMember(Order=0)]
        public bool responseObjectBool;
    }

    [MessageContract(WrapperName="GetGlobalTable", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetGlobalTableRequest {
        [MessageBodyMember(Order=0)]
        public string TableLabel;
    }

    [MessageContract(WrapperName="GetGlobalTableResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetGlobalTableResponse {
        [MessageBodyMember(Order=0)]
        public string responseObjectTable;
    }

    [MessageContract(WrapperName="GetProjectTable", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetProjectTableRequest {
        [MessageBodyMember(Order=0)]
        public string TableLabel;
        /// <summary>
        /// TableLabel is written before ProjectInfo, which is serialized with its own Order and
        /// unqualified elements.
        /// </summary>
        [MessageBodyMember(Order=1)]
        public ProjectInfo ProjectInfo;
    }

    [MessageContract(WrapperName="GetProjectTableResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetProjectTableResponse {
        [MessageBodyMember(Order=0)]
        public string responseObjectTable;
    }

    [MessageContract(WrapperName="GetTableLabels", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetTableLabelsRequest {
    }

    [MessageContract(WrapperName="GetTableLabelsResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetTableLabelsResponse {
        /// <summary>
        /// An array body member. A missing element leaves it null, so callers can see null rather
        /// than an empty array.
        /// </summary>
        [MessageBodyMember(Order=0)]
        public string[] responseObjectLabels;
    }

    [MessageContract(WrapperName="GetUserStatus", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetUserStatusRequest {
    }

    [MessageContract(WrapperName="GetUserStatusResponse", WrapperNamespace="urn:soap_server", IsWrapped=true)]
    public class GetUserStatusResponse {
        [MessageBodyMember(Order=0)]
        public UserStatus responseObjectStatus;
    }
}
