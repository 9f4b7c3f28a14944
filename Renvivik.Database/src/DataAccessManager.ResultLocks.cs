/*
 * Manages result locks on subject classes through two stored procedures.
 * UpdateSubjectClassResultLock takes or releases a lock and hands the lock seq back through its
 * ref parameter. The two GetClassIsUpdateableFlag overloads ask whether a staff member may update
 * a class and, when the answer is yes, return a lock seq; one picks the class by its five keys,
 * the other by its seq. Every method sends a GUID and returns the procedure's message as a string.
 */
using Renvivik.Common;
using Renvivik.Model;
using System;
using System.Data;
using System.Web;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Database.Connect;

namespace Renvivik.Database
{
    public static partial class DataAccessManager { 
        /// <summary>
        /// A null lock seq on entry means a new lock, and its seq is written back once the
        /// procedure has run. A seq that has a value is passed to the procedure.
        /// </summary>
        public static void UpdateSubjectClassResultLock(
            ref int? aSubjectClassesResultLockSeq,
            int? aStaffID,
            int? aSubjectClassesSeq,
            string aAppName,
            out string aMessage,
            bool aReleaseAllFlag,
            string aGUID)
        {
            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams("dbo.spiSubjectClassesResultLock");

            sp.AddParamItem("@GUID", aGUID);

            // A known seq goes as InputOutput; an unknown one goes as an Output that starts as
            // DBNull.
            if (aSubjectClassesResultLockSeq.HasValue)
            {
                sp.AddParamItem("@SubjectClassesResultLockSeq",
                                aSubjectClassesResultLockSeq ,
                                ParameterDirection.InputOutput);
            }
            else
            {
                sp.AddParamItem("@SubjectClassesResultLockSeq",
                                DBNull.Value,
                                ParameterDirection.Output);
            }

            // A null staff ID or class seq is sent explicitly as DBNull rather than left out.
            if (aStaffID.HasValue)
            {
                sp.AddParamItem("@StaffID", aStaffID);
            }
            else
            {
                sp.AddParamItem("@StaffID", DBNull.Value);
            }

            if (aSubjectClassesSeq.HasValue)
            {
                sp.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            }
            else
            {
                sp.AddParamItem("@SubjectClassesSeq", DBNull.Value);
            }

            // Trim throws NullReferenceException if aAppName is null. A name that is only
            // whitespace is sent as DBNull; otherwise the untrimmed name is sent.
            if (!string.IsNullOrEmpty(aAppName.Trim()))
            {
                sp.AddParamItem("@AppName", aAppName);
            }
            else
            {
                sp.AddParamItem("@AppName", DBNull.Value);
            }

            sp.AddParamItem("@Message", DBNull.Value, ParameterDirection.Output);
            sp.AddParamItem("@ReleaseAllFlag", aReleaseAllFlag);
            
            DataAccessManager.ExecuteSQL(sp);

            // The seq is read back only when the caller had none and is not releasing all. A seq
            // passed in stays as it was, even though its parameter is InputOutput. If the output
            // is DBNull here, Convert.ToInt32 throws InvalidCastException.
            if (!aSubjectClassesResultLockSeq.HasValue && !aReleaseAllFlag)
            {
                aSubjectClassesResultLockSeq =
                   Convert.ToInt32(
                    sp.OutputParamValue("@SubjectClassesResultLockSeq"));
            }

            // The ?? covers null, and Convert.ToString turns DBNull into the empty string, so
            // aMessage is never null.
            aMessage = Convert.ToString(sp.OutputParamValue("@Message") ?? "");
        }

