using System;
using Renvivik.Common.SynComPort;
using Renvivik.Utilities;

namespace Renvivik.Model
{
    /// <summary>
    /// Container for portal session events
    /// </summary>
    public class PortalSessionEventModel
    {
        /// <summary>
        /// The session ID is fixed at construction and exposed read-only.
        /// </summary>
        private Guid _portalSessionID;

        private int _communityID;

        private PortalGlobal.enumPortalSessionEvent _sessionEventType;

        private bool _systemOnlyFlag;

        /// <summary>
        /// Defaults to "unknown" so an event recorded without a value still has one.
        /// </summary>
        private string _sessionEventValue = "unknown";

        /// <summary>
        /// Constructor requires the session ID for the event being recorded
        /// Note: we can see the edit session in future if it'll be useful
        /// </summary>
        /// <param name="PortalSessionID">Session ID for the event</param>
        public PortalSessionEventModel(Guid PortalSessionID)
        {
            this._portalSessionID = PortalSessionID;
        }

        public Guid PortalSessionID
        {
            get { return _portalSessionID; }
        }

        /// <summary>
        /// ID of the person who's session is generating the event
        /// </summary>
		public int CommunityID
        {
            get { return _communityID; }
            set { _communityID = value; }
        }

        /// <summary>
        /// Type of session event being generated.
        /// </summary>
		public PortalGlobal.enumPortalSessionEvent SessionEventType
        {
            get { return _sessionEventType; }
            set { _sessionEventType = value; }
        }

        /// <summary>
        /// Some kind of descriptor for the event being generated.
        /// </summary>
        public string SessionEventValue
        {
			get { return _sessionEventValue; }
            set
            {
                // Encryption happens only at set time, so SystemOnlyFlag must be set before
                // SessionEventValue; setting the flag afterwards leaves the stored value in plain
                // text.
                if (_systemOnlyFlag)
                {
                    _sessionEventValue = RenvivikEncryptUtils.Encrypt(value);
                }
                else
                    _sessionEventValue = value;
            }
        }

        /// <summary>
        /// This flag allows the 'session event value' to be encrypted when it is updated (used for encryption of passwords)
        /// </summary>
        public bool SystemOnlyFlag
        {
			get { return _systemOnlyFlag; }
            set { _systemOnlyFlag = value; }
        }

        /// <summary>
        /// Constant type code for every portal session event.
        /// </summary>
        public string Type
        {
            get { return "CP"; }
        }
    }
}
