using System;
using System.Data;
using Renvivik.Extensions;
using Renvivik.Model;

namespace Renvivik.Database
{
    /// <summary>
    ///     Data access methods for Renvivik PelnoVio Module
    /// </summary>
    public static partial class DataAccessManager
    {
        #region Community Correspondence

        /// <summary>
        /// Creates a new communication correspondence record.
        /// </summary>
        /// <param name="type">Classification of the correspondence.</param>
        /// <param name="module">Renvivik module (e.g. "COM", "RALBETO", "NOT", "SWA")</param>
        /// <param name="subject">Email subject</param>
        /// <param name="content">Email body</param>
        /// <param name="senderID">ID of the person that sent the email</param>
        /// <param name="senderEmail">Email address sent from</param>
        /// <param name="cc">CC of the email</param>
        /// <param name="bcc">BCC of the email</param>
        /// <param name="recipients">List of recipients sent to</param>
        /// <param name="classificationCode">Classification Code of the document</param>
        /// <returns>CommunityCorrespondenceSeq value</returns>
        public static int AddCommunityCorrespondence(string type, string module, string subject, string content,
            int senderID, string senderEmail, string cc, string bcc, string recipients, string classificationCode)
        {
            // Correspondence procedures live in the media schema, so the command is built with the
            // media helper rather than GetRenvivikSqlParams.
            var cmdSQLCommand = GetRenvivikSqlParamsMedia("media.spiCommunityCorrespondence");

            cmdSQLCommand.AddParamItem("@Type", type);
            cmdSQLCommand.AddParamItem("@Module", module);
            cmdSQLCommand.AddParamItem("@Subject", subject);
            cmdSQLCommand.AddParamItem("@Content", content);
            cmdSQLCommand.AddParamItem("@SenderID", senderID);
            cmdSQLCommand.AddParamItem("@SenderEmail", senderEmail);
            cmdSQLCommand.AddParamItem("@CC", cc);
            cmdSQLCommand.AddParamItem("@BCC", bcc);
            cmdSQLCommand.AddParamItem("@Recipients", recipients);
            cmdSQLCommand.AddParamItem("@ClassificationCode", classificationCode);

            // The output parameter starts as null. The procedure must set it, because
            // Convert.ToInt32 on DBNull throws InvalidCastException, whereas the skill and
            // qualification inserts fall back to 0.
            cmdSQLCommand.AddParamItem("@CommunityCorrespondenceSeq", null, ParameterDirection.Output);

            ExecuteSQL(cmdSQLCommand);
            // Output parameters are only populated once the command has executed, so this read
            // must stay after ExecuteSQL.
            return Convert.ToInt32(cmdSQLCommand.OutputParamValue("@CommunityCorrespondenceSeq"));
        }

