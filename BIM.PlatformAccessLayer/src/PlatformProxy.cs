/*
 * Wraps a generated SOAP service client for one platform session, adding cookie-based login, blob
 * transfer and pass-through calls for projects, documents, attachments, comments and tables. The
 * constructor builds a plain HTTP binding in code and takes the endpoint from application
 * settings, then opens an operation scope on the client's channel. Later calls rely on that scope,
 * because the session cookie is written by hand into the current operation context rather than
 * managed by the binding. Login or AutoLog fills _cookieContent and attaches it as a Cookie
 * header, and RememberMe decides whether a fresh cookie is also saved to local storage for the
 * next AutoLog. After Dispose, the methods that check _client return null or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using BIM.PlatformAccessLayer.NorvaRoPlatform;

namespace BIM.PlatformAccessLayer
{    
    public sealed class PlatformProxy: IDisposable
    {                
        /// <summary>
        /// Session cookie in "name=id" form, built by SetCoocieContent. For example, SessionName
        /// "SID" and SessionId "42" give "SID=42". It is null before login and after a successful
        /// Logout, and it is the value SetHttpHeader sends.
        /// </summary>
        private string _cookieContent;        
        /// <summary>
        /// Read only inside SetCoocieContent, so it must be true before Login runs. Setting it
        /// after Login does not save the cookie that was already received.
        /// </summary>
        private bool _remeberMe;

        /// <summary>
        /// Created in the constructor together with _scope and set to null together with it in
        /// Dispose.
        /// </summary>
        private NorvaRoPlatformServiceClient _client;
        /// <summary>
        /// The scope is what makes OperationContext.Current refer to this client's channel, which
        /// SetHttpHeader and CheckHttpHeader write into.
        /// </summary>
        private OperationContextScope _scope;

        /// <summary>
        /// Field initializers run before the constructor body, so the address from settings is
        /// already set when GetServiceAddress reads it. It is read once per instance and exposed
        /// read-only through Address.
        /// </summary>
        private string _address = Properties.Settings.Default.PlatformAddress;
        /// <summary>
        /// Holds the saved token between runs. AutoLog reads Token only after Load reports success.
        /// </summary>
        private IsolatedStorage _storage = new IsolatedStorage();

        public PlatformProxy()
        {
            var binding = this.GetServiceBinding();
            var address = this.GetServiceAddress();
            _client     = new NorvaRoPlatformServiceClient(binding, address);                                                                 
            // The scope wraps the client's InnerChannel, so it can only be made after the client
            // exists. While it is current on this thread, header changes through
            // OperationContext.Current apply to this client's outgoing calls.
            _scope      = new OperationContextScope(_client.InnerChannel);
        }

        public void Dispose()
        {
            // Only the client is closed. Both references are then cleared, so methods that guard
            // on _client return null or false, while methods that use it directly fail.
            if (_client != null)
            {
                _client.Close();
            }

            _client = null;
            _scope  = null;
        }
                
        public void Open()
        {                        
                _client.Open();                        
        }

        public void Close()
        {            
                _client.Close();            
        }


        public string BeginCalculation(string calculationUnitId, string calculationType)
        {
            return _client.BeginCalculation(calculationUnitId, calculationType);
        }

        public bool EndCalculation(string transactionId)
        {
            return _client.EndCalculation(transactionId);
        }

        public string GetBlobLink()
        {
            return _client.CreateNewBlob();
        }

        /// <summary>
        /// Passes the link through to GetBlobAccess. In UploadData, the string returned here is the
        /// URL that the bytes are PUT to.
        /// </summary>
        public string GetSAS(string input)
        {
            return _client.GetBlobAccess(input);
        }

        public string GetGlobalTable(string tableLabel)
        {
            return _client.GetGlobalTable(tableLabel);
        }

        public string GetProjectTable(string tableLabel, ProjectInfo projectInfo)
        {
            return _client.GetProjectTable(tableLabel, projectInfo);
        }

        public string[] GetTableLabels()
        {
            return _client.GetTableLabels();
        }

        public bool RememberMe
        {
            get
            {
                return _remeberMe; 
            }
            set
            {
                _remeberMe = value; 
            }
        }       

        public bool AutoLog()
        {            
                // A failed Load returns false without any service call or header change.
                if (_storage.Load())
                {
                    _cookieContent = _storage.Token;

                    // The header has to be in place before ValidateUser, because that call is what
                    // carries the restored cookie to the server. Its answer becomes the result.
                    this.SetHttpHeader();

                    return _client.ValidateUser();
                }

            return false;
        }

        public bool Login(string username, string passwd)
        {
            // Returns true whenever LoginUser does not throw. If the returned session data is null
            // or has an empty field, _cookieContent keeps its previous value and that value is
            // what SetHttpHeader sends. Any exception, including transport failures, yields false.
            bool status = true;

            try
            {
                SetCoocieContent(_client.LoginUser(username, passwd));
                this.SetHttpHeader();                
            }
            catch
            {                       
                status = false;
            }

            return status;
        }

        public bool Logout()
        {
            // The cookie is cleared only when the server reports success. A false result leaves
            // the cookie and the header in place.
            var status = _client.LogoutUser();
                             
            if (status)
            {
                _cookieContent = null;
            }

            return status;
        }

        public UserStatus GetStatus()
        {     
            // Any exception from the service is caught and turned into a null result, so callers
            // see null both for failures and for an empty reply.
            UserStatus status = null;
            try
                        {              
                status = _client.GetUserStatus();                
            }
            catch
            {                 
            }

            return status;
        }

        public IEnumerable<ProjectInfo> GetProjects()
        {                
                return _client.GetUserProjects();                           
        }

        public IEnumerable<ProjectInfo> GetProjects(string unitId)
        {                       
                return _client.GetUserProjectsByUnitId(unitId);
        }

        public Document GetDocument(DocumentInfo info)
        {                         
            // A null client or argument short-circuits to null without calling the service. The
            // same guard is used by the document, attachment and comment methods below.
            if (_client != null && info != null)
            {
                  return _client.GetUserDocument(info);
            }

            return null;
        }

        public Document AddDocument(ProjectInfo projectInfo, Document document)
        {
            if (_client != null && projectInfo != null && document != null)
            {
                return _client.AddDocument(projectInfo, document);
            }

            return null;
        }

        public bool RemoveDocument(DocumentInfo documentInfo)
        {
            // Short-circuit evaluation means the service is called only when both checks pass;
            // otherwise the result is false.
            return _client != null && documentInfo != null && _client.RemoveDocument(documentInfo);
        }

        public Document UpdateDocument(Document document)
        {
            if (_client != null && document != null)
            {
                return _client.UpdateDocument(document);
            }

            return null;
        }                       

        public Document AddAttachment(Document document, Attachment attachment)
        {
            if (_client != null && document != null && attachment != null)
            {
                return _client.AddAttachment(document, attachment);
            }

            return null;
        }

        public Document RemoveAttachment(Document document, Attachment attachment)
        {
            if (_client != null && document != null && attachment != null)
            {
                return _client.RemoveAttachment(document, attachment);
            }

            return null;
        }

        public Document UpdateAttachment(Document document, Attachment attachment)
        {
            if (_client != null && document != null && attachment != null)
            {
                return _client.UpdateAttachment(document, attachment);
            }

            return null;
        }

        public Document AddComment(Document document, Comment comment)
        {
            if (_client != null && document != null && comment != null)
            {
                return _client.AddComment(document, comment);
            }

            return null;
        }        

        private Binding GetServiceBinding()
        {     
            var binding = new BasicHttpBinding();
            binding.CloseTimeout       = TimeSpan.Parse("00:01:00");
            binding.OpenTimeout        = TimeSpan.Parse("00:01:00");
            binding.SendTimeout        = TimeSpan.FromMinutes(10);
            // The binding does not keep cookies, which is why the session cookie is added manually
            // through HttpRequestMessageProperty on each context.
            binding.AllowCookies       = false;
            binding.BypassProxyOnLocal = false;
            binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            // In buffered transfer mode, WCF requires MaxBufferSize to equal
            // MaxReceivedMessageSize, so change the two together. A reply larger than this size is
            // rejected.
            binding.MaxBufferSize      = 205536;
            // 512 * 1024 gives 524288 bytes for the buffer pool.
            binding.MaxBufferPoolSize  = 512 * 1024;
            binding.MaxReceivedMessageSize = 205536;
            binding.MessageEncoding = WSMessageEncoding.Text;            
            binding.TextEncoding = System.Text.Encoding.UTF8;
            binding.TransferMode    = TransferMode.Buffered;
            binding.UseDefaultWebProxy = true;
            binding.ReaderQuotas.MaxDepth = 32;
            // Reader quotas apply when replies are read. A string element longer than 8192
            // characters, or an array over 16384 elements, fails to deserialize, which limits the
            // size of tables and documents returned by the calls above.
            binding.ReaderQuotas.MaxStringContentLength = 8192;
            binding.ReaderQuotas.MaxArrayLength = 16384;
            binding.ReaderQuotas.MaxBytesPerRead = 4096;
            binding.ReaderQuotas.MaxNameTableCharCount = 16384;
            
            // With mode None, neither transport nor message security is applied, so requests,
            // including the Cookie header, go over plain HTTP.
            binding.Security.Mode = BasicHttpSecurityMode.None;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            binding.Security.Transport.ProxyCredentialType  = HttpProxyCredentialType.None;
            binding.Security.Transport.Realm = string.Empty;
            binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

            binding.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;

            return binding;
        }        

        private EndpointAddress GetServiceAddress()
        {
            return new EndpointAddress(_address);
        }

        public string Address
        {
            get
            {
                return _address; 
            }
        }

        private void SetCoocieContent(SessionData data)
        {            
            // Both fields must be non-empty. Otherwise neither the cookie nor the stored token
            // changes.
            if (data != null && !string.IsNullOrEmpty(data.SessionId) && !string.IsNullOrEmpty(data.SessionName))
            {                
                _cookieContent = string.Format("{0}={1}", data.SessionName, data.SessionId);

                // The token is saved only for a cookie received while RememberMe is true. Logout
                // does not touch what is stored.
                if (_remeberMe)
                {
                    _storage.Token = _cookieContent;
                    _storage.Save();
                }
            }
        }        

        private void SetHttpHeader()
        {
            // A new property object replaces whatever was stored under the same key, so after this
            // call the outgoing Cookie header matches the current _cookieContent.
            HttpRequestMessageProperty httpRequestProperty = new HttpRequestMessageProperty();
            httpRequestProperty.Headers.Add(HttpRequestHeader.Cookie, _cookieContent);            
            // This writes into the context made current by the constructor's scope, so it affects
            // only calls made while that context is current.
            OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;
        }

        /// <summary>
        /// Adds the header only when a cookie exists and the outgoing properties lack a non-empty
        /// Cookie header. An existing header is left as it is.
        /// </summary>
        private void CheckHttpHeader()
        {
            if (string.IsNullOrEmpty(_cookieContent))
            {
                return;
            }

            // The "as" cast gives null when the stored entry is not an HttpRequestMessageProperty,
            // and that case falls through to SetHttpHeader.
            var property = OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;

            if (property != null)
            {
                var content = property.Headers[HttpRequestHeader.Cookie];

                if (!string.IsNullOrEmpty(content))
                {
                    return; 
                }
            }

            this.SetHttpHeader();
        }        
    

        /// <summary>
        /// Returns the raw "name=id" string, or null when no cookie has been set.
        /// </summary>
        public string GetToken()
        {
            return _cookieContent;
        }

        /// <summary>
        /// Creates a blob link, asks the service for an access string for that link, PUTs the bytes
        /// to the access string, and then GETs the link returned by CreateNewBlob. The result is
        /// whatever that download yields, or null when it fails with a WebException.
        /// </summary>
        public byte[] UploadData(byte[] data)
        {
            var uri    = _client.CreateNewBlob();            
            var access = _client.GetBlobAccess(uri);
                    
            UploadBlob(access, data);
                     
            return DownloadBlob(uri);            
        }

        /// <summary>
        /// Static, so it uses only the given URL and sends neither the WCF client's settings nor
        /// the session cookie.
        /// </summary>
        private static byte[] DownloadBlob(string blobUrlAndSAS)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(blobUrlAndSAS);
            request.Headers.Add("x-ms-version", "");
            request.ContentType = "application/xml";
            request.Method = "GET";

            byte[] data = null;

            try
            {
                using (HttpWebResponse webResponse = (HttpWebResponse)request.GetResponse())
                {
                    // The buffer is sized from the response's Content-Length. The loop below fills
                    // exactly that many bytes unless the stream ends early, and any unread tail
                    // stays zero.
                    data = new byte[webResponse.ContentLength];
                     
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        int offset = 0;
                        int bytesRead;

                        // Read may return fewer bytes than requested, so offset advances until the
                        // buffer is full or Read returns 0. For example, a length of 10000 read as
                        // 4096, 4096 and 1808 brings offset to 10000, and the loop stops.
                        while (offset < data.Length && (bytesRead = stream.Read(data, offset, data.Length - offset)) > 0)
                        {
                            offset += bytesRead;
                        }
                    }
                }
            }
            catch (WebException)
            {                
            }
            
            // Null when GetResponse throws a WebException, because the buffer is allocated only
            // after a response arrives.
            return data;
        }

        private static void UploadBlob(string blobUrlAndSAS, byte[] data)
        {
            string version = "";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(blobUrlAndSAS);
            request.Headers.Add("x-ms-version", version);
            request.ContentType = "application/xml";
            request.Method      = "PUT";
            // ContentLength has to be set before GetRequestStream, since HttpWebRequest fixes the
            // headers once the request stream is opened. The write below must then supply exactly
            // this many bytes.
            request.ContentLength = data.Length;

            using (Stream stream = request.GetRequestStream())
            {                
                stream.Write(data, 0, data.Length);
            }
                      
            try
            {                
                // The response is fetched only to complete the PUT and is disposed at once. A
                // WebException, including an error status, is discarded, so UploadData continues
                // to the download either way.
                using (HttpWebResponse webResponse = (HttpWebResponse)request.GetResponse())
                {               
                }
            }
            catch (WebException)
            {                
            }
        }        

        /// <summary>
        /// Copies from the stream's current position to its end in 32768-byte chunks, so callers
        /// must set Position first. The returned response is not disposed here; it belongs to the
        /// caller.
        /// </summary>
        static WebResponse UploadBlob(string blobUrlAndSAS, MemoryStream inputStream)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(blobUrlAndSAS);
            request.Method = "PUT";
            request.ContentType = "text/plain";

            using (Stream outStream = request.GetRequestStream())
            {
                byte[] buffer = new byte[32768];
                int bytesRead;

                while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    outStream.Write(buffer, 0, bytesRead);
                }
            }

            return request.GetResponse();
        }


        /// <summary>
        /// The attachment starts with ID "0" and a fresh link from CreateNewBlob as ContentLink. No
        /// content is uploaded here.
        /// </summary>
        public Attachment IniitializeAttachment()
        {
            Attachment attachment = new Attachment();

            attachment.ID           = "0";
            attachment.ContentLink  = _client.CreateNewBlob();     

            return attachment;
        }

        #region Async calls

        /// <summary>
        /// Each Async property returns a delegate bound to the current _client's method, so reading
        /// one after Dispose fails. The Register and Unregister methods instead return false once
        /// the client is gone. Register a handler before starting a call so that its completion
        /// event is observed.
        /// </summary>
        public Action<Document, Attachment> AddAttachmentAsync
        {
            get
            {
                return _client.AddAttachmentAsync;
            }
        }

        /// <summary>
        /// Standard event semantics apply: registering the same handler twice makes it run twice
        /// per completion, so each registration needs a matching unregister call.
        /// </summary>
        public bool RegisterAddAttachmentCompleted(EventHandler<AddAttachmentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.AddAttachmentCompleted += eventHandler;

                return true;
            }

            return false; 
        }

        public bool UnregisterAddAttachmentCompleted(EventHandler<AddAttachmentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.AddAttachmentCompleted -= eventHandler;

                return true;
            }

            return false;
        }

        public Action<Document, Comment> AddCommentAsync
        {
            get
            {
                return _client.AddCommentAsync;
            }
        }

        public bool RegisterAddCommentCompleted(EventHandler<AddCommentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.AddCommentCompleted += eventHandler;

                return true;
            }

            return false;
        }

        public bool UnregisterAddCommentCompleted(EventHandler<AddCommentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.AddCommentCompleted -= eventHandler;

                return true;
            }

            return false;
        }


        public Action<ProjectInfo, Document> AddDocumentAsync
        {
            get
            {
                return _client.AddDocumentAsync;
            }
        }

        public bool RegisterAddDocumentCompleted(EventHandler<AddDocumentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.AddDocumentCompleted += eventHandler;

                return true;
            }

            return false;
        }

        public bool UnregisterAddDocumentCompleted(EventHandler<AddDocumentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.AddDocumentCompleted -= eventHandler;

                return true;
            }

            return false;
        }

        public Action<DocumentInfo> GetUserDocumentAsync
        {
            get
            {
                return _client.GetUserDocumentAsync;
            }
        }

        public bool RegisterGetUserDocumentCompleted(EventHandler<GetUserDocumentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.GetUserDocumentCompleted += eventHandler;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts the parameterless project query. Its result arrives only through the handler
        /// registered with RegisterGetUserProjectsCompleted.
        /// </summary>
        public Action GetUserProjectsAsync
        {
            get
            {
                return _client.GetUserProjectsAsync;
            }
        }

        /// <summary>
        /// Hooks the client's completion event for the user status query. The status arrives in the
        /// event arguments, not as a return value.
        /// </summary>
        public bool RegisterGetUserStatusCompleted(EventHandler<GetUserStatusCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.GetUserStatusCompleted += eventHandler;

                return true;
            }

            return false;
        }

        public bool RegisterGetUserProjectsCompleted(EventHandler<GetUserProjectsCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.GetUserProjectsCompleted += eventHandler;

                return true;
            }

            return false;
        }

        public bool UnregisterGetUserProjectsCompleted(EventHandler<GetUserProjectsCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.GetUserProjectsCompleted -= eventHandler;

                return true;
            }

            return false;
        }


        /// <summary>
        /// Starts the query for a given unit id. Its result arrives only through the handler
        /// registered with RegisterGetUserProjectsByUnitIdCompleted.
        /// </summary>
        public Action<string> GetUserProjectsByUnitIdAsync
        {
            get
            {
                return _client.GetUserProjectsByUnitIdAsync;
            }
        }

        public bool RegisterGetUserProjectsByUnitIdCompleted(EventHandler<GetUserProjectsByUnitIdCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.GetUserProjectsByUnitIdCompleted += eventHandler;

                return true;
            }

            return false;
        }

        public bool UnregisterGetUserProjectsByUnitIdCompleted(EventHandler<GetUserProjectsByUnitIdCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.GetUserProjectsByUnitIdCompleted -= eventHandler;

                return true;
            }

            return false;
        }

        public Action<Document, Attachment> RemoveAttachmentAsync
        {
            get
            {
                return _client.RemoveAttachmentAsync;
            }
        }

        public bool RegisterRemoveAttachmentCompleted(EventHandler<RemoveAttachmentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.RemoveAttachmentCompleted += eventHandler;

                return true;
            }

            return false;
        }

        public bool UnregisterRemoveAttachmentCompleted(EventHandler<RemoveAttachmentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.RemoveAttachmentCompleted -= eventHandler;

                return true;
            }

            return false;
        }

        public Action<DocumentInfo> RemoveDocumentAsync
        {
            get
            {
                return _client.RemoveDocumentAsync;
            }
        }

        public bool RegisterRemoveDocumentCompleted(EventHandler<RemoveDocumentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.RemoveDocumentCompleted += eventHandler;

                return true;
            }

            return false;
        }

        public bool UnregisterRemoveDocumentCompleted(EventHandler<RemoveDocumentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.RemoveDocumentCompleted -= eventHandler;

                return true;
            }

            return false;
        }

        public Action<Document, Attachment> UpdateAttachmentAsync
        {
            get
            {
                return _client.UpdateAttachmentAsync;
            }
        }

        public bool RegisterUpdateAttachmentCompleted(EventHandler<UpdateAttachmentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.UpdateAttachmentCompleted += eventHandler;

                return true;
            }

            return false;
        }

        public bool UnregisterUpdateAttachmentCompleted(EventHandler<UpdateAttachmentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.UpdateAttachmentCompleted -= eventHandler;

                return true;
            }

            return false;
        }


        public Action<Document> UpdateDocumentAsync
        {
            get
            {
                return _client.UpdateDocumentAsync;
            }
        }

        public bool RegisterUpdateDocumentCompleted(EventHandler<UpdateDocumentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.UpdateDocumentCompleted += eventHandler;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes a handler added by RegisterUpdateDocumentCompleted. Removing a handler that was
        /// never added leaves the event unchanged and still returns true while the client exists.
        /// </summary>
        public bool UnegisterUpdateDocumentCompleted(EventHandler<UpdateDocumentCompletedEventArgs> eventHandler)
        {
            if (_client != null)
            {
                _client.UpdateDocumentCompleted -= eventHandler;

                return true;
            }

            return false;
        }

        #endregion
    }    

    public static class PlatformProxyExtensions
    {
        public static void LoadAttachmentFromPlatform(this PlatformProxy proxy, Stream conternStream, Document doc, Attachment attachment)
        {

        }
    }
}
