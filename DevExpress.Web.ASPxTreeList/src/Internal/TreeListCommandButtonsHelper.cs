/*
 * Collects the command buttons created for the tree list so that their client IDs can be handed
 * out as one sequence. A lock counter taken with LockInvalidate and released with UnlockInvalidate
 * keeps Invalidate from clearing the list while it is held.
 */
using System.Collections.Generic;
using System.Linq;
namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListCommandButtonsHelper {
		public TreeListCommandButtonsHelper(ASPxTreeList treeList) {
			TreeList = treeList;
			CommandButtonList = new List<ASPxButton>();
		}
		public bool HasButtons { get { return CommandButtonList.Count > 0; } }
		protected List<ASPxButton> CommandButtonList { get; private set; }
		protected ASPxTreeList TreeList { get; private set; }
		public void Register(ASPxButton button) {
			CommandButtonList.Add(button);
		}
		public void Invalidate() {
			// Clearing is skipped both while locked and before child controls exist, so buttons
			// registered early survive an Invalidate call.
			if (InvalidateLocker == 0 && TreeList.ChildControlsCreated) CommandButtonList.Clear();
		}
		public object GetClientIDs() {
			// Select is deferred: ClientID is read when the caller enumerates, so a Clear or
			// Register in between changes what it sees.
			return CommandButtonList.Select(b => b.ClientID);
		}
		protected int InvalidateLocker { get; private set; }
		/// <summary>
		/// Calls must be paired; a missing Unlock leaves the counter above zero and Invalidate
		/// never clears again.
		/// </summary>
		public void LockInvalidate() { InvalidateLocker++; }
		public void UnlockInvalidate() { InvalidateLocker--; }
	}
}
