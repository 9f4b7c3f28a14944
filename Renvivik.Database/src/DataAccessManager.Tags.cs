/*
 * Wraps staff assessment comments, web service procedures and ad-hoc queries, tags and tag lists,
 * document references, and finance payroll and leave lookups as static methods that each make one
 * database call. Each method builds its inputs, either as a RenvivikSqlParameters set from
 * GetRenvivikSqlParams (or its Finance and Media variants) or as a name-to-value dictionary. It
 * then passes them to one of the class's execution helpers: ExecuteSQL, GetSqlDataTable,
 * GetSqlDataTableFromQuery, RunStoredProc, RunStoredProcMedia or RunGeneralQuery. Output values
 * come back through OutputParamValue or through an output dictionary passed by ref, and are parsed
 * with a fallback (0, null, -1 or an empty string) when they are missing or not numeric. The only
 * shared state used here is the m_logger field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using log4net;
using Renvivik.Common;
using Renvivik.Common.SynComPort;
using Renvivik.Common.PelnoVio;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Model;
using static Renvivik.Model.RenvivikWebServiceModel;
using Renvivik.Utilities;

namespace Renvivik.Database
{
    /// <summary>
    /// Handles all database relationships, single transactions and stored procedures
    /// </summary>
    public static partial class DataAccessManager
    {
        #region Staff

        /// <summary>
        /// Sends the training sequence and the status meaning string to spuStaffTrainingStatus;
        /// nothing is read back, so any result the procedure produces is discarded.
        /// </summary>
        public static void UpdateStaffTrainingStatus(int trainingSeq, string courseStatusSynergyMeaning)
        {
            RenvivikSqlParameters sqlParameters = GetRenvivikSqlParams("spuStaffTrainingStatus");
            sqlParameters.AddParamItem("@TrainingSeq", trainingSeq);
            sqlParameters.AddParamItem("@CourseStatusSynergyMeaning", courseStatusSynergyMeaning);

            ExecuteSQL(sqlParameters);
        }
        public static DataTable GetStaffAssessmentCommentsUnoDataTable(int aStaffID, int aCommentSeq)
        {
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spsStaffAssessmentComments");

            lRenvivikSqlParameters.AddParamItem("@StaffID", aStaffID);
            lRenvivikSqlParameters.AddParamItem("@CommentSeq", aCommentSeq);

            return GetSqlDataTable(lRenvivikSqlParameters);
        }

        /// <summary>
        /// All seven values are sent exactly as given; zero IDs and false flags go to the procedure
        /// as real values, not as DB nulls, so the procedure alone decides whether a zero means "no
        /// filter".
        /// </summary>
        public static DataTable GetStaffAssessmentCommentsDataTable(int aStaffID, bool aIncludeAssessmentCommentsFlag, bool aIncludeAssessmentAreaCommentsFlag,
                                                                    int aSubjectClassesSeq, int aStaffAssessmentCommentsSeq, int aSubjectAssessmentSeq,
                                                                    int aSubjectAssessmentAreaGUID)
        {
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spsStaffAssessmentComments");

            lRenvivikSqlParameters.AddParamItem("@StaffID", aStaffID);
            lRenvivikSqlParameters.AddParamItem("@IncludeAssessmentCommentsFlag", aIncludeAssessmentCommentsFlag);
            lRenvivikSqlParameters.AddParamItem("@IncludeAssessmentAreaCommentsFlag", aIncludeAssessmentAreaCommentsFlag);
            lRenvivikSqlParameters.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            lRenvivikSqlParameters.AddParamItem("@StaffAssessmentCommentsSeq", aStaffAssessmentCommentsSeq);
            lRenvivikSqlParameters.AddParamItem("@SubjectAssessmentSeq", aSubjectAssessmentSeq);
            lRenvivikSqlParameters.AddParamItem("@SubjectAssessmentAreaGUID", aSubjectAssessmentAreaGUID);

            return GetSqlDataTable(lRenvivikSqlParameters);
        }

        public static void InsertStaffAssessmentComments(int aStaffID, int aCommentSeq, string aTopic, string aRating, string aCommnet)
        {
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spiStaffAssessmentComments");

            lRenvivikSqlParameters.AddParamItem("@StaffID", aStaffID);
            lRenvivikSqlParameters.AddParamItem("@CommentSeq", aCommentSeq);
            lRenvivikSqlParameters.AddParamItem("@Topic", aTopic);
            lRenvivikSqlParameters.AddParamItem("@Rating", aRating);
            lRenvivikSqlParameters.AddParamItem("@Comment", aCommnet);

            ExecuteSQL(lRenvivikSqlParameters);
        }

        public static void UpdateStaffAssessmentComments(int aStaffAssessmentCommentsSeq, int aStaffID, int aCommentSeq, string aTopic,
                                                         string aRating, string aCommnet)
        {
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spuStaffAssessmentComments");

            lRenvivikSqlParameters.AddParamItem("@StaffAssessmentCommentsSeq", aStaffAssessmentCommentsSeq);
            lRenvivikSqlParameters.AddParamItem("@StaffID", aStaffID);
            lRenvivikSqlParameters.AddParamItem("@CommentSeq", aCommentSeq);
            lRenvivikSqlParameters.AddParamItem("@Topic", aTopic);
            lRenvivikSqlParameters.AddParamItem("@Rating", aRating);
            lRenvivikSqlParameters.AddParamItem("@Comment", aCommnet);

            ExecuteSQL(lRenvivikSqlParameters);
        }


        public static void DeleteStaffAssessmentComments(int aStaffID, int aCommentSeq)
        {
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spdStaffAssessmentComments");

            // The staff ID goes out under the name @ID, not @StaffID as in the select, insert and
            // update calls above, so this name has to match the delete procedure's own parameter.
            lRenvivikSqlParameters.AddParamItem("@ID", aStaffID);
            lRenvivikSqlParameters.AddParamItem("@CommentSeq", aCommentSeq);

            ExecuteSQL(lRenvivikSqlParameters);
        }

        public static void MoveStaffAssessComment(int aStaffID, int aFromCommentSeq, int aToCommentSeq)
        {
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spuStaffAssessCommentsMove");

            lRenvivikSqlParameters.AddParamItem("@ID", aStaffID);
            lRenvivikSqlParameters.AddParamItem("@FromCommentSeq", aFromCommentSeq);
            lRenvivikSqlParameters.AddParamItem("@ToCommentSeq", aToCommentSeq);

            ExecuteSQL(lRenvivikSqlParameters);
        }

        /// <summary>
        /// Returns the filter rows for one subject class as a DataTable, with no key or column
        /// changes applied.
        /// </summary>
        public static DataTable GetSubjectAssessmentFilters(int aSubjectClassesSeq)
        {
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spsSubjectAssessmentFilters");

            lRenvivikSqlParameters.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);

            return GetSqlDataTable(lRenvivikSqlParameters);
        }

        /// <summary>
        /// Resets results for a subject class and ID within a result group; the two flags are sent
        /// through unchanged and tell the procedure whether to reset the result, its
        /// classification, or both.
        /// </summary>
        public static void UpdateSubjectAssessmentResultToDefault(int aSubjectClassesSeq, int aID, string aResultGroup, bool aUpdateResultFlag, bool aUpdateResultClassificationFlag)
        {

            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spuSubjectAssessmentResultDefault");

            lRenvivikSqlParameters.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            lRenvivikSqlParameters.AddParamItem("@ID", aID);
            lRenvivikSqlParameters.AddParamItem("@ResultGroup", aResultGroup);
            lRenvivikSqlParameters.AddParamItem("@UpdateResultFlag", aUpdateResultFlag);
            lRenvivikSqlParameters.AddParamItem("@UpdateResultClassificationFlag", aUpdateResultClassificationFlag);

            ExecuteSQL(lRenvivikSqlParameters);
        }

        /// <summary>
        /// Uses the same subject class, ID and result group keys as
        /// UpdateSubjectAssessmentResultToDefault but calls a separate procedure whose scope is the
        /// print flag.
        /// </summary>
        public static void UpdateSubjectAssessmentResultPrintFlagToDefault(int aSubjectClassesSeq, int aID, string aResultGroup)
        {

            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spuSubjectAssessmentResultPrintFlagDefault");

            lRenvivikSqlParameters.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            lRenvivikSqlParameters.AddParamItem("@ID", aID);
            lRenvivikSqlParameters.AddParamItem("@ResultGroup", aResultGroup);

            ExecuteSQL(lRenvivikSqlParameters);
        }

        #endregion
        
        #region RenvivikWebServices
        /// <summary>
        /// Checks a vendor token, source IP and password in the database and reports back through
        /// two out strings; the caller reads aErrorMessage to decide whether the login worked.
        /// </summary>
        public static void RenvivikVendorValidate(string aVendorTokenGuid, string aSourceIP, string aVendorPassword, out string aErrorMessage, out string aLoginName)
        {
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams("dbo.spgRenvivikVendorValidate");

            lRenvivikSqlParameters.AddParamItem("@VendorTokenGuid", aVendorTokenGuid);
            lRenvivikSqlParameters.AddParamItem("@SourceIP", aSourceIP);
            lRenvivikSqlParameters.AddParamItem("@VendorPassword", aVendorPassword);
            // Both outputs are declared with a null starting value, so the procedure must set them
            // for the reads after ExecuteSQL to carry anything useful.
            lRenvivikSqlParameters.AddParamItem("@ErrorMessage", null, ParameterDirection.Output);
            lRenvivikSqlParameters.AddParamItem("@LoginName", null, ParameterDirection.Output);
            // Logs which database, server and application the parameters point at before the call
            // runs; the password is not part of this line.
            m_logger.InfoFormat("DB Name: {0} DB Server: {1} app: {2}", lRenvivikSqlParameters.DatabaseName, lRenvivikSqlParameters.DatabaseServer, lRenvivikSqlParameters.QUATAVIOApp);
            

            ExecuteSQL(lRenvivikSqlParameters);
            // DBNull.Value converts to an empty string through ToString, so an output the
            // procedure leaves as DB null comes back as "" rather than null.
            aErrorMessage = lRenvivikSqlParameters.OutputParamValue("@ErrorMessage").ToString();
            aLoginName = lRenvivikSqlParameters.OutputParamValue("@LoginName").ToString();

        }

        /// <summary>
        /// Shorter overload that passes aUseFinance as true, so callers that omit the flag always
        /// reach finance.spxRenvivikWebService.
        /// </summary>
        public static void RunRenvivikWebServiceExportImportProc(string aWebMethodName, WebServiceInputParam aInputParamObj, ref WebServiceOutputParam aOutputParamObj)
        {
            RunRenvivikWebServiceExportImportProc(aWebMethodName, aInputParamObj, ref aOutputParamObj, true);
        }

        public static void RunRenvivikWebServiceExportImportProc(string aWebMethodName, WebServiceInputParam aInputParamObj, ref WebServiceOutputParam aOutputParamObj, bool aUseFinance)
        {
            // Both branches run a proc of the same name in a different schema under the PelnoVio
            // application, so the parameter list below must match both procs.
            RenvivikSqlParameters lRenvivikSqlParameters = aUseFinance
                                                                        ? GetRenvivikSqlParamsFinance("finance.spxRenvivikWebService", RenvivikCommon.QUATAVIOApplication.PelnoVio)
                                                                        : GetRenvivikSqlParams("dbo.spxRenvivikWebService", RenvivikCommon.QUATAVIOApplication.PelnoVio);

            // aWebMethodName is sent as @WebServiceFunction, so one procedure serves every web
            // method and branches on this string inside the database.
            lRenvivikSqlParameters.AddParamItem("@WebServiceFunction", aWebMethodName);
            lRenvivikSqlParameters.AddParamItem("@InputXML", aInputParamObj.XMLInput);
            // The source IP is read from the output object, not from the input object, so the
            // caller must set SourceIPAddress on aOutputParamObj before calling.
            lRenvivikSqlParameters.AddParamItem("@SourceIP", aOutputParamObj.SourceIPAddress);
            lRenvivikSqlParameters.AddParamItem("@ErrorMessage", null, ParameterDirection.Output);
            lRenvivikSqlParameters.AddParamItem("@OutputXML", null, ParameterDirection.Output);

            ExecuteSQL(lRenvivikSqlParameters);

            // Both outputs are always assigned, with DBNull mapped to an empty string, so any
            // earlier XMLOutput or ErrorMessage on aOutputParamObj is overwritten even when the
            // procedure returns nothing.
            aOutputParamObj.XMLOutput = lRenvivikSqlParameters.OutputParamValue("@OutputXML") != DBNull.Value ? (string)lRenvivikSqlParameters.OutputParamValue("@OutputXML") : "";
            aOutputParamObj.ErrorMessage = lRenvivikSqlParameters.OutputParamValue("@ErrorMessage") != DBNull.Value ? (string)lRenvivikSqlParameters.OutputParamValue("@ErrorMessage") : "";
        }

        /// <summary>
        /// Runs raw SQL text with no bound parameters and writes the rows as XML into
        /// aOutputParamObj; aLog is optional, and logAction wraps it so a null logger simply skips
        /// logging.
        /// </summary>
        public static void RunRenvivikWebServiceDoSql(string aSql, ref WebServiceOutputParam aOutputParamObj, Action<string> aLog)
        {
            Action<string> logAction = (str) => { if (aLog != null) { aLog(str); }};

            // The SQL text itself is passed where a procedure name usually goes, and SQLText is
            // then set to the same text; GetSqlDataTableFromQuery runs SQLText as a query.
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams(aSql);
            lRenvivikSqlParameters.SQLText = aSql;

            DataTable lDataTable = GetSqlDataTableFromQuery(lRenvivikSqlParameters);
            logAction($"RunRenvivikWebServiceDoSql > Ran sql [{aSql}] got row count [{lDataTable.Rows.Count}]");
            if (lDataTable != null)
            {
                // Naming the table "result" sets the element name each row gets in the XML written
                // below.
                lDataTable.TableName = "result";
            }

            StringBuilder lStringBuilder = new StringBuilder();
            using (StringWriter lStringWriter = new StringWriter(lStringBuilder))
            {
                foreach (DataColumn lColumn_NeedingToBeXML in lDataTable.Columns)
                {
                    // Mapping every column to an attribute makes each row a single element such as
                    // result Col1="a" Col2="b", instead of one child element per column.
                    lColumn_NeedingToBeXML.ColumnMapping = MappingType.Attribute; //NOTE: This keeps the column name as an attribute but prevents the use of spaces in the field name
                }

                // IgnoreSchema writes only the data, with no inline XSD, so the output string
                // holds just the row elements.
                lDataTable.WriteXml(lStringWriter, XmlWriteMode.IgnoreSchema);
                aOutputParamObj.XMLOutput = lStringBuilder.ToString();
            }
            lDataTable.Dispose();

            // IToString with an empty default turns a missing output into "", and ErrorMessage is
            // only assigned when that text is not empty, so an error message already on
            // aOutputParamObj is kept when none comes back.
            string temp = lRenvivikSqlParameters.OutputParamValue("@ErrorMessage").IToString(string.Empty);
            if (! temp.IIsNullOrEmpty(true))
            {
                aOutputParamObj.ErrorMessage = temp;
            }
        }

        public static void RunRenvivikWebServiceDoSql(string aSql, Dictionary<string, object> aInputParams, ref WebServiceOutputParam aOutputParamObj)
        {
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParams(aSql);
            lRenvivikSqlParameters.SQLText = aSql;

            //Add the parameters and values as we want to guard against SQL injection attacks
            lRenvivikSqlParameters.AddParams(aInputParams, ParameterDirection.Input);

            DataTable lDataTable = GetSqlDataTableFromQuery(lRenvivikSqlParameters);
            m_logger.InfoFormat("RunRenvivikWebServiceDoSql > Ran sql [{0}] got row count [{1}]", aSql, lDataTable.Rows.Count);
            // IToXML("result") does the XML conversion here, in place of the manual attribute
            // mapping and WriteXml used in the other overload.
            aOutputParamObj.XMLOutput = lDataTable.IToXML("result");
            lDataTable.Dispose();

            // Unlike the raw overload, ErrorMessage is assigned whenever the output value is not
            // null, so an empty string can replace a message already set.
            if (lRenvivikSqlParameters.OutputParamValue("@ErrorMessage") != null)
            {
                aOutputParamObj.ErrorMessage = lRenvivikSqlParameters.OutputParamValue("@ErrorMessage").IToString("");
            }
        }

        public static void RunRenvivikWebServiceDoSqlMedia(string aSql, Dictionary<string, object> aInputParams, ref WebServiceOutputParam aOutputParamObj)
        {
            // Same flow as RunRenvivikWebServiceDoSql with dictionary input, but the query runs on
            // the media connection.
            RenvivikSqlParameters lRenvivikSqlParameters = GetRenvivikSqlParamsMedia(aSql);
            // As in RunRenvivikWebServiceDoSql, the SQL text is used both to build the parameter
            // set and as the text that actually runs.
            lRenvivikSqlParameters.SQLText = aSql;

            //Add the parameters and values as we want to guard against SQL injection attacks
            lRenvivikSqlParameters.AddParams(aInputParams, ParameterDirection.Input);

            DataTable lDataTable = GetSqlDataTableFromQuery(lRenvivikSqlParameters);
            m_logger.InfoFormat("RunRenvivikWebServiceDoSqlMedia > Ran sql [{0}] got row count [{1}]", aSql, lDataTable.Rows.Count);
            aOutputParamObj.XMLOutput = lDataTable.IToXML("result");
            lDataTable.Dispose();

            if (lRenvivikSqlParameters.OutputParamValue("@ErrorMessage") != null)
            {
                aOutputParamObj.ErrorMessage = lRenvivikSqlParameters.OutputParamValue("@ErrorMessage").IToString("");
            }
        }

        #endregion
        
        #region Tags

        /// <summary>
        /// Counts the Tags rows owned by a login with a parameterised COUNT(*), which yields a
        /// single row with a single value.
        /// </summary>
        public static int GetTagListCount(string aLoginName)
        {
            Dictionary<string, object> lInputParams = new Dictionary<string, object>()
                                                      {
                                                          { "@loginname", aLoginName }
                                                      };
            DataTable lDataTable = RunGeneralQuery(/*language=TSQL*/@"SELECT COUNT (*) FROM dbo.Tags t WHERE t.LoginName = @loginname", lInputParams);
            // Returns 0 when the helper gives back no rows, so an empty or missing table reads as
            // "no tags" rather than an error.
            if (!lDataTable.IGotRows())
                return 0;
            
            // The count is parsed from its string form; for example, a user with 3 tags gives "3"
            // and returns 3, while anything that is not numeric returns 0.
            int i; return int.TryParse(lDataTable.Rows[0][0].ToString(), out i) ? i : 0;
        }

        public static DataTable LookupDocumentClassifications(string aLoginName, bool? aSelectFlag = null, bool? aUpdateFlag = null,
                                                              bool? aInsertFlag = null, bool? aDeleteFlag = null)
        {
            // Runs on the media connection through RunStoredProcMedia; each nullable permission
            // flag is sent as given, so null reaches the procedure for any flag the caller leaves
            // out.
            return RunStoredProcMedia("dbo.spsDocumentClassifications", new Dictionary<string, object>(5)
                                                                        {
                                                                            {"@LoginName", aLoginName},
                                                                            {"@SelectPermissionFlag", aSelectFlag},
                                                                            {"@UpdatePermissionFlag", aUpdateFlag},
                                                                            {"@InsertPermissionFlag", aInsertFlag},
                                                                            {"@DeletePermissionFlag", aDeleteFlag}
                                                                        });
        }

        public static DataTable GetTagLists(int aCreatedByID, bool? aIncludePublicListsFlag = null)
        {
            const string spName = "dbo.spsTagLists";
            // A null aIncludePublicListsFlag is turned into false here, so the procedure always
            // gets a definite flag for public lists.
            Dictionary<string, object> @params = new Dictionary<string, object>(2)
                                                  {
                                                      { "@CreatedByID", aCreatedByID },
                                                      { "@IncludePublicListsFlag", aIncludePublicListsFlag ?? false }
                                                  };

            DataTable result = RunStoredProc(spName, @params, true);
            // Setting the primary key on TagListsSeq lets callers use Rows.Find by list sequence,
            // and it requires the returned TagListsSeq values to be unique.
            result.PrimaryKey = new[]
                                                  {
                                                      result.Columns["TagListsSeq"]
                                                  };
            return result;
        }

        public static DataTable GetTagList(string aLoginName, int? aId = null)
        {
            const string spName = "dbo.spsTags";
            // Unlike GetTagLists, a null aId is sent to the procedure as null without being
            // replaced by a default.
            Dictionary<string, object> @params = new Dictionary<string, object>(2)
                                                  {
                                                      { "@LoginName", aLoginName },
                                                      { "@ID", aId }
                                                  };

            DataTable result = RunStoredProc(spName, @params, true);
            // Keys the result on TagsSeq so callers can find or merge tag rows by that sequence;
            // the values must be unique for this assignment to succeed.
            result.PrimaryKey = new[]
                                {
                                    result.Columns["TagsSeq"]
                                };
            
            return result;
        }

        public static DataTable GetSingleTagRowFromID(int userID)
        {
          // The argument named userID is sent as @ID, and the table is returned without the
          // primary key set by the other tag reads.
          RenvivikSqlParameters lParams = GetRenvivikSqlParams("dbo.spsSingleTagRowFromID");
            lParams.AddParamItem("@ID",userID);
          return GetSqlDataTable(lParams);
        }

        /// <returns>Returns newly created Tag.Seq</returns>
        public static int? AddTag(string aLoginName, int aID, bool? aForceAddFlag)
        {
            // Adds one ID to the login's tags; a null aForceAddFlag is sent as false, and the new
            // sequence comes back through the @TagsSeq output seeded with null.
            const string spName = "dbo.spiTags";

            Dictionary<string, object> @params = new Dictionary<string, object>(3)
                                                  {
                                                      { "@LoginName", aLoginName },
                                                      { "@ID", aID },
                                                      { "@ForceAddFlag", aForceAddFlag ?? false }
                                                  };

            Dictionary<string, object> outputParams = new Dictionary<string, object>(1)
                                                       {
                                                           { "@TagsSeq", null }
                                                       };

            RunStoredProc(spName, @params, ref outputParams, false);
            int i;

            // The output is parsed through its string form, so a DB null (which gives "") or any
            // other non-numeric value returns null instead of a sequence, for example when the
            // procedure creates no tag.
            return int.TryParse(outputParams["@TagsSeq"].ToString(), out i) ? i : (int?)null;
        }

        public static void AddTag(string aLoginName, string aIdCSV, out int tagCount)
        {
            //this will actually return the number of Tags for the aLoginName

            
            tagCount = 0; //start with 0 to initialise it

            Dictionary<string, object> @params = new Dictionary<string, object>(2)
                                                  {
                                                      { "@LoginName", aLoginName },
                                                      { "@IdCSV", aIdCSV }
                                                  };

            Dictionary<string, object> outputParams = new Dictionary<string, object>(1)
                                                       {
                                                           { "@TagCount", null }
                                                       };

            // Passing outputParams by ref lets RunStoredProc fill @TagCount, which is read right
            // after.
            RunStoredProc(@"dbo.spiTags", @params, ref outputParams, false);

            // Both checks guard the read below, so if the dictionary comes back empty or without
            // @TagCount, tagCount keeps its starting 0.
            if (outputParams.IAny())
            {
                if (outputParams.ContainsKey("@TagCount"))
                {
                    // tries to parse the TagCount output value, using the DefaultValue (0) if null
                    tagCount = outputParams["@TagCount"].IToInt();
                }
            }
        }

        /// <summary>
        /// Deletes one tag for the login; no output is requested, so the caller is not told how
        /// many tags remain.
        /// </summary>
        public static void DeleteTag(string aLoginName, int aID)
        {
            Dictionary<string, object> @params = new Dictionary<string, object>(2)
                                                  {
                                                      { "@LoginName", aLoginName },
                                                      { "@ID", aID }
                                                  };

            RunStoredProc(@"dbo.spdTags", @params, false);
        }

        /// <summary>
        /// CSV form of the delete; it uses the same spdTags procedure and reports the remaining tag
        /// count, staying at 0 when the output is absent.
        /// </summary>
        public static void DeleteTag(string aLoginName, string aIdCsv, out int tagCount)
        {
            tagCount = 0;
            Dictionary<string, object> @params = new Dictionary<string, object>(2)
                                                  {
                                                      { "@LoginName", aLoginName },
                                                      { "@IdCSV", aIdCsv }
                                                  };
            
            Dictionary<string, object> outputParams = new Dictionary<string, object>(1)
                                                       {
                                                           { "@TagCount", null }
                                                       };

            RunStoredProc(@"dbo.spdTags", @params, ref outputParams, false);

            if (outputParams.IAny())
            {
                if (outputParams.ContainsKey("@TagCount"))
                {
                    // tries to parse the TagCount output value, using the DefaultValue (0) if null
                    tagCount = outputParams["@TagCount"].IToInt();
                }
            }
        }

        public static void ClearTag(string aLoginName)
        {
            Dictionary<string, object> @params = new Dictionary<string, object>(2)
                                                  {
                                                      { "@LoginName", aLoginName },
                                                      { "@ID", -1 }
                                                  };

            RunStoredProc(@"dbo.spdTags", @params, false);
        }

        #region Tag Lists
        
        /// <summary>
        /// Updates a tag list's description and public flag; a null aPublicListFlag is sent as null
        /// here, unlike GetTagLists, which sends false for a missing flag.
        /// </summary>
        public static void UpdateTagList(int aTagListsSeq, string aDescription, bool? aPublicListFlag)
        {
            Dictionary<string, object> @params = new Dictionary<string, object>(3)
                                                  {
                                                      { "@TagListsSeq", aTagListsSeq },
                                                      { "@Description", aDescription },
                                                      { "@PublicListFlag", aPublicListFlag }
                                                  };

            RunStoredProc(@"dbo.spuTagListItem", @params, false);
        }
        
        public static int InsertTagList(string aDescription, bool? aPublicListFlag)
        {
            Dictionary<string, object> outputParams = new Dictionary<string, object>(1)
                                                       {
                                                           { "@TagListsSeq", null }
                                                       };

            RunStoredProc(@"dbo.spiTagList", new Dictionary<string, object>(2)
                                             {
                                                 { "@Description", aDescription },
                                                 { "@PublicListFlag", aPublicListFlag }
                                             }, ref outputParams, false);
            int i;

            // Returns 0 when the output is not numeric, so callers can treat 0 as "no list
            // created".
            return int.TryParse(outputParams["@TagListsSeq"].ToString(), out i) ? i : 0;
        }

        public static void InsertTagList(string aDescription, bool? aPublicListFlag, int aOverrideTagListsSeq)
        {
            RunStoredProc(@"dbo.spiTagList", new Dictionary<string, object>(3)
                                             {
                                                 { "@Description", aDescription },
                                                 { "@PublicListFlag", aPublicListFlag },
                                                 { "@OverrideTagListsSeq", aOverrideTagListsSeq }
                                             }, false);
        }

        /// <summary>
        /// Passes the list sequence and the remove flag straight through to spiTagsFromTagLists;
        /// the procedure decides what happens to existing Tags rows.
        /// </summary>
        public static void PopulateFromTagList(int aTagListsSeq, bool aRemoveTagsTableItemsFlag)
        {
            RunStoredProc(@"dbo.spiTagsFromTagLists", new Dictionary<string, object>(2)
                                                      {
                                                          { "@TagListsSeq", aTagListsSeq },
                                                          { "@RemoveTagsTableItemsFlag", aRemoveTagsTableItemsFlag }
                                                      }, false);
        }

        /// <summary>
        /// Deletes one tag list by its sequence; nothing is returned.
        /// </summary>
        public static void DeleteTagList(int aTagListsSeq)
        {
            RunStoredProc(@"dbo.spdTagList", new Dictionary<string, object>(1)
                                             {
                                                 { "@TagListsSeq", aTagListsSeq }
                                             }, false);
        }

        #endregion

        #region Tag Lists Community
        
        /// <summary>
        /// Sends only the list sequence; the procedure named for building a list's community from
        /// Tags does the rest in the database.
        /// </summary>
        public static void InsertTaglistCommunityFromTags(int aTagListsSeq)
        {
            const string spName = @"dbo.spiTagListCommunityFromTags";
            Dictionary<string, object> @params = new Dictionary<string, object>(1)
                                                  {
                                                      { "@TagListsSeq", aTagListsSeq }
                                                  };

            RunStoredProc(spName, @params, false);
        }

        public static int SetConstituencyTagList(string aLoginName, string aConstitCode, DateTime aDateJoined, string aRelatedCampus, DateTime? aRelatedFromDate, DateTime? aRelatedToDate)
        {
            // -1 serves as the "no count" result, separate from a real count of 0.
            const int defaultCount = -1;

            const string spName = "dbo.spiConstituencyTagList";
            Dictionary<string, object> @params = new Dictionary<string, object>(6)
                                                  {
                                                      { "@LoginName", aLoginName },
                                                      { "@ConstitCode", aConstitCode },
                                                      { "@DateJoined", aDateJoined },
                                                      { "@RelatedCampus", aRelatedCampus },
                                                      { "@RelatedFromDate", aRelatedFromDate },
                                                      { "@RelatedToDate", aRelatedToDate }
                                                  };

            // The output starts at -1, so if the procedure leaves it unchanged the parse below
            // still gives -1.
            Dictionary<string, object> outputParams = new Dictionary<string, object>(1)
                                                       {
                                                           { "@Count", defaultCount }
                                                       };

            RunStoredProc(spName, @params, ref outputParams, false);
            int i;

            // For example, an output of 12 returns 12, a DB null becomes "" and returns -1, and an
            // untouched seed of -1 parses to -1.
            return int.TryParse(outputParams["@Count"].ToString(), out i) ? i : defaultCount;
        }

        #endregion
        #endregion

        #region Doc Tags

        public static void InsertDocReferences(int aSequence, string aIdCsv)
        {
            // Runs on the media connection with @ID sent as null explicitly; the table
            // RunStoredProcMedia returns is discarded.
            RunStoredProcMedia(@"dbo.spiDocumentReferences", new Dictionary<string, object>(3)
                                                             {
                                                                 { "@ID", null }, 
                                                                 { "@Sequence", aSequence }, 
                                                                 { "@IdCSV", aIdCsv }
                                                             });
        }
        #endregion

        #region Payroll Timesheet
        public static DataTable GetStaffTimesheetPayrollCodes(int staffID)
        {
            // Uses the finance parameter builder, so the procedure runs in the finance schema
            // rather than dbo.
            var lParams = GetRenvivikSqlParamsFinance("finance.spsStaffTimesheetPayrollCodes");
            lParams.AddParamItem("@StaffID", staffID);
            return GetSqlDataTable(lParams);
        }
        #endregion

        /// <summary>
        /// Looks up one leave application by its own sequence through spsLeaveApplication.
        /// </summary>
        public static DataTable GetLeaveApplicationDetail(int payrollEmployeeLeaveApplicationsSeq)
        {
            var lParams = GetRenvivikSqlParamsFinance("finance.spsLeaveApplication");
            lParams.AddParamItem("@PayrollEmployeeLeaveApplicationsSeq", payrollEmployeeLeaveApplicationsSeq);
            return GetSqlDataTable(lParams);
        
        }
        /// <summary>
        /// Same procedure as the overload above but with a different parameter set: an application
        /// flag plus a leave sequence instead of the application sequence.
        /// </summary>
        public static DataTable GetLeaveApplicationDetail(bool applicationFlag, int leaveSeq)
        {
            var lParams = GetRenvivikSqlParamsFinance("finance.spsLeaveApplication");
            lParams.AddParamItem("@ApplicationFlag", applicationFlag);
            lParams.AddParamItem("@LeaveSeq", leaveSeq);
            return GetSqlDataTable(lParams);
        }

        public static DataTable GetLeaveApplication(int staffID, DateTime startDate, DateTime returnDate
            , bool showPendingLeaveApplicationOnlyFlag)
        {
            var lParams = GetRenvivikSqlParamsFinance("finance.spsPayrollEmployeeLeaveApplications");

            lParams.AddParamItem("@ID", staffID);

            // Convert.ToDateTime of this text gives 0001-01-01 at midnight, which is
            // DateTime.MinValue and default(DateTime); an unset start date therefore goes out as
            // DBNull, while any real date, for example 2 Jan, is sent as is.
            if (startDate > Convert.ToDateTime("1/01/0001 12:00:00 AM"))
                lParams.AddParamItem("@LeaveDateStart", startDate);
            else
                lParams.AddParamItem("@LeaveDateStart", DBNull.Value);
            // Same rule for the return date, so a caller can leave either end of the range open by
            // passing default(DateTime).
            if (returnDate > Convert.ToDateTime("1/01/0001 12:00:00 AM"))
                lParams.AddParamItem("@LeaveDateReturn", returnDate);
            else
                lParams.AddParamItem("@LeaveDateReturn", DBNull.Value);

            lParams.AddParamItem("@ShowPendingLeaveApplicationOnlyFlag", showPendingLeaveApplicationOnlyFlag);

            return GetSqlDataTable(lParams);
        }

        public static DataTable GetLeaveApplicationsForManagerStaff(int managerID, int? staffID, DateTime startDate
            , DateTime returnDate, string leaveType, string leaveStatusCode
            , bool showAllStaffFlag)
        {
            var lParams = GetRenvivikSqlParamsFinance("finance.spsLeaveApplicationsForManagerStaff");
            lParams.AddParamItem("@ManagerID", managerID);
            lParams.AddParamItem("@StaffID", staffID);
            lParams.AddParamItem("@LeaveDateStart", startDate);
            lParams.AddParamItem("@LeaveDateReturn", returnDate);
            lParams.AddParamItem("@LeaveCode", leaveType);
            lParams.AddParamItem("@LeaveStatusCode", leaveStatusCode);
            lParams.AddParamItem("@ShowAllStaffFlag", showAllStaffFlag);

            return GetSqlDataTable(lParams);
        }
    }
}
