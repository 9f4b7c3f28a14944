/*
 * Wraps the results of the D2LWebService asynchronous GenerateExpiringGuid and ValidateGuid calls
 * so a completed-event handler can read them. Each class keeps the result array passed to its
 * internal constructor and exposes the first element, typed, as Result. Reading Result first
 * checks whether the call failed or was cancelled, so a handler gets an exception instead of a
 * missing value.
 */
#pragma warning disable 1591

namespace Renvivik.CalnoNor.Web.D2LWebService {
    
    /// <summary>
    /// Results of the proxy's asynchronous calls (GenerateExpiringGuidCompleted, ValidateGuidCompleted).
    /// </summary>
    public partial class GenerateExpiringGuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GenerateExpiringGuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                // Throws, wrapping Error, when the call failed, or throws
                // InvalidOperationException when it was cancelled, so results[0] is read only
                // after a successful call.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    public partial class ValidateGuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ValidateGuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ValidationReply Result {
            get {
                this.RaiseExceptionIfNecessary();
                // As with the string result, the single reply is at index 0 and is cast here to
                // ValidationReply.
                return ((ValidationReply)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
