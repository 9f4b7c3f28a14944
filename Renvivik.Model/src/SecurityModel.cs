using Renvivik.Common;

namespace Renvivik.Model
{
    /// <summary>
    /// Groups the four permission switches, select, insert, update and delete, under
    /// SecurityModel.PermissionType.
    /// </summary>
    public class SecurityModel
    {
        public class PermissionType
        {
            /// <summary>
            /// The private backing fields start false, so a new PermissionType reports all four
            /// permissions as false until set.
            /// </summary>
            private bool select = false;
            private bool insert = false;
            private bool delete = false;
            private bool update = false;

            public bool Select { get { return select; } set { select = value; } }

            public bool Update { get { return update; } set { update = value; } }

            public bool Insert { get { return insert; } set { insert = value; } }

            public bool Delete { get { return delete; } set { delete = value; } }
        }
    }
}
