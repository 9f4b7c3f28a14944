/*
 * Plain data holders that carry values between parts of the program, with no logic of their own.
 * Nested classes of RenvivikWebServiceModel pair a web service input string with its output, error
 * text and source address, a vendor community login request with its reply, a handover record
 * naming two applications, and settings read from parsed XML. Alongside sit a database object
 * description, a dashboard tile and a release record. Every property is an auto-property or a
 * plain field-backed one with no validation, so callers may set and read values in any order and
 * unset values keep their type defaults.
 */
using System;
using System.Xml.Serialization;

namespace Renvivik.Model
{
    public class RenvivikWebServiceModel
    {
        #region " Web Service Functionality "

        /// <summary>
        /// Wraps the single string sent into a web service call; XMLInput stays null until a caller
        /// assigns it.
        /// </summary>
        public class WebServiceInputParam
        {
            #region " Constructors "

            public WebServiceInputParam()
            {

            }

            #endregion

            #region " ENTITY "

            //***************************************************************

            public string XMLInput  
            {
                get; set;
            }

            #endregion
        }

        /// <summary>
        /// Groups the result string with ErrorMessage and SourceIPAddress; nothing here makes them
        /// exclusive, so a caller can set output and an error together, and a reader should check
        /// both.
        /// </summary>
        public class WebServiceOutputParam
        {
            #region " Constructors "

            public WebServiceOutputParam()
            {

            }

            #endregion

            #region " ENTITY "

            //***************************************************************

            public string XMLOutput  
            {
                get; set;
            }

            public string ErrorMessage
            {
                get; set;
            }

            public string SourceIPAddress
            {
                get; set;
            }

            #endregion
        }

        /// <summary>
        /// Login request combining a vendor credential pair with a community credential pair and a
        /// tenant code; the class only stores them and checks none of them.
        /// </summary>
        public class VendorCommunityLoginInput
        {
            #region " Constructors "

            public VendorCommunityLoginInput()
            {

            }

            #endregion

            #region " ENTITY "

            //***************************************************************

            private Guid m_VendorToken;

            public Guid VendorToken
            {
                get { return m_VendorToken; }
                set { m_VendorToken = value; }
            }

            /// <summary>
            /// Starts as an empty string rather than null, so reading it before assignment never
            /// yields null, unlike CommunityLoginName and CommunityPassword below.
            /// </summary>
            private string m_VendorPassword = "";

            public string VendorPassword
            {
                get { return m_VendorPassword; }
                set { m_VendorPassword = value; }
            }

            /// <summary>
            /// No initializer, so this and m_CommunityPassword are null until set; code reading
            /// them must allow for that.
            /// </summary>
            private string m_CommunityLoginName;

            public string CommunityLoginName
            {
                get { return m_CommunityLoginName; }
                set { m_CommunityLoginName = value; }
            }

            private string m_CommunityPassword;

            public string CommunityPassword
            {
                get { return m_CommunityPassword; }
                set { m_CommunityPassword = value; }
            }

            private string m_TenantCode = "";

            public string TenantCode
            {
                get { return m_TenantCode; }
                set { m_TenantCode = value; }
            }

            #endregion
        }

        /// <summary>
        /// Login reply; CommunityID is 0 and ErrorMessage null until set, so a caller that never
        /// assigns them hands back those defaults.
        /// </summary>
        public class VendorCommunityLoginOutput
        {
            #region " Constructors "

            public VendorCommunityLoginOutput()
            {

            }

            #endregion

            #region " ENTITY "

            //***************************************************************

            private int m_CommunityID;

            public int CommunityID
            {
                get { return m_CommunityID; }
                set { m_CommunityID = value; }
            }

            private Guid m_SecurityToken;

            public Guid SecurityToken
            {
                get { return m_SecurityToken; }
                set { m_SecurityToken = value; }
            }

            private string m_ErrorMessage;

            public string ErrorMessage
            {
                get { return m_ErrorMessage; }
                set { m_ErrorMessage = value; }
            }

            #endregion
        }

        //***************************************************************

        public class RenvivikHandoverURL
        {
            
            #region " Constructors "

            /// <summary>
            /// The explicit empty constructor keeps a public parameterless constructor, which
            /// object initializers and reflection-based serializers rely on; the other classes here
            /// keep one for the same reason.
            /// </summary>
            public RenvivikHandoverURL()
            {

            }