        /// <summary>
        /// Adds a new recipient to a community correspondence record.
        /// </summary>
        /// <param name="communityCorrespondenceSeq">CommunityCorrespondenceSeq (Community Correspondence ID) to link to.</param>
        /// <param name="recipientID">Recipient person ID</param>
        /// <param name="recipientPhoneNo">Recipient Phone Number (including leading 0)</param>
        /// <param name="recipientEmail">Recipient Email Address.</param>
        /// <param name="subject">Subject of the email sent to the recipient.</param>
        /// <param name="content">Body of the email of containing the recipient's message/content.</param>
        /// <param name="sentFlag">Indicates whether this recipient has been sent a message.</param>
        public static void AddCommunityCorrespondenceRecipients(int communityCorrespondenceSeq, int recipientID, string recipientPhoneNo,
            string recipientEmail, string subject, string content, bool sentFlag)
        {
            var cmdSQLCommand = GetRenvivikSqlParamsMedia("media.spiCommunityCorrespondenceRecipients");

            // Links the recipient to an existing correspondence, using the seq returned by
            // AddCommunityCorrespondence.
            cmdSQLCommand.AddParamItem("@CommunityCorrespondenceSeq", communityCorrespondenceSeq);
            cmdSQLCommand.AddParamItem("@RecipientID", recipientID);
            cmdSQLCommand.AddParamItem("@RecipientPhoneNo", recipientPhoneNo);
            cmdSQLCommand.AddParamItem("@RecipientEmail", recipientEmail);
            cmdSQLCommand.AddParamItem("@Subject", subject);
            cmdSQLCommand.AddParamItem("@Content", content);
            // Records whether the message has already gone to this recipient, so it is stored per
            // recipient rather than per correspondence.
            cmdSQLCommand.AddParamItem("@SentFlag", sentFlag);

            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// Adds a document/file to a community correspondence record.
        /// </summary>
        /// <param name="communityCorrespondenceSeq">CommunityCorrespondenceSeq (Community Correspondence ID) to link to.</param>
        /// <param name="attachmentFilename">Filename on final attachment. e.g. "Attachment1.pdf".</param>
        /// <param name="attachment">File data.</param>
        public static void AddCommunityCorrespondenceAttachment(int communityCorrespondenceSeq, string attachmentFilename,
            byte[] attachment)
        {
            var cmdSQLCommand = GetRenvivikSqlParamsMedia("media.spiCommunityCorrespondenceAttachments");
            
            // The correspondence must already exist. Use the seq returned by
            // AddCommunityCorrespondence.
            cmdSQLCommand.AddParamItem("@CommunityCorrespondenceSeq", communityCorrespondenceSeq);
            cmdSQLCommand.AddParamItem("@AttachmentFilename", attachmentFilename);
            // The whole file is passed as one byte array, so the full attachment is held in memory
            // for the call.
            cmdSQLCommand.AddParamItem("@Attachment", attachment);

            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// To retrieve documents/files linked to a communication correspondence record.
        /// </summary>
        /// <param name="aCommunityCorrespondenceSeq">CommunityCorrespondenceSeq (Community Correspondence ID) link.</param>
        /// <param name="aModule">Renvivik module (e.g. "COM", "RALBETO", "NOT", "SWA")</param>
        /// <returns>DataTable (fields: GUID, AttachmentFilename, AttachmentsSeq)</returns>
        public static DataTable GetCommunityCorrespondenceAttachments(int aCommunityCorrespondenceSeq, string aModule)
        {
            var cmdSQLCommand = GetRenvivikSqlParamsMedia("media.spsCommunityCorrespondenceAttachments");

            cmdSQLCommand.AddParamItem("@CommunityCorrespondenceSeq", aCommunityCorrespondenceSeq);
            cmdSQLCommand.AddParamItem("@Module", aModule);

            return GetSqlDataTable(cmdSQLCommand);
        }

        /// <summary>
        /// To retrieve a single attachment of a communication correspondence record.
        /// </summary>
        /// <param name="aCommunityCorrespondenceSeq">AttachmentsSeq (Attachments ID) link.</param>
        /// <param name="aModule">Renvivik module (e.g. "COM", "RALBETO", "NOT", "SWA")</param>
        /// <returns>DataTable containing the matching attachment</returns>
        public static DataTable GetCommunityCorrespondenceAttachment(int aCommunityCorrespondenceSeq, string aModule)
        {
            var cmdSQLCommand = GetRenvivikSqlParamsMedia("media.spgCommunityCorrespondenceAttachment");

            // The value goes to @AttachmentsSeq, so callers must pass the attachment's
            // AttachmentsSeq, not the correspondence's seq that the parameter name suggests.
            cmdSQLCommand.AddParamItem("@AttachmentsSeq", aCommunityCorrespondenceSeq);
            cmdSQLCommand.AddParamItem("@Module", aModule);

            return GetSqlDataTable(cmdSQLCommand);
        }

        public static DataTable GetCommunityCorrespondenceTypes()
        {
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsrefCommunityCorrespondenceTypes"));
        }

        public static DataTable GetCommunityCorrespondenceModules()
        {
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsrefCommunityCorrespondenceModules"));
        }

        public static DataTable GetDocumentClassifications()
        {
            // Same procedure as the overload below, but with no parameters sent, so the
            // procedure's own defaults decide the filtering.
            return GetSqlDataTable(GetRenvivikSqlParamsMedia("media.spsDocumentClassifications"));
        }

        public static DataTable GetDocumentClassifications(DocumentClassificationsParamModel m)
        {
            // Every filter from the model is sent, including nulls, so the procedure receives the
            // full set on each call.
            var cmdSQLCommand = GetRenvivikSqlParamsMedia("media.spsDocumentClassifications");

            cmdSQLCommand.AddParamItem("@SelectPermissionFlag", m.SelectPermissionFlag);
            cmdSQLCommand.AddParamItem("@UpdatePermissionFlag", m.UpdatePermissionFlag);
            cmdSQLCommand.AddParamItem("@InsertPermissionFlag", m.InsertPermissionFlag);
            cmdSQLCommand.AddParamItem("@DeletePermissionFlag", m.DeletePermissionFlag);
            cmdSQLCommand.AddParamItem("@ActiveOnlyFlag", m.ActiveOnlyFlag);
            // The model's CommunityID is sent under the procedure's @ID name.
            cmdSQLCommand.AddParamItem("@ID", m.CommunityID);
            cmdSQLCommand.AddParamItem("@SearchKey", m.SearchKey);
            cmdSQLCommand.AddParamItem("@AnyPermissionFlag", m.AnyPermissionFlag);
            
            return GetSqlDataTable(cmdSQLCommand);
        }
        #endregion

        #region Renvivik Webservice Teacher Onboarding

        /// <summary>
        /// To retrieve the working with children details for a given community member.
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <returns>DataTable containing all matching working with children details</returns>
        public static DataTable GetCommunityWorkingWithChildrenDetails(int communityID)
        {
            var cmdSQLCommand = GetRenvivikSqlParams("dbo.spsCommunityWorkingWithChildren");
            cmdSQLCommand.AddParamItem("@ID", communityID);
            return GetSqlDataTable(cmdSQLCommand);
        }

        /// <summary>
        /// Retrieves a list of all existing skills for the given community member.
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <returns>List of all existing skills.</returns>
        public static DataTable GetCommunitySkills(int communityID)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spsCommunitySkills");

            cmdSQLCommand.AddParamItem("@Id", communityID);
            // Null is passed explicitly for the current-only filter, which leaves the choice to
            // the procedure's handling of null.
            cmdSQLCommand.AddParamItem("@CurrentOnlyFlag", null);
            return GetSqlDataTable(cmdSQLCommand);
        }

        /// <summary>
        /// Updates a matching community skill.
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <param name="sr">Skill object containing all required changes for that particular record. SkillSeq must be set to identify the existing skill.</param>
        public static void UpdateCommunitySkill(int communityID, CommunitySkillRecord sr)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spuCommunitySkills");
            // The row to change is chosen by SkillSeq, which must therefore be set on the record.
            cmdSQLCommand.AddParamItem("@SkillSeq", sr.SkillSeq);
            cmdSQLCommand.AddParamItem("@SkillCode", sr.SkillCode);
            cmdSQLCommand.AddParamItem("@SkillLevel", sr.SkillLevel);
            cmdSQLCommand.AddParamItem("@Comment", sr.Comment);
            cmdSQLCommand.AddParamItem("@ExpiryDate", sr.ExpiryDate);
            cmdSQLCommand.AddParamItem("@AttainedDate", sr.AttainedDate);
            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// Inserts a new skill for a given community member and returns the new identifier.
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <param name="sr">Skill object containing all required changes for that particular record.</param>
        /// <returns>The new skill seq value, or 0 if none was returned.</returns>
        public static int InsertCommunitySkill(int communityID, CommunitySkillRecord sr)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spiCommunitySkills");
            cmdSQLCommand.AddParamItem("@ID", communityID);
            cmdSQLCommand.AddParamItem("@SkillCode", sr.SkillCode);
            cmdSQLCommand.AddParamItem("@SkillLevel", sr.SkillLevel);
            cmdSQLCommand.AddParamItem("@Comment", sr.Comment);
            cmdSQLCommand.AddParamItem("@ExpiryDate", sr.ExpiryDate);
            cmdSQLCommand.AddParamItem("@AttainedDate", sr.AttainedDate);

            // This is declared as output with a starting value of 0. The value read back after
            // execution is whatever the procedure assigns.
            cmdSQLCommand.AddParamItem("@SkillSeq", 0, ParameterDirection.Output);

            ExecuteSQL(cmdSQLCommand);

            var wkSkillSeq = 0;

            // If the output value does not parse as an int, this returns 0 instead of throwing.
            // Callers should treat 0 as "no new skill seq" rather than a real key.
            if (!int.TryParse(cmdSQLCommand.OutputParamValue("@SkillSeq").ToString(), out wkSkillSeq))
            {
                return 0;
            }

            return wkSkillSeq;
        }

