// Stand-in for the cloud project platform server: keeps users' sessions, projects, documents,
// attachments, comments and calculation transactions in memory. Sign-in is a plain stand-in:
// any non-empty user name and password open a session. Every other call needs the session
// cookie that the client sends (PlatformProxy.SetHttpHeader); without it the call fails.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using BIM.PlatformAccessLayer.NorvaRoPlatform;

namespace PlatformServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class PlatformService : IPlatformService
    {
        internal const string SessionName = "PLATFORMSESSID";
        private const double SpacePerUser = 64000000;

        private readonly object _gate = new object();
        private readonly BlobStore _blobs;
        private readonly string[] _projectNames;
        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();
        private readonly List<ProjectInfo> _projects = new List<ProjectInfo>();
        private readonly Dictionary<string, Document> _documents = new Dictionary<string, Document>();
        private readonly HashSet<string> _transactions = new HashSet<string>();
        private int _lastId;

        /// <param name="blobs">Blob storage that the blob links point to.</param>
        /// <param name="projectNames">Projects each user finds at first sign-in.</param>
        public PlatformService(BlobStore blobs, params string[] projectNames)
        {
            _blobs = blobs;
            _projectNames = projectNames;
        }

        public LoginUserResponse LoginUser(LoginUserRequest request)
        {
            if (!IsValid(request.username, request.password))
                throw new FaultException("Wrong user name or password.");

            lock (_gate)
            {
                var sessionId = Guid.NewGuid().ToString("N");
                _sessions[sessionId] = request.username;
                if (!_projects.Any(p => p.Owner == request.username))
                    foreach (var name in _projectNames)
                        _projects.Add(new ProjectInfo { Name = name, Owner = request.username, Documents = new DocumentInfo[0] });

                return new LoginUserResponse { responseObjectSession = new SessionData { SessionName = SessionName, SessionId = sessionId } };
            }
        }

        public ValidateResponse Validate(ValidateRequest request)
        {
            return new ValidateResponse { responseObjectBool = IsValid(request.username, request.password) };
        }

        public LogoutUserResponse LogoutUser(LogoutUserRequest request)
        {
            lock (_gate)
                return new LogoutUserResponse { responseObjectBool = _sessions.Remove(SessionId()) };
        }

        public ValidateUserResponse ValidateUser(ValidateUserRequest request)
        {
            lock (_gate)
                return new ValidateUserResponse { responseObjectBool = _sessions.ContainsKey(SessionId()) };
        }

        public GetUserStatusResponse GetUserStatus(GetUserStatusRequest request)
        {
            lock (_gate)
            {
                var user = User();
                var used = _documents.Values.Where(d => d.Info.Author == user)
                    .SelectMany(d => d.Attachments.Concat(d.Comments.SelectMany(c => c.Media)))
                    .Sum(a => (double)_blobs.Size(a.ContentLink));
                return new GetUserStatusResponse
                {
                    responseObjectStatus = new UserStatus
                    {
                        UserID = user, NickName = user, AvailableSpace = SpacePerUser, UsedSpace = used,
                        Roles = new[] { "user" }, UserAccountManageLink = _blobs.Root + "account"
                    }
                };
            }
        }

        public GetUserProjectsResponse GetUserProjects(GetUserProjectsRequest request)
        {
            lock (_gate)
            {
                var user = User();
                return new GetUserProjectsResponse { responseObjectProjects = UserProjects(user, d => true) };
            }
        }

        /// <summary>
        /// The user's projects, each listing only the documents that hold the native attachment of
        /// the calculation unit ("native/" + unit id, as PlatformHelper saves it).
        /// </summary>
        public GetUserProjectsByUnitIdResponse GetUserProjectsByUnitId(GetUserProjectsByUnitIdRequest request)
        {
            lock (_gate)
            {
                var user = User();
                var ime = "native/" + request.UnitId;
                return new GetUserProjectsByUnitIdResponse
                {
                    responseObjectProjects = UserProjects(user, d => d.Attachments.Any(a => a.IME == ime))
                };
            }
        }

        public GetUserDocumentResponse GetUserDocument(GetUserDocumentRequest request)
        {
            lock (_gate)
            {
                User();
                return new GetUserDocumentResponse { responseObjectDocument = Find(request.DocumentInfo) };
            }
        }

        public AddDocumentResponse AddDocument(AddDocumentRequest request)
        {
            lock (_gate)
            {
                var user = User();
                var project = request.Info == null ? null : _projects.FirstOrDefault(p => p.Owner == user && p.Name == request.Info.Name);
                if (project == null || request.Document == null)
                    throw new FaultException("No such project.");

                var doc = request.Document;
                doc.Info = doc.Info ?? new DocumentInfo();
                doc.Info.ID = NextId();
                doc.Info.Author = string.IsNullOrEmpty(doc.Info.Author) ? user : doc.Info.Author;
                doc.Info.Tags = doc.Info.Tags ?? new string[0];
                if (doc.CreationDate == default(DateTime))
                    doc.CreationDate = DateTime.Now;
                doc.Attachments = (doc.Attachments ?? new Attachment[0]).Select(Stored).ToArray();
                doc.Comments = (doc.Comments ?? new Comment[0]).Select(c => Stored(c, user)).ToArray();
                _documents.Add(doc.Info.ID, doc);
                project.Documents = project.Documents.Concat(new[] { doc.Info }).ToArray();
                return new AddDocumentResponse { responseObjectDocument = doc };
            }
        }

        /// <summary>
        /// Stores the document's info (title, tags), description and metadata. Attachments and
        /// comments change through their own operations.
        /// </summary>
        public UpdateDocumentResponse UpdateDocument(UpdateDocumentRequest request)
        {
            lock (_gate)
            {
                User();
                var doc = Existing(request.Document == null ? null : request.Document.Info);
                var info = request.Document.Info;
                doc.Info.Title = info.Title;
                doc.Info.Tags = info.Tags ?? new string[0];
                doc.Description = request.Document.Description;
                doc.Metadata = request.Document.Metadata;
                return new UpdateDocumentResponse { responseObjectDocument = doc };
            }
        }

        public RemoveDocumentResponse RemoveDocument(RemoveDocumentRequest request)
        {
            lock (_gate)
            {
                User();
                var doc = Find(request.DocumentInfo);
                if (doc == null)
                    return new RemoveDocumentResponse { responseObjectBool = false };

                _documents.Remove(doc.Info.ID);
                foreach (var project in _projects)
                    project.Documents = project.Documents.Where(d => d.ID != doc.Info.ID).ToArray();
                return new RemoveDocumentResponse { responseObjectBool = true };
            }
        }

        public AddCommentResponse AddComment(AddCommentRequest request)
        {
            lock (_gate)
            {
                var user = User();
                var doc = Existing(request.Document == null ? null : request.Document.Info);
                doc.Comments = doc.Comments.Concat(new[] { Stored(request.Comment, user) }).ToArray();
                return new AddCommentResponse { responseObjectDocument = doc };
            }
        }

        public AddAttachmentResponse AddAttachment(AddAttachmentRequest request)
        {
            lock (_gate)
            {
                User();
                var doc = Existing(request.Document == null ? null : request.Document.Info);
                doc.Attachments = doc.Attachments.Concat(new[] { Stored(request.Attachment) }).ToArray();
                return new AddAttachmentResponse { responseObjectDocument = doc };
            }
        }

        public RemoveAttachmentResponse RemoveAttachment(RemoveAttachmentRequest request)
        {
            lock (_gate)
            {
                User();
                var doc = Existing(request.Document == null ? null : request.Document.Info);
                var index = IndexOf(doc, request.Attachment);
                if (index >= 0)
                    doc.Attachments = doc.Attachments.Where((a, i) => i != index).ToArray();
                return new RemoveAttachmentResponse { responseObjectDocument = doc };
            }
        }

        public UpdateAttachmentResponse UpdateAttachment(UpdateAttachmentRequest request)
        {
            lock (_gate)
            {
                User();
                var doc = Existing(request.Document == null ? null : request.Document.Info);
                var index = IndexOf(doc, request.Attachment);
                if (index < 0)
                    throw new FaultException("No such attachment.");
                request.Attachment.ID = doc.Attachments[index].ID;
                doc.Attachments[index] = request.Attachment;
                return new UpdateAttachmentResponse { responseObjectDocument = doc };
            }
        }

        public CreateNewBlobResponse CreateNewBlob(CreateNewBlobRequest request)
        {
            lock (_gate)
                User();
            return new CreateNewBlobResponse { responseObjectUri = _blobs.NewBlobLink() };
        }

        public GetBlobAccessResponse GetBlobAccess(GetBlobAccessRequest request)
        {
            lock (_gate)
                User();
            return new GetBlobAccessResponse { responseObjectUri = _blobs.Access(request.GeneralBlobLink) };
        }

        public LogBlobAccessErrorResponse LogBlobAccessError(LogBlobAccessErrorRequest request)
        {
            lock (_gate)
                User();
            Console.Error.WriteLine("Blob access error on {0}: {1}", request.GeneralBlobLink, request.Message);
            return new LogBlobAccessErrorResponse { responseObjectBool = true };
        }

        public BeginCalculationResponse BeginCalculation(BeginCalculationRequest request)
        {
            lock (_gate)
            {
                User();
                var id = Guid.NewGuid().ToString();
                _transactions.Add(id);
                return new BeginCalculationResponse { responseObjectGuid = id };
            }
        }

        public EndCalculationResponse EndCalculation(EndCalculationRequest request)
        {
            lock (_gate)
            {
                User();
                return new EndCalculationResponse { responseObjectBool = request.TransactionId != null && _transactions.Remove(request.TransactionId) };
            }
        }

        /// <summary>
        /// No operation stores tables, so the stand-in holds none.
        /// </summary>
        public GetTableLabelsResponse GetTableLabels(GetTableLabelsRequest request)
        {
            lock (_gate)
                User();
            return new GetTableLabelsResponse { responseObjectLabels = new string[0] };
        }

        public GetGlobalTableResponse GetGlobalTable(GetGlobalTableRequest request)
        {
            lock (_gate)
                User();
            throw new FaultException("No such table.");
        }

        public GetProjectTableResponse GetProjectTable(GetProjectTableRequest request)
        {
            lock (_gate)
                User();
            throw new FaultException("No such table.");
        }

        private static bool IsValid(string username, string password)
        {
            return !string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password);
        }

        /// <summary>
        /// The session id from the request's cookie "PLATFORMSESSID=id", or null.
        /// </summary>
        private static string SessionId()
        {
            object value;
            if (!OperationContext.Current.IncomingMessageProperties.TryGetValue(HttpRequestMessageProperty.Name, out value))
                return null;

            var cookies = ((HttpRequestMessageProperty)value).Headers["Cookie"] ?? string.Empty;
            return cookies.Split(';').Select(c => c.Trim().Split(new[] { '=' }, 2))
                .Where(c => c.Length == 2 && c[0] == SessionName).Select(c => c[1]).FirstOrDefault();
        }

        /// <summary>
        /// The signed-in user of this request; without a valid session the call fails.
        /// </summary>
        private string User()
        {
            string user;
            var id = SessionId();
            if (id == null || !_sessions.TryGetValue(id, out user))
                throw new FaultException("Not signed in.");
            return user;
        }

        private ProjectInfo[] UserProjects(string user, Func<Document, bool> filter)
        {
            return _projects.Where(p => p.Owner == user).Select(p => new ProjectInfo
            {
                Name = p.Name,
                Owner = p.Owner,
                Documents = p.Documents.Where(d => filter(_documents[d.ID])).ToArray()
            }).ToArray();
        }

        private Document Find(DocumentInfo info)
        {
            Document doc;
            return info != null && info.ID != null && _documents.TryGetValue(info.ID, out doc) ? doc : null;
        }

        private Document Existing(DocumentInfo info)
        {
            var doc = Find(info);
            if (doc == null)
                throw new FaultException("No such document.");
            return doc;
        }

        /// <summary>
        /// Attachments are matched by id; new ones (id "0" or empty) by their blob link.
        /// </summary>
        private static int IndexOf(Document doc, Attachment attachment)
        {
            if (attachment == null)
                return -1;
            bool byId = !string.IsNullOrEmpty(attachment.ID) && attachment.ID != "0";
            return Array.FindIndex(doc.Attachments, a => byId ? a.ID == attachment.ID : a.ContentLink == attachment.ContentLink);
        }

        private string NextId()
        {
            return (++_lastId).ToString();
        }

        private Attachment Stored(Attachment attachment)
        {
            if (attachment == null)
                throw new FaultException("No attachment.");
            attachment.ID = NextId();
            return attachment;
        }

        private Comment Stored(Comment comment, string user)
        {
            if (comment == null)
                throw new FaultException("No comment.");
            comment.ID = NextId();
            comment.Author = string.IsNullOrEmpty(comment.Author) ? user : comment.Author;
            if (comment.CreationDate == default(DateTime))
                comment.CreationDate = DateTime.Now;
            comment.Media = (comment.Media ?? new Attachment[0]).Select(Stored).ToArray();
            return comment;
        }
    }
}