            #endregion

            #region " ENTITY "

            //***************************************************************

            private int _callingID;

            /// <summary>
            /// The three int identifiers default to 0 when not assigned, so 0 cannot be told apart
            /// from a missing value by this class alone.
            /// </summary>
            public int CallingID
            {
                get { return _callingID; }
                set { _callingID = value; }
            }

            private int _communityID;

            public int CommunityID
            {
                get { return _communityID; }
                set { _communityID = value; }
            }

            private int _studentID;

            public int StudentID
            {
                get { return _studentID; }
                set { _studentID = value; }
            }

            /// <summary>
            /// Both application names default to string.Empty, so string comparisons on them are
            /// safe from null until someone assigns null explicitly.
            /// </summary>
            private string _fromApplication = string.Empty;

            public string FromApplication
            {
                get { return _fromApplication; }
                set { _fromApplication = value; }
            }

            private string _toApplication = string.Empty;

            public string ToApplication
            {
                get { return _toApplication; }
                set { _toApplication = value; }
            }
            #endregion
        }

        #endregion

        #region " Web Service XML Parse "

        /// <summary>
        /// Holds values taken out of a web service XML payload; the parsing itself happens
        /// elsewhere and only fills these properties.
        /// </summary>
        public class WebServiceXMLParsedObject
        {
            #region " Constructors "

            public WebServiceXMLParsedObject()
            {

            }

            #endregion

            #region " Properties "
            
            /// <summary>
            /// Defaults to an empty string, while VendorToken has no initializer and is null; here
            /// VendorToken is a string, whereas VendorCommunityLoginInput holds it as a Guid, so
            /// moving the value between them needs a parse.
            /// </summary>
            private string m_ConfigFile = "";

            public string ConfigFile
            {
                get { return m_ConfigFile; }
                set { m_ConfigFile = value; }
            }

            public string VendorToken { get; set; }

            #endregion
        }

		#endregion


    }

    /// <summary>
    /// Describes one database object by three strings, all null until set; Type and ObjectType are
    /// separate properties with no rule tying them together.
    /// </summary>
    public class TSpsDbObjects
    {
        #region " Contructors "

        public TSpsDbObjects()

        {
        }

        #endregion

        #region"  ENTITY "

        //***************************************************************

        public string Name
        {
            get; set;
        }

        //***************************************************************

        public string ObjectType
        {
            get; set;
        }

        //***************************************************************

        public string Type
        {
            get; set;
        }

        #endregion
    }

    /// <summary>
    /// Carries one dashboard tile's settings and content; the class holds no ordering or visibility
    /// logic, so whatever sorts or shows tiles must interpret these fields itself.
    /// </summary>
    public class HomeDashboardTileModel
    {
        #region " Constructors "

        public HomeDashboardTileModel()
        {

        }

        #endregion

        #region " "

        //***************************************************************

        public string Code
        {
            get; set;
        }

        //***************************************************************

        public int Index
        {
            get; set;
        }

        //***************************************************************

        public bool Visible
        {
            get; set;
        }

        //***************************************************************

        public string Colour
        {
            get; set;
        }

        //***************************************************************

        public string Content
        {
            get; set;
        }

        //***************************************************************

        public string Description
        {
            get; set;
        }

        //***************************************************************

        public bool ForceVisible
        {
            // Independent of Visible here; nothing in this class makes one flag imply or override
            // the other.
            get; set;
        }

        //***************************************************************

        public string TileParameters
        {
            get; set;
        }

        //***************************************************************

        public string TileType
        {
            get; set;
        }

        //***************************************************************

        public int CommunityID
        {
            get; set;
        }
        //***************************************************************

        public int OldIndex
        {
            get; set;
        }
        //***************************************************************

        public string Response
        {
            get; set;
        }
        #endregion
    }

    /// <summary>
    /// Stores release details behind the interface it implements; both properties are
    /// auto-properties with public setters.
    /// </summary>
    public class OctopusInfoModel : Renvivik.Interface.IOctopusInfo
    {

        #region " Constructors "
        
        public OctopusInfoModel()
        {

        }

        #endregion

        #region " Properties "

        public string ReleaseVersion
        {
            get;
            set;
        }

        /// <summary>
        /// A DateTime is a value type, so if never set this reads DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime CompletedTime
        {
            get;
            set;
        }
        #endregion


    }
}