        /// <summary>
        /// Deletes an existing skill.
        /// </summary>
        /// <param name="skillSeq">CommunitySkillsSeq value.</param>
        public static void DeleteCommunitySkill(int skillSeq)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spdCommunitySkills");
            // The skill is removed by its seq alone, with no community ID sent.
            cmdSQLCommand.AddParamItem("@Skillseq", skillSeq);
            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// To retrieve the Qualification for the given community member.
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <returns>DataTable containing all matching qualifications</returns>
        public static DataTable GetCommunityQualifications(int communityID)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spsCommunityQualifications");
            cmdSQLCommand.AddParamItem("@Id", communityID);
            // Always true, so results from this method come back ordered as the procedure does for
            // that flag.
            cmdSQLCommand.AddParamItem("@OrderByCodeFlag", true);
            return GetSqlDataTable(cmdSQLCommand);
        }

        /// <summary>
        /// Deletes an existing qualification.
        /// </summary>
        /// <param name="qualificationSeq">CommunityQualificationSeq value</param>
        public static void DeleteCommunityQualification(int qualificationSeq)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spdCommunityQualifications");
            // The qualification is removed by its seq alone.
            cmdSQLCommand.AddParamItem("@QualificationSeq", qualificationSeq);
            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// Updates a matching community Qualification.
        /// </summary>
        /// <param name="qr">Qualification object containing all required changes for that particular record. QualificationSeq must be set to identify the existing qualification.</param>
        public static void UpdateCommunityQualification(CommunityQualificationRecord qr)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spuCommunityQualification");
            // QualificationSeq selects the row to update, so it must be set on the record.
            cmdSQLCommand.AddParamItem("@QualificationSeq", qr.QualificationSeq);
            cmdSQLCommand.AddParamItem("@QualificationCode", qr.QualificationCode);
            cmdSQLCommand.AddParamItem("@QualificationLevel", qr.QualificationLevel);
            cmdSQLCommand.AddParamItem("@RegistrationCode", qr.RegistrationCode);
            cmdSQLCommand.AddParamItem("@Description", qr.Description);
            cmdSQLCommand.AddParamItem("@Comment", qr.Comment);
            cmdSQLCommand.AddParamItem("@AttainedDate", qr.AttainedDate);
            cmdSQLCommand.AddParamItem("@Major1", qr.Major1);
            cmdSQLCommand.AddParamItem("@Major2", qr.Major2);
            cmdSQLCommand.AddParamItem("@Minor1", qr.Minor1);
            cmdSQLCommand.AddParamItem("@Minor2", qr.Minor2);

