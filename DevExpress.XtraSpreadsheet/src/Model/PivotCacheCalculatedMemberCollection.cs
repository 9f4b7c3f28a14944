/*
 * Plain data holders for pivot cache calculated members: a list type with no members of its own
 * and a member class of name, MDX text, member name, hierarchy, parent, solve order and a set
 * flag, each behind a simple property. CopyFrom overwrites all seven fields from the source.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotCacheCalculatedMemberCollection : List<PivotCacheCalculatedMember> {
	}
	public class PivotCacheCalculatedMember {
		string name;
		string mdx;
		string memberName;
		string hierarchy;
		string parent;
		int solveOrder;
		bool set;
		public string Name { get { return name; } set { name = value; } }
		public string Mdx { get { return mdx; } set { mdx = value; } }
		public string MemberName { get { return memberName; } set { memberName = value; } }
		public string Hierarchy { get { return hierarchy; } set { hierarchy = value; } }
		public string Parent { get { return parent; } set { parent = value; } }
		public int SolveOrder { get { return solveOrder; } set { solveOrder = value; } }
		public bool Set { get { return this.set; } set { this.set = value; } }
		public void CopyFrom(PivotCacheCalculatedMember source) {
			name = source.name;
			mdx = source.mdx;
			memberName = source.memberName;
			hierarchy = source.hierarchy;
			parent = source.parent;
			solveOrder = source.solveOrder;
			set = source.set;
		}
	}
}
