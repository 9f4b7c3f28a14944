/*
 * Supplies fill series of day-of-week and month names. A provider locates the starting text in its
 * name lists, and PresetData, acting as a text sequence, returns the following name on each call,
 * wrapping at the end of the list. Subclasses supply the localized arrays.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using System;
	using System.Collections.Generic;
	#region PresetData
	public class PresetData : ISequence {
		PresetDataProvider presetDataProvider;
		public PresetData(PresetDataProvider presetDataProvider) {
			this.presetDataProvider = presetDataProvider;
		}
		public SequenceType Type { get { return SequenceType.Text; } }
		public VariantValue NextValue(VariantValue sourceValue) {
			return presetDataProvider.NextValue;
		}
		/// <summary>
		/// Added values are ignored; the series depends only on the provider's position.
		/// </summary>
		public void AddValue(VariantValue value) {
		}
	}
	#endregion
	#region PresetDataProvider
	public abstract class PresetDataProvider {
		List<string[]> PresetsList = new List<string[]>();
		/// <summary>
		/// Position inside the matched list; -1 until a match is found.
		/// </summary>
		int currentIndex = -1;
		/// <summary>
		/// Which list matched: 0 for days, 1 for months, -1 for no match.
		/// </summary>
		int outsideIndex = -1;
		/// <summary>
		/// Lengths of the two lists in the order they are added, used for wrap-around.
		/// </summary>
		int[] arrayCount = new int[] { 7, 12 };
		/// <summary>
		/// Reading the abstract arrays here works because C# runs derived field initializers before
		/// the base constructor body. For example, "wednesday" in English stops with outsideIndex 0
		/// and currentIndex 2; text found in no list leaves both at -1.
		/// </summary>
		protected PresetDataProvider(string value) {
			PresetsList.Add(PresetDayOfWeek);
			PresetsList.Add(PresetMonth);
			foreach (string[] PresetDataArray in PresetsList) {
				outsideIndex++;
				foreach (string day in PresetDataArray) {
					currentIndex++;
					if (string.Equals(value, day, StringComparison.OrdinalIgnoreCase)) {
						return;
					}
				}
				currentIndex = -1;
			}
			outsideIndex = -1;
		}
		public int Index { get { return outsideIndex; } }
		/// <summary>
		/// Requires a match from the constructor (Index not -1). From December, currentIndex
		/// becomes 12, which reaches 12, so it wraps to 0 and returns January.
		/// </summary>
		public string NextValue {
			get {
				currentIndex++;
				if (currentIndex >= arrayCount[outsideIndex])
					currentIndex = 0;
				return PresetsList[outsideIndex][currentIndex];
			}
		}
		public abstract string[] PresetDayOfWeek { get; }
		public abstract string[] PresetMonth { get; }
	}
	#endregion
	#region PresetDataProviderEnglish
	public class PresetDataProviderEnglish : PresetDataProvider {
		string[] presetDayOfWeek = new string[7] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
		string[] presetMonth = new string[12] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
		public PresetDataProviderEnglish(string value) : base(value) { }
		public override string[] PresetDayOfWeek { get { return presetDayOfWeek; } }
		public override string[] PresetMonth { get { return presetMonth; } }
	}
	#endregion
	#region PresetDataProviderFrench
	public class PresetDataProviderFrench : PresetDataProvider {
		string[] presetDayOfWeek = new string[7] { "Lundi", "Mardi", "Mercredi", "Jeudi", "Vendredi", "Samedi", "Dimanche" };
		string[] presetMonth = new string[12] { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Août", "Septembre", "Octobre", "Novembre", "Décembre" };
		public PresetDataProviderFrench(string value) : base(value) { }
		public override string[] PresetDayOfWeek { get { return presetDayOfWeek; } }
		public override string[] PresetMonth { get { return presetMonth; } }
	}
	#endregion
}
