/*
 * Class staff response: one class's ClassInfo with a list of staff entries, each pairing
 * GeneralPersonalInfo with a sequence, a code, a role lookup and a comment.
 */
using Renvivik.Model.APIClient.Common;
using System.Collections.Generic;

namespace Renvivik.Model.APIClient
{
    public class spsClassStaffResponse
    {
        public ClassInfo ClassInfo { get; set; }
        public List<ClassStaffInfo> StaffClassInfos { get; set; }
    }
    public class ClassStaffInfo
    {
        public GeneralPersonalInfo StaffInfo { get; set; }
        public int StaffSeq { get; set; }
        public string StaffCode { get; set; }
        public LookupValue StaffClassRole { get; set; }
        public string Comment { get; set; }
    }
}
