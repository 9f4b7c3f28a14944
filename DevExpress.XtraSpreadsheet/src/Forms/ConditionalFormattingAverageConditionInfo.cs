/*
 * Holds an average-condition choice together with a standard-deviation count as a read-only pair,
 * compared by value so two instances with the same condition and count are equal and hash alike.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class ConditionalFormattingAverageConditionInfo : object {
		ConditionalFormattingAverageCondition condition;
		int stdDev;
		public ConditionalFormattingAverageConditionInfo(ConditionalFormattingAverageCondition condition, int stdDev)
			: base() {
			this.condition = condition;
			this.stdDev = stdDev;
		}
		public ConditionalFormattingAverageCondition Condition { get { return condition; } }
		public int StdDev { get { return stdDev; } }
		public override bool Equals(object obj) {
			ConditionalFormattingAverageConditionInfo a = obj as ConditionalFormattingAverageConditionInfo;
			return a != null && Condition == a.Condition && StdDev == a.StdDev;
		}
		public override int GetHashCode() {
			// XOR of both field hashes, so any two instances equal under Equals produce the same
			// hash code.
			return Condition.GetHashCode() ^ StdDev.GetHashCode();
		}
	}
}