            cmdSQLCommand.AddParamItem("@ExpectedAttainmentYear", qr.ExpectedAttainmentYear);

            cmdSQLCommand.AddParamItem("@TrainingProvider", qr.TrainingProvider);

            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// Inserts a new qualification.
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <param name="qr">Qualification object containing all required changes for that particular record.</param>
        /// <returns>The new community qualification seq value, or 0 if none was returned.</returns>
        public static int InsertCommunityQualification(int communityID, CommunityQualificationRecord qr)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spiCommunityQualifications");

            cmdSQLCommand.AddParamItem("@ID", communityID);
            cmdSQLCommand.AddParamItem("@QualificationCode", qr.QualificationCode);
            cmdSQLCommand.AddParamItem("@QualificationLevel", qr.QualificationLevel);
            cmdSQLCommand.AddParamItem("@RegistrationCode", qr.RegistrationCode);
            cmdSQLCommand.AddParamItem("@Description", qr.Description);
            cmdSQLCommand.AddParamItem("@Comment", qr.Comment);
            cmdSQLCommand.AddParamItem("@AttainedDate", qr.AttainedDate);
            cmdSQLCommand.AddParamItem("@Major1", qr.Major1);
            cmdSQLCommand.AddParamItem("@Major2", qr.Major2);
            cmdSQLCommand.AddParamItem("@Minor1", qr.Minor1);
            cmdSQLCommand.AddParamItem("@Minor2", qr.Minor2);

