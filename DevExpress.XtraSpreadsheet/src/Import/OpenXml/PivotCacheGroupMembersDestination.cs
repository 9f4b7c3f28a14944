/*
 * Builds group members from groupMember child elements into a collection that the caller supplies.
 * For each groupMember, the outer destination creates an empty member, appends it, and passes it
 * to a leaf destination. The leaf then fills the member from the element's attributes. The leaf
 * requires a non-empty uniqueName and reads an optional group flag.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System;
    using System.Xml;

    public class PivotCacheGroupMembersDestination : ElementDestination<SpreadsheetMLBaseImporter> {
        /// <summary>
        /// The caller owns this collection. New members are appended in document order.
        /// </summary>
        readonly PivotCacheGroupMemberCollection members;

        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
            ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            // Only groupMember children are mapped. This destination gives any other child name no
            // handler.
            handlerTable.Add("groupMember", OnGroupMember);
            return handlerTable;
        }
        static Destination OnGroupMember(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            PivotCacheGroupMemberCollection members = GetThis(importer).members;
            PivotCacheGroupMember member = new PivotCacheGroupMember();
            // The member joins the collection before its attributes are read. If the leaf throws
            // on a missing name, the member is already in the collection.
            members.Add(member);
            return new PivotCacheGroupMemberDestination(importer, member);
        }
        static PivotCacheGroupMembersDestination GetThis(SpreadsheetMLBaseImporter importer) {
            // The cast expects this destination to be what PeekDestination returns while its
            // children are handled.
            return (PivotCacheGroupMembersDestination)importer.PeekDestination();
        }
        public PivotCacheGroupMembersDestination(SpreadsheetMLBaseImporter importer, PivotCacheGroupMemberCollection members) : base(importer) {
            this.members = members;
        }
        #region ElementHandlerTable
        static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
        #endregion
    }

    public class PivotCacheGroupMemberDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
        readonly PivotCacheGroupMember member;

        public PivotCacheGroupMemberDestination(SpreadsheetMLBaseImporter importer, PivotCacheGroupMember member) : base(importer) {
            this.member = member;
        }
        public override void ProcessElementOpen(XmlReader reader) {
            // The name is assigned first and then checked, so an invalid value still lands on the
            // member before the throw.
            member.UniqueName = Importer.GetWpSTXString(reader, "uniqueName");
            // An empty string fails the same way as an absent attribute.
            if (String.IsNullOrEmpty(member.UniqueName))
                Importer.ThrowInvalidFile("PivotCacheGroupMember has no uniqueName.");
            // When the group attribute is absent, the flag is false.
            member.Group = Importer.GetOnOffValue(reader, "group", false);
        }
    }
}
