// Results of the asynchronous calls of NorvaRoPlatformServiceClient (Result, Error, Cancelled).
namespace BIM.PlatformAccessLayer.NorvaRoPlatform {
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Shared base for every completion args type here. It keeps the raw results array and exposes
    /// element 0 as Result, typed by T. Error, Cancelled and UserState come from
    /// AsyncCompletedEventArgs.
    /// </summary>
    public abstract class PlatformCompletedEventArgs<T> : AsyncCompletedEventArgs {
        /// <summary>
        /// Only element 0 is read. Further entries are ignored.
        /// </summary>
        private readonly object[] results;

        protected PlatformCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public T Result {
            get {
                // Throws InvalidOperationException if the call was cancelled, and
                // TargetInvocationException wrapping Error if it failed. The array is therefore
                // only indexed after a successful call.
                base.RaiseExceptionIfNecessary();
                // A null results array throws NullReferenceException here, an empty one
                // IndexOutOfRangeException, and a mismatched element InvalidCastException. For a
                // bool Result, a null element throws on unboxing. For reference types such as
                // Document or string[], a null element comes back as null.
                return (T)this.results[0];
            }
        }
    }

    /// <summary>
    /// Result is a SessionData. Every subclass below only fixes T and passes its arguments through.
    /// </summary>
    public class LoginUserCompletedEventArgs : PlatformCompletedEventArgs<SessionData> {
        public LoginUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// The bool results (Validate, LogoutUser, RemoveDocument, LogBlobAccessError, EndCalculation,
    /// ValidateUser) unbox element 0, so it must be a boxed bool, not null.
    /// </summary>
    public class ValidateCompletedEventArgs : PlatformCompletedEventArgs<bool> {
        public ValidateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class LogoutUserCompletedEventArgs : PlatformCompletedEventArgs<bool> {
        public LogoutUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// Result can be null as well as empty, since a null element casts to a null array.
    /// </summary>
    public class GetUserProjectsCompletedEventArgs : PlatformCompletedEventArgs<ProjectInfo[]> {
        public GetUserProjectsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetUserProjectsByUnitIdCompletedEventArgs : PlatformCompletedEventArgs<ProjectInfo[]> {
        public GetUserProjectsByUnitIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetUserDocumentCompletedEventArgs : PlatformCompletedEventArgs<Document> {
        public GetUserDocumentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class AddDocumentCompletedEventArgs : PlatformCompletedEventArgs<Document> {
        public AddDocumentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class UpdateDocumentCompletedEventArgs : PlatformCompletedEventArgs<Document> {
        public UpdateDocumentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class RemoveDocumentCompletedEventArgs : PlatformCompletedEventArgs<bool> {
        public RemoveDocumentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class AddCommentCompletedEventArgs : PlatformCompletedEventArgs<Document> {
        public AddCommentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class AddAttachmentCompletedEventArgs : PlatformCompletedEventArgs<Document> {
        public AddAttachmentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class RemoveAttachmentCompletedEventArgs : PlatformCompletedEventArgs<Document> {
        public RemoveAttachmentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class UpdateAttachmentCompletedEventArgs : PlatformCompletedEventArgs<Document> {
        public UpdateAttachmentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// CreateNewBlob, GetBlobAccess, BeginCalculation and the two table calls return plain strings.
    /// Nothing here parses or checks their format.
    /// </summary>
    public class CreateNewBlobCompletedEventArgs : PlatformCompletedEventArgs<string> {
        public CreateNewBlobCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetBlobAccessCompletedEventArgs : PlatformCompletedEventArgs<string> {
        public GetBlobAccessCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class LogBlobAccessErrorCompletedEventArgs : PlatformCompletedEventArgs<bool> {
        public LogBlobAccessErrorCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class BeginCalculationCompletedEventArgs : PlatformCompletedEventArgs<string> {
        public BeginCalculationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class EndCalculationCompletedEventArgs : PlatformCompletedEventArgs<bool> {
        public EndCalculationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class ValidateUserCompletedEventArgs : PlatformCompletedEventArgs<bool> {
        public ValidateUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetGlobalTableCompletedEventArgs : PlatformCompletedEventArgs<string> {
        public GetGlobalTableCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetProjectTableCompletedEventArgs : PlatformCompletedEventArgs<string> {
        public GetProjectTableCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetTableLabelsCompletedEventArgs : PlatformCompletedEventArgs<string[]> {
        public GetTableLabelsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public class GetUserStatusCompletedEventArgs : PlatformCompletedEventArgs<UserStatus> {
        public GetUserStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