            cmdSQLCommand.AddParamItem("@ExpectedAttainmentYear", qr.ExpectedAttainmentYear);

            cmdSQLCommand.AddParamItem("@TrainingProvider", qr.TrainingProvider);

            // Output parameter for the new key, read back once ExecuteSQL has returned.
            cmdSQLCommand.AddParamItem("@QualificationSeq", 0, ParameterDirection.Output);

            ExecuteSQL(cmdSQLCommand);

            int wkQualificationSeq = 0;

            // Same fallback as the skill insert: an unparseable output gives 0 rather than an
            // exception. A 0 therefore means no qualification seq came back.
            if (!int.TryParse(cmdSQLCommand.OutputParamValue("@QualificationSeq").ToString(), out wkQualificationSeq))
            {
                return 0;
            }

            return wkQualificationSeq;
        }

        /// <summary>
        /// To retrieve the Vehicle for a community member.
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <returns>DataTable containing all matching vehicle</returns>
        public static DataTable GetCommunityVehicles(int communityID)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spsCommunityVehicles");
            cmdSQLCommand.AddParamItem("@Id", communityID);
           return GetSqlDataTable(cmdSQLCommand);
        }

        /// <summary>
        /// Updates a matching community vehicle.
        /// </summary>
        /// <param name="communityID">Community ID.</param>
        /// <param name="vr">Vehicle object containing all required changes for that particular record. </param>
        public static void UpdateCommunityVehicle(int communityID, CommunityVehicleRecord vr)
        {
            var cmdSQLCommand = GetRenvivikSqlParams("dbo.spuCommunityVehicle");
            // The vehicle is identified by the community ID together with the registration values.
            // Both Registration and CurrentRegistration are sent from the record.
            cmdSQLCommand.AddParamItem("@ID", communityID);
            cmdSQLCommand.AddParamItem("@Registration", vr.Registration);
            cmdSQLCommand.AddParamItem("@CurrentRegistration", vr.CurrentRegistration);
            cmdSQLCommand.AddParamItem("@VehicleColour", vr.Colour);
            cmdSQLCommand.AddParamItem("@VehicleMake", vr.Make);
            cmdSQLCommand.AddParamItem("@VehicleModel", vr.Model);
            cmdSQLCommand.AddParamItem("@VehicleYear", vr.Year);
            cmdSQLCommand.AddParamItem("@SchoolUsedFlag", vr.SchoolUsedFlag);
            cmdSQLCommand.AddParamItem("@CurrentFlag", vr.CurrentFlag);
            cmdSQLCommand.AddParamItem("@RegistrationExpiryDate", vr.RegistrationExpiryDate);
            cmdSQLCommand.AddParamItem("@RegistrationClass", vr.RegistrationClass);
            cmdSQLCommand.AddParamItem("@ParkingSpace", vr.ParkingSpace);

            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// Deletes an existing vehicle.
        /// </summary>
        /// <param name="communityID">CommunityID value</param>
        /// <param name="registration">Registration of the vehicle</param>
        public static void DeleteCommunityVehicle(int communityID, string registration)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spdCommunityVehicles");
            // Deletion is keyed on the pair of community ID and registration, so both must match
            // the stored vehicle.
            cmdSQLCommand.AddParamItem("@ID", communityID);
            cmdSQLCommand.AddParamItem("@Registration", registration);
            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// Inserts a new vehicle
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <param name="vr">Vehicle object containing all required values for that particular record.</param>
        public static void InsertCommunityVehicle(int communityID, CommunityVehicleRecord vr)
        {
            var cmdSQLCommand = GetRenvivikSqlParams("dbo.spiCommunityVehicles");
            cmdSQLCommand.AddParamItem("@ID", communityID);
            // The insert sends no CurrentRegistration, unlike the update, and returns no key. The
            // vehicle is later addressed by ID and registration.
            cmdSQLCommand.AddParamItem("@Registration", vr.Registration);
            cmdSQLCommand.AddParamItem("@VehicleColour", vr.Colour);
            cmdSQLCommand.AddParamItem("@VehicleMake", vr.Make);
            cmdSQLCommand.AddParamItem("@VehicleModel", vr.Model);
            cmdSQLCommand.AddParamItem("@VehicleYear", vr.Year);
            cmdSQLCommand.AddParamItem("@SchoolUsedFlag", vr.SchoolUsedFlag);
            cmdSQLCommand.AddParamItem("@CurrentFlag", vr.CurrentFlag);
            cmdSQLCommand.AddParamItem("@RegistrationExpiryDate", vr.RegistrationExpiryDate);
            cmdSQLCommand.AddParamItem("@RegistrationClass", vr.RegistrationClass);
            cmdSQLCommand.AddParamItem("@ParkingSpace", vr.ParkingSpace);
            
            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// To retrieve the Citizenship record(s) for a community member.
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <returns>DataTable containing all matching citizenships</returns>
        public static DataTable GetCommunityCitizenships(int communityID)
        {
            var cmdSQLCommand = GetRenvivikSqlParams("dbo.spsCommunityCitizenships");
            cmdSQLCommand.AddParamItem("@ID", communityID);
            return GetSqlDataTable(cmdSQLCommand);
        }

        /// <summary>
        /// Inserts a new citizenship record
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <param name="cr">Citizenship object containing all required values for that particular record.</param>
        public static void InsertCommunityCitizenship(int communityID, CommunityCitizenshipRecord cr)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spiCommunityCitizenship");
            cmdSQLCommand.AddParamItem("@ID", communityID);
            cmdSQLCommand.AddParamItem("@CountryCode", cr.CountryCode);
            cmdSQLCommand.AddParamItem("@NameOnPassport", cr.NameOnPassport);
            cmdSQLCommand.AddParamItem("@PassportExpiryDate", cr.PassportExpiryDate);
            cmdSQLCommand.AddParamItem("@PassportIssuedDate", cr.PassportIssuedDate);
            cmdSQLCommand.AddParamItem("@PassportNo", cr.PassportNo);

            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// Updates an existing citizenship record.
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <param name="cr">Citizenship object containing all required changes for that particular record. CommunityCitizenshipsSeq must be set to identify the existing citizenship.</param>
        public static void UpdateCommunityCitizenship(int communityID, CommunityCitizenshipRecord cr)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spuCommunityCitizenship");
            cmdSQLCommand.AddParamItem("@ID", communityID);
            // The row is selected by CommunityCitizenshipsSeq, which must be set on the record;
            // the community ID is sent alongside it.
            cmdSQLCommand.AddParamItem("@CommunityCitizenshipsSeq", cr.CommunityCitizenshipsSeq);
            cmdSQLCommand.AddParamItem("@CountryCode", cr.CountryCode);
            cmdSQLCommand.AddParamItem("@NameOnPassport", cr.NameOnPassport);
            cmdSQLCommand.AddParamItem("@PassportExpiryDate", cr.PassportExpiryDate);
            cmdSQLCommand.AddParamItem("@PassportIssuedDate", cr.PassportIssuedDate);
            cmdSQLCommand.AddParamItem("@PassportNo", cr.PassportNo);
            
            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// Deletes an existing citizenship record.
        /// </summary>
        /// <param name="communityCitizenshipsSeq">CommunityCitizenshipsSeq value</param>
        public static void DeleteCommunityCitizenship(int communityCitizenshipsSeq)
        {
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spdCommunityCitizenship");
            // The citizenship is removed by its seq alone.
            cmdSQLCommand.AddParamItem("@CommunityCitizenshipsSeq", communityCitizenshipsSeq);

            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// To reorder an existing citizenship record.
        /// </summary>
        /// <param name="cr">The record to move.</param>
        /// <param name="newOrder">The new sortorder value.</param>
        public static void ReorderCommunityCitizenship(CommunityCitizenshipRecord cr, int newOrder)
        {
            // This moves one citizenship to newOrder. The procedure receives both sort orders so
            // it can shift the records between them.
            RenvivikSqlParameters cmdSQLCommand = GetRenvivikSqlParams("dbo.spgCommunityCitizenshipsMove");
            cmdSQLCommand.AddParamItem("@CommunityCitizenshipsSeq", cr.CommunityCitizenshipsSeq);
            // OldSortOrder is taken from the record as the caller holds it. The record must carry
            // the order currently stored, since the procedure is given both the old and new
            // positions.
            cmdSQLCommand.AddParamItem("@OldSortOrder", cr.SortOrder);
            cmdSQLCommand.AddParamItem("@NewSortOrder", newOrder);

            ExecuteSQL(cmdSQLCommand);
        }

        /// <summary>
        /// To retrieve the Visa (if appropriate) for a community member.
        /// </summary>
        /// <param name="CommunityCitizenshipsSeq">CommunityCitizenshipsSeq value</param>
        /// <returns>DataTable containing all matching visa subclasses</returns>
        public static DataTable GetCommunityCitizenshipVisaSubclasses(int CommunityCitizenshipsSeq)
        {
            var cmdSQLCommand = GetRenvivikSqlParams("dbo.spsCommunityCitizenshipVisaSubclasses");
            // Visa subclasses belong to a citizenship record, so this takes a citizenship seq
            // rather than a community ID.
            cmdSQLCommand.AddParamItem("@CommunityCitizenshipsSeq", CommunityCitizenshipsSeq);
            return GetSqlDataTable(cmdSQLCommand);
        }

        /// <summary>
        /// To retrieve visa conditions for this visa.
        /// </summary>
        /// <param name="CommunityCitizenshipVisaSubclassesSeq">CommunityCitizenshipVisaSubclassesSeq value </param>
        /// <returns>DataTable containing all visa subclass conditions</returns>
        public static DataTable GetCommunityCitizenshipVisaSubclassConditions(int CommunityCitizenshipVisaSubclassesSeq)
        {
            var cmdSQLCommand = GetRenvivikSqlParams("dbo.spsCommunityCitizenshipVisaSubclassConditions");
            // Conditions hang off a visa subclass record, one level below the citizenship.
            cmdSQLCommand.AddParamItem("@CommunityCitizenshipVisaSubclassesSeq",
                CommunityCitizenshipVisaSubclassesSeq);
            return GetSqlDataTable(cmdSQLCommand);

        }

        /// <summary>
        /// Retrieves a list of current and past community events for the current community member. 
        /// </summary>
        /// <param name="communityID">Community ID</param>
        /// <param name="showCurrentEventsFlag">True = return current events, false = return past events.</param>
        /// <returns>Table containing a list of current events.</returns>
        public static DataTable GetCommunityEvents(int communityID, bool showCurrentEventsFlag)
        {
            var cmdSQLCommand = GetRenvivikSqlParams("dbo.spsCommunityEventsForID");
            cmdSQLCommand.AddParamItem("@ID", communityID);
            // True returns current events and false returns past ones, so each call yields only
            // one of the two sets.
            cmdSQLCommand.AddParamItem("@CurrentEventsFlag", showCurrentEventsFlag);
            return GetSqlDataTable(cmdSQLCommand);
        }

        /// <summary>
        /// Retrieves the attributes of a community member's event attendance. 
        /// </summary>
        /// <returns>Table containing a list of current events and their attributes.</returns>
        public static DataTable GetEventCurrentAttributes(int eventSeq, int communityID, string attributeTypeIn,
            bool pastAttendeeFlag)
        {
            var cmdSQLCommand = GetRenvivikSqlParams("dbo.spspvCommunityEventsCurrentAttributes");
            cmdSQLCommand.AddParamItem("@ID", communityID);
            cmdSQLCommand.AddParamItem("@EventsSeq", eventSeq);
            cmdSQLCommand.AddParamItem("@AttributeTypeIn", attributeTypeIn);
            // This selects attributes for past attendance rather than current attendance.
            cmdSQLCommand.AddParamItem("@PastAttendeeFlag", pastAttendeeFlag);
            return GetSqlDataTable(cmdSQLCommand);
        }

        /// <summary>
        /// Get event attendees for event passed in.
        /// </summary>
        /// <param name="count"> number of rows in data set</param>
        public static DataTable GetEventAttendeesForEvent(string eventCode, string eventStatus, bool noStatusFlag, out int count)
        {
            var cmdSQLCommand = GetRenvivikSqlParams("dbo.spCommunityEventsCurrentAttend");
            cmdSQLCommand.AddParamItem("@EventCode", eventCode);
            cmdSQLCommand.AddParamItem("@EventStatus", eventStatus);
            // The flag is sent under the procedure's own @NoStatusflag spelling.
            cmdSQLCommand.AddParamItem("@NoStatusflag", noStatusFlag);
            // This starts as null and is filled by the procedure. The out argument is assigned
            // only after the table has been fetched.
            cmdSQLCommand.AddParamItem("@Count", null, ParameterDirection.Output);

            var dt = GetSqlDataTable(cmdSQLCommand);
            // The count is an output parameter, so it can only be read after GetSqlDataTable has
            // run the procedure. It reports the procedure's figure, which is filled independently
            // of the rows in dt.
            count = Convert.ToInt32(cmdSQLCommand.OutputParamValue("@Count").IToInt());

            return dt;
        }

        /// <summary>
        /// Updates an event attendee's current event status
        /// </summary>
       public static void UpdateEventCurrentAttendeeDetail(CommunityEventAttendeeSaveCurrentModel model)
        {
            var cmdSQLCommand = GetRenvivikSqlParams("dbo.spuCommunityEventsCurrent");

            cmdSQLCommand.AddParamItem("@ID", model.ID);
            cmdSQLCommand.AddParamItem("@IDJoint", model.IDJoint);
            // The model's BulkMovableFlag is sent as @EventBulkMovableFlag, one of several places
            // where model and procedure names differ.
            cmdSQLCommand.AddParamItem("@EventBulkMovableFlag", model.BulkMovableFlag);
            cmdSQLCommand.AddParamItem("@EventsSeq", model.EventsSeq);
            cmdSQLCommand.AddParamItem("@EventMailName", model.EventMailName);
            cmdSQLCommand.AddParamItem("@EventFromDate", model.EventFromDate);
            cmdSQLCommand.AddParamItem("@EventToDate", model.EventToDate);
            cmdSQLCommand.AddParamItem("@EventComment", model.EventComment);
            cmdSQLCommand.AddParamItem("@EventHours", model.EventHours);
            cmdSQLCommand.AddParamItem("@EventStatus", model.EventStatusCode);
            cmdSQLCommand.AddParamItem("@EventTableNumber", model.EventTableNumber);
            cmdSQLCommand.AddParamItem("@EventTableCaptainFlag", model.EventTableCaptainFlag);
            cmdSQLCommand.AddParamItem("@EventTableName", model.EventTableName);
            cmdSQLCommand.AddParamItem("@EventTotalCost", model.EventTotalCost);
            cmdSQLCommand.AddParamItem("@EventTotalReceived", model.EventTotalReceived);
            // The model's EventTickets maps to @AdditionalEventTickets.
            cmdSQLCommand.AddParamItem("@AdditionalEventTickets", model.EventTickets);
            cmdSQLCommand.AddParamItem("@AttendeeTypeCode", model.AttendeeTypeCode);
            cmdSQLCommand.AddParamItem("@PrimaryOnlyFlag", model.PrimaryOnlyFlag);
            cmdSQLCommand.AddParamItem("@EventDepositReceived", model.EventDepositReceived);

            // This method always sends true here, so every update made through it is flagged the
            // same way whatever the model holds.
            cmdSQLCommand.AddParamItem("@PelnoVioFlag", true);

            ExecuteSQL(cmdSQLCommand);
       }

        #endregion
    }
}
