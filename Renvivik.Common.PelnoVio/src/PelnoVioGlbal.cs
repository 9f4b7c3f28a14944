using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Renvivik.Interface;

namespace Renvivik.Common.PelnoVio
{
    /// <summary>
    /// Carries the session and whether the handlers were started in the background.
    /// </summary>
    public class ObservableEventArgs : EventArgs
    {
        public readonly ISessionModel SessionModel;

        public readonly bool IsRunParallelFlag;

        public ObservableEventArgs(ISessionModel sessionModel, bool isRunParallelFlag)
        {
            SessionModel = sessionModel;
            IsRunParallelFlag = isRunParallelFlag;
        }
    }

    //Define event
    public class Observable
    {
        //Utilised the built in .Net Framework Event Handler
        private EventHandler<ObservableEventArgs> _OnTrigger;

        /// <summary>
        /// Trigger method to is used to call all 
        /// </summary>
        /// <param name="sessionModel"></param>
        /// <param name="runParallelFlag">True-Runs in parrellel, False Runs serially syncronously with the UI thread.</param>
        public void Trigger(ISessionModel sessionModel, bool runParallelFlag = false)
        {
            // Returning here skips building the event args when nobody has subscribed.
            if (_OnTrigger == null)
            {
                return;
            }
            
            var eventArgs = new ObservableEventArgs(sessionModel, runParallelFlag);
            if (_OnTrigger != null)
            {
                try
                {
                    if (!runParallelFlag)
                    {
                        // Handlers run in order on the caller's thread, and the first exception
                        // stops the remaining handlers and is logged below.
                        _OnTrigger(this, eventArgs);
                    }
                    else
                    {
                        // Exceptions thrown inside this task are not caught by the surrounding
                        // catch, which covers only scheduling the task.
                        Task.Run(() =>
                        {
                            // The field is read when the task runs rather than when it is queued,
                            // so subscribers added or removed in between change who is called.
                            _OnTrigger(this, eventArgs);
                        });
                    }
                }
                catch (Exception e)
                {
                    StringBuilder messageString = new StringBuilder();
                    messageString.AppendLine();
                    messageString.AppendLine(string.Format("\t\t Message Title : PelnoVioGlbal.Trigger()  Error {0}", e.Message));
                    messageString.AppendLine(string.Format("\t\t Message : {0}", e.Message));
                    messageString.AppendLine(string.Format("\t\t Stack Trace : {0}", e.StackTrace));
                    _logger.Error(messageString.ToString());
                }
            }
        }

        public event EventHandler<ObservableEventArgs> OnTrigger
        {
            add
            {
                // Check to avoid duplicate events
                if (_OnTrigger == null || (!_OnTrigger.GetInvocationList().Contains(value)))
                {
                    _OnTrigger += value;
                }
            }
            remove
            {
                _OnTrigger -= value;
            }
        }

        // static because log4net reconfigures itself; avoid race-conditions on change by making static
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }

    /// <summary>
    /// These globals help other components decouple and work in conjunction.
    /// </summary>
    public static class GlobalObservables
    {
        /// <summary>
        /// When a login popup is successfully logged in.
        /// </summary>
        public static Observable LoginSuccess
        {
            get { return _loginSuccess.Value; }
        }

        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe initialisation, so all callers share a single
        /// Observable instance.
        /// </summary>
        private static readonly Lazy<Observable> _loginSuccess = new Lazy<Observable>(() =>
        {
            return new Observable();
        });
    }
}