        public static bool GetClassIsUpdateableFlag(
            string aFileType,
            int aFileYear,
            int aFileSemester,
            string aClassCampus,
            string aClassCode,
            int aStaffID,
            bool aEditorFlag,
            bool aUpdateOtherClassesFlag,
            out string aMessage,
            out int? aSubjectClassesResultLockSeq,
            string aGUID
            )
        {
            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams(
                "dbo.spgSubjectClassIsUpdateable"
                                                                                       );
            sp.AddParamItem("@FileType", aFileType);
            sp.AddParamItem("@FileYear", aFileYear);
            sp.AddParamItem("@FileSemester", aFileSemester);
            sp.AddParamItem("@ClassCampus", aClassCampus);
            sp.AddParamItem("@ClassCode", aClassCode);

            sp.AddParamItem("@StaffID", aStaffID);
            sp.AddParamItem("@EditorFlag", aEditorFlag);
            sp.AddParamItem("@UpdateOtherClassesFlag", aUpdateOtherClassesFlag);
            sp.AddParamItem("@GUID", aGUID);

            sp.AddParamItem("@ClassIsUpdateableFlag", null, ParameterDirection.Output);
            sp.AddParamItem("@Message", null, ParameterDirection.Output);
            sp.AddParamItem("@SubjectClassesResultLockSeq", null, ParameterDirection.Output);

            DataAccessManager.ExecuteSQL(sp);

            aMessage = (sp.OutputParamValue("@Message") ?? "").ToString();

            // Convert.ToBoolean throws InvalidCastException if the flag comes back as DBNull.
            bool classIsUpdateableFlag = Convert.ToBoolean(
                sp.OutputParamValue("@ClassIsUpdateableFlag")
                                                          );

            // The seq is reset first so that it stays null when the class is not updateable. A
            // DBNull output gives an empty string, so it also leaves null.
            aSubjectClassesResultLockSeq = null;
            if (classIsUpdateableFlag &&
                !string.IsNullOrEmpty(sp.OutputParamValue("@SubjectClassesResultLockSeq").ToString()))
            {
                aSubjectClassesResultLockSeq = int.Parse(
                                sp.OutputParamValue("@SubjectClassesResultLockSeq").ToString()
                                                        );
            }

            return classIsUpdateableFlag;
        }

        /// <summary>
        /// Same check as the overload above, but the class is identified by its seq. An optional
        /// connection lets the call run on a caller-supplied connection against the Renvivik
        /// database.
        /// </summary>
        public static bool GetClassIsUpdateableFlag(
            int aSubjectClassesSeq,
            int aStaffID,
            bool aEditorFlag,
            bool aUpdateOtherClassesFlag,
            out string aMessage,
            out int? aSubjectClassesResultLockSeq,
            string aGUID,
            ConnectionProperties conn = null
            )
        {
            // The connection and the database type are passed along with the procedure name, so
            // the call runs on the given connection when one is supplied.
            RenvivikSqlParametersPelnoVio sp = DataAccessManager.GetRenvivikSqlParams(
                "dbo.spgSubjectClassIsUpdateable",
                conn,
                Common.RenvivikCommon.DatabaseType.Renvivik
                                                                                       );
            sp.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);

            sp.AddParamItem("@StaffID", aStaffID);
            sp.AddParamItem("@EditorFlag", aEditorFlag);
            sp.AddParamItem("@UpdateOtherClassesFlag", aUpdateOtherClassesFlag);
            sp.AddParamItem("@GUID", aGUID);

            sp.AddParamItem("@ClassIsUpdateableFlag", null, ParameterDirection.Output);
            sp.AddParamItem("@Message", null, ParameterDirection.Output);
            sp.AddParamItem("@SubjectClassesResultLockSeq", null, ParameterDirection.Output);

            DataAccessManager.ExecuteSQL(sp);

            aMessage = (sp.OutputParamValue("@Message") ?? "").ToString();

            bool classIsUpdateableFlag = Convert.ToBoolean(
                sp.OutputParamValue("@ClassIsUpdateableFlag")
                                                          );

            aSubjectClassesResultLockSeq = null;
            // This uses the same rule as the other overload: a seq is parsed only when the class
            // is updateable and the output is not empty.
            if (classIsUpdateableFlag &&
                !string.IsNullOrEmpty(sp.OutputParamValue("@SubjectClassesResultLockSeq").ToString()))
            {
                aSubjectClassesResultLockSeq = int.Parse(
                                sp.OutputParamValue("@SubjectClassesResultLockSeq").ToString()
                                                        );
            }

            return classIsUpdateableFlag;
        }      
    }
}
