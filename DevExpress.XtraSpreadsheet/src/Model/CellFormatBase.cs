/*
 * Connects each formatting aspect of a CellFormatBase (font, alignment, borders, number format,
 * fill and gradient fill) to an index into a UniqueItemsCache that belongs to the owner's
 * DocumentModel, using six accessor classes that implement IIndexAccessor. Outside a batch the
 * owner keeps only the integer index, and GetInfo resolves that index against
 * owner.DocumentModel.Cache. During a batch update each accessor keeps an editable pending value
 * in CellFormatBaseBatchUpdateHelper. The order of calls is: seed that value with
 * InitializeDeferredInfo or CopyDeferredInfo, edit it, then call ApplyDeferredChanges, which
 * passes it to owner.ReplaceInfo. The font, border and fill copies convert color indices when the
 * source and target formats belong to different document models.
 */
using System;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region CellFormatBaseFontIndexAccessor
	/// <summary>
	/// Reads and writes the font index of a CellFormatBase. The index is a position in
	/// owner.DocumentModel.Cache.FontInfoCache.
	/// </summary>
	public class CellFormatBaseFontIndexAccessor : IIndexAccessor<CellFormatBase, RunFontInfo, DocumentModelChangeActions> {
		#region IIndexAccessor<CellFormatBase,RunFontInfo,DocumentModelChangeActions> Members
		public int GetIndex(CellFormatBase owner) {
			return owner.FontIndex;
		}
		/// <summary>
		/// Reads the pending font held by the batch helper and looks up its index in the cache, so
		/// InitializeDeferredInfo or CopyDeferredInfo must have seeded that font first.
		/// </summary>
		public int GetDeferredInfoIndex(CellFormatBase owner) {
			RunFontInfo deferredInfo = GetDeferredInfo(owner.BatchUpdateHelper);
			return GetInfoIndex(owner, deferredInfo);
		}
		/// <summary>
		/// Delegates to owner.AssignFontIndex; no cache lookup or bounds check happens here.
		/// </summary>
		public void SetIndex(CellFormatBase owner, int value) {
			owner.AssignFontIndex(value);
		}
		/// <summary>
		/// Asks the owner's model cache for the position of value through GetItemIndex;
		/// GetDeferredInfoIndex uses this to turn the pending font into an index.
		/// </summary>
		public int GetInfoIndex(CellFormatBase owner, RunFontInfo value) {
			return GetInfoCache(owner).GetItemIndex(value);
		}
		/// <summary>
		/// Resolves the stored index against the owner's model cache and returns the entry stored
		/// there; CopyDeferredInfo clones this result before changing its color, so that the change
		/// lands on a separate object.
		/// </summary>
		public RunFontInfo GetInfo(CellFormatBase owner) {
			int index = GetIndex(owner);
			RunFontInfo value = GetInfoCache(owner)[index];
			return value;
		}
		/// <summary>
		/// Checks the index only against the cache's Count: with 5 cached fonts, index 4 passes and
		/// index 5 fails.
		/// </summary>
		public bool IsIndexValid(CellFormatBase owner, int index) {
			return index < GetInfoCache(owner).Count;
		}
		/// <summary>
		/// The cache always comes from the owner's own DocumentModel, so two formats in different
		/// models resolve the same index against different caches.
		/// </summary>
		UniqueItemsCache<RunFontInfo> GetInfoCache(CellFormatBase owner) {
			return owner.DocumentModel.Cache.FontInfoCache;
		}
		/// <summary>
		/// Always throws InvalidOperationException, so any caller that asks this accessor for a
		/// history item fails.
		/// </summary>
		public IndexChangedHistoryItemCore<DocumentModelChangeActions> CreateHistoryItem(CellFormatBase owner) {
			throw new InvalidOperationException("should not be called");
		}
		/// <summary>
		/// Casts the generic helper to CellFormatBaseBatchUpdateHelper; any other helper type
		/// throws InvalidCastException.
		/// </summary>
		public RunFontInfo GetDeferredInfo(MultiIndexBatchUpdateHelper helper) {
			return ((CellFormatBaseBatchUpdateHelper)helper).FontInfo;
		}
		/// <summary>
		/// Stores a clone of info rather than info itself, so later edits to the pending font do
		/// not reach the object passed in, which may be a cache entry.
		/// </summary>
		public void SetDeferredInfo(MultiIndexBatchUpdateHelper helper, RunFontInfo info) {
			((CellFormatBaseBatchUpdateHelper)helper).FontInfo = info.Clone();
		}
		/// <summary>
		/// Seeds the pending font from the owner's current font; SetDeferredInfo clones it on the
		/// way in.
		/// </summary>
		public void InitializeDeferredInfo(CellFormatBase owner) {
			owner.FontInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, owner.FontInfoAccessor.GetInfo(owner));
		}
		/// <summary>
		/// Makes the font of from the owner's pending font; GetInfo(from) resolves from's index
		/// against from's own model cache, not the owner's.
		/// </summary>
		public void CopyDeferredInfo(CellFormatBase owner, CellFormatBase from) {
			RunFontInfo deferredInfo = owner.FontInfoAccessor.GetInfo(from).Clone();
			// In another document model the color index refers to a color of the source model, so
			// it is converted into an index for the owner's model; within one model the index is
			// kept as it is.
			if(!object.ReferenceEquals(owner.DocumentModel, from.DocumentModel))
				deferredInfo.ColorIndex = ColorModelInfoHelper.ConvertColorIndex(deferredInfo.ColorIndex, from.DocumentModel, owner.DocumentModel);
			// SetDeferredInfo clones again, so the stored pending value is independent of
			// deferredInfo.
			owner.FontInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, deferredInfo);
		}
		/// <summary>
		/// Commits the pending font by passing this accessor, the pending value and the owner's
		/// batch change actions to owner.ReplaceInfo, and returns ReplaceInfo's result.
		/// </summary>
		public bool ApplyDeferredChanges(CellFormatBase owner) {
			return owner.ReplaceInfo(owner.FontInfoAccessor, owner.FontInfoAccessor.GetDeferredInfo(owner.BatchUpdateHelper), owner.GetBatchUpdateChangeActions());
		}
		#endregion
	}
	#endregion
	#region CellFormatBaseAlignmentIndexAccessor
	/// <summary>
	/// Same scheme as the font accessor, applied to alignment entries in CellAlignmentInfoCache and
	/// the owner's AlignmentIndex.
	/// </summary>
	public class CellFormatBaseAlignmentIndexAccessor : IIndexAccessor<CellFormatBase, CellAlignmentInfo, DocumentModelChangeActions> {
		#region IIndexAccessor<CellFormatBase,CellAlignmentInfo,DocumentModelChangeActions> Members
		public int GetIndex(CellFormatBase owner) {
			return owner.AlignmentIndex;
		}
		public int GetDeferredInfoIndex(CellFormatBase owner) {
			CellAlignmentInfo deferredInfo = GetDeferredInfo(owner.BatchUpdateHelper);
			return GetInfoIndex(owner, deferredInfo);
		}
		public void SetIndex(CellFormatBase owner, int value) {
			owner.AssignAlignmentIndex(value);
		}
		public int GetInfoIndex(CellFormatBase owner, CellAlignmentInfo value) {
			return GetInfoCache(owner).GetItemIndex(value);
		}
		public CellAlignmentInfo GetInfo(CellFormatBase owner) {
			int index = GetIndex(owner);
			CellAlignmentInfo value = GetInfoCache(owner)[index];
			return value;
		}
		public bool IsIndexValid(CellFormatBase owner, int index) {
			return index < GetInfoCache(owner).Count;
		}
		UniqueItemsCache<CellAlignmentInfo> GetInfoCache(CellFormatBase owner) {
			return owner.DocumentModel.Cache.CellAlignmentInfoCache;
		}
		public IndexChangedHistoryItemCore<DocumentModelChangeActions> CreateHistoryItem(CellFormatBase owner) {
			throw new InvalidOperationException("should not be called");
		}
		public CellAlignmentInfo GetDeferredInfo(MultiIndexBatchUpdateHelper helper) {
			return ((CellFormatBaseBatchUpdateHelper)helper).AlignmentInfo;
		}
		public void SetDeferredInfo(MultiIndexBatchUpdateHelper helper, CellAlignmentInfo info) {
			((CellFormatBaseBatchUpdateHelper)helper).AlignmentInfo = info.Clone();
		}
		public void InitializeDeferredInfo(CellFormatBase owner) {
			owner.AlignmentInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, owner.AlignmentInfoAccessor.GetInfo(owner));
		}
		/// <summary>
		/// Copies the alignment without the cross-model color conversion that the font, border and
		/// fill accessors perform; the value still comes from from's model cache and is stored as a
		/// clone.
		/// </summary>
		public void CopyDeferredInfo(CellFormatBase owner, CellFormatBase from) {
			owner.AlignmentInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, owner.AlignmentInfoAccessor.GetInfo(from));
		}
		public bool ApplyDeferredChanges(CellFormatBase owner) {
			return owner.ReplaceInfo(owner.AlignmentInfoAccessor, owner.AlignmentInfoAccessor.GetDeferredInfo(owner.BatchUpdateHelper), owner.GetBatchUpdateChangeActions());
		}
		#endregion
	}
	#endregion
	#region CellFormatBaseBorderIndexAccessor
	/// <summary>
	/// Border accessor. Besides the usual copy, MergedDeferredInfo builds a pending border that
	/// keeps only the parts two formats share.
	/// </summary>
	public class CellFormatBaseBorderIndexAccessor : IIndexAccessor<CellFormatBase, BorderInfo, DocumentModelChangeActions> {
		#region IIndexAccessor<CellFormatBase,BorderInfo,DocumentModelChangeActions> Members
		public int GetIndex(CellFormatBase owner) {
			return owner.BorderIndex;
		}
		public int GetDeferredInfoIndex(CellFormatBase owner) {
			BorderInfo deferredInfo = GetDeferredInfo(owner.BatchUpdateHelper);
			return GetInfoIndex(owner, deferredInfo);
		}
		public void SetIndex(CellFormatBase owner, int value) {
			owner.AssignBorderIndex(value);
		}
		public int GetInfoIndex(CellFormatBase owner, BorderInfo value) {
			return GetInfoCache(owner).GetItemIndex(value);
		}
		public BorderInfo GetInfo(CellFormatBase owner) {
			int index = GetIndex(owner);
			BorderInfo value = GetInfoCache(owner)[index];
			return value;
		}
		public bool IsIndexValid(CellFormatBase owner, int index) {
			return index < GetInfoCache(owner).Count;
		}
		UniqueItemsCache<BorderInfo> GetInfoCache(CellFormatBase owner) {
			return owner.DocumentModel.Cache.BorderInfoCache;
		}
		public IndexChangedHistoryItemCore<DocumentModelChangeActions> CreateHistoryItem(CellFormatBase owner) {
			throw new InvalidOperationException("should not be called");
		}
		public BorderInfo GetDeferredInfo(MultiIndexBatchUpdateHelper helper) {
			return ((CellFormatBaseBatchUpdateHelper)helper).BorderInfo;
		}
		public void SetDeferredInfo(MultiIndexBatchUpdateHelper helper, BorderInfo info) {
			((CellFormatBaseBatchUpdateHelper)helper).BorderInfo = info.Clone();
		}
		public void InitializeDeferredInfo(CellFormatBase owner) {
			owner.BorderInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, owner.BorderInfoAccessor.GetInfo(owner));
		}
		public void CopyDeferredInfo(CellFormatBase owner, CellFormatBase from) {
			// Clones before converting so the color changes apply to a separate copy, not to the
			// entry returned from from's cache.
			BorderInfo deferredInfo = owner.BorderInfoAccessor.GetInfo(from).Clone();
			// When the models differ, all seven border color indices (left, right, top, bottom,
			// diagonal, horizontal and vertical) are converted from the source model to the
			// owner's model.
			if(!object.ReferenceEquals(owner.DocumentModel, from.DocumentModel)) {
				DocumentModel sourceModel = from.DocumentModel;
				DocumentModel destinitaonModel = owner.DocumentModel;
				deferredInfo.LeftColorIndex = ColorModelInfoHelper.ConvertColorIndex(deferredInfo.LeftColorIndex, sourceModel, destinitaonModel);
				deferredInfo.RightColorIndex = ColorModelInfoHelper.ConvertColorIndex(deferredInfo.RightColorIndex, sourceModel, destinitaonModel);
				deferredInfo.TopColorIndex = ColorModelInfoHelper.ConvertColorIndex(deferredInfo.TopColorIndex, sourceModel, destinitaonModel);
				deferredInfo.BottomColorIndex = ColorModelInfoHelper.ConvertColorIndex(deferredInfo.BottomColorIndex, sourceModel, destinitaonModel);
				deferredInfo.DiagonalColorIndex = ColorModelInfoHelper.ConvertColorIndex(deferredInfo.DiagonalColorIndex, sourceModel, destinitaonModel);
				deferredInfo.HorizontalColorIndex = ColorModelInfoHelper.ConvertColorIndex(deferredInfo.HorizontalColorIndex, sourceModel, destinitaonModel);
				deferredInfo.VerticalColorIndex = ColorModelInfoHelper.ConvertColorIndex(deferredInfo.VerticalColorIndex, sourceModel, destinitaonModel);
			}
			owner.BorderInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, deferredInfo);
		}
		/// <summary>
		/// Starts from a clone of from's borders and clears each part that differs from the owner's
		/// current borders. For example, if both have the same left border but different top
		/// borders, the result keeps that left border and has an empty top. It returns without
		/// changes when the formats belong to different models, or when the two borders are already
		/// equal.
		/// </summary>
		public void MergedDeferredInfo(CellFormatBase owner, CellFormatBase from) {
			if (!object.ReferenceEquals(owner.DocumentModel, from.DocumentModel))
				return;
			BorderInfo deferredInfo = owner.BorderInfoAccessor.GetInfo(from).Clone();
			BorderInfo current = owner.BorderInfoAccessor.GetInfo(owner);
			// Equal borders need no merge, and the pending value the helper already holds is left
			// untouched.
			if (current.Equals(deferredInfo))
				return;
			if (!BorderInfo.EqualsBorder(deferredInfo, current, BorderInfo.LeftBorderAccessor))
				BorderInfo.SetEmptyBorder(deferredInfo, BorderInfo.LeftBorderAccessor);
			if (!BorderInfo.EqualsBorder(deferredInfo, current, BorderInfo.RightBorderAccessor))
				BorderInfo.SetEmptyBorder(deferredInfo, BorderInfo.RightBorderAccessor);
			if (!BorderInfo.EqualsBorder(deferredInfo, current, BorderInfo.TopBorderAccessor))
				BorderInfo.SetEmptyBorder(deferredInfo, BorderInfo.TopBorderAccessor);
			if (!BorderInfo.EqualsBorder(deferredInfo, current, BorderInfo.BottomBorderAccessor))
				BorderInfo.SetEmptyBorder(deferredInfo, BorderInfo.BottomBorderAccessor);
			if (!BorderInfo.EqualsBorder(deferredInfo, current, BorderInfo.HorizontalBorderAccessor))
				BorderInfo.SetEmptyBorder(deferredInfo, BorderInfo.HorizontalBorderAccessor);
			if (!BorderInfo.EqualsBorder(deferredInfo, current, BorderInfo.VerticalBorderAccessor))
				BorderInfo.SetEmptyBorder(deferredInfo, BorderInfo.VerticalBorderAccessor);
			// The diagonal borders are compared and cleared together as one unit, not line by
			// line.
			if (!BorderInfo.EqualsDiagonalBorders(deferredInfo, current))
				BorderInfo.SetEmptyDiagonalBorders(deferredInfo);
			// The merged copy replaces whatever pending border the helper held before.
			owner.BorderInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, deferredInfo);
		}
		public bool ApplyDeferredChanges(CellFormatBase owner) {
			return owner.ReplaceInfo(owner.BorderInfoAccessor, owner.BorderInfoAccessor.GetDeferredInfo(owner.BatchUpdateHelper), owner.GetBatchUpdateChangeActions());
		}
		#endregion
	}
	#endregion
	#region CellFormatBaseNumberFormatIndexAccessor
	/// <summary>
	/// Number format accessor over NumberFormatCache; its lookup and deferred flow match the font
	/// accessor.
	/// </summary>
	public class CellFormatBaseNumberFormatIndexAccessor : IIndexAccessor<CellFormatBase, NumberFormat, DocumentModelChangeActions> {
		#region IIndexAccessor<CellFormatBase,NumberFormat,DocumentModelChangeActions> Members
		public int GetIndex(CellFormatBase owner) {
			return owner.NumberFormatIndex;
		}
		public int GetDeferredInfoIndex(CellFormatBase owner) {
			NumberFormat deferredInfo = GetDeferredInfo(owner.BatchUpdateHelper);
			return GetInfoIndex(owner, deferredInfo);
		}
		public void SetIndex(CellFormatBase owner, int value) {
			owner.AssignNumberFormatIndex(value);
		}
		public int GetInfoIndex(CellFormatBase owner, NumberFormat value) {
			return GetInfoCache(owner).GetItemIndex(value);
		}
		public NumberFormat GetInfo(CellFormatBase owner) {
			int index = GetIndex(owner);
			NumberFormat value = GetInfoCache(owner)[index];
			return value;
		}
		public bool IsIndexValid(CellFormatBase owner, int index) {
			return index < GetInfoCache(owner).Count;
		}
		UniqueItemsCache<NumberFormat> GetInfoCache(CellFormatBase owner) {
			return owner.DocumentModel.Cache.NumberFormatCache;
		}
		public IndexChangedHistoryItemCore<DocumentModelChangeActions> CreateHistoryItem(CellFormatBase owner) {
			throw new InvalidOperationException("should not be called");
		}
		public NumberFormat GetDeferredInfo(MultiIndexBatchUpdateHelper helper) {
			return ((CellFormatBaseBatchUpdateHelper)helper).NumberFormatInfo;
		}
		public void SetDeferredInfo(MultiIndexBatchUpdateHelper helper, NumberFormat info) {
			((CellFormatBaseBatchUpdateHelper)helper).NumberFormatInfo = info.Clone();
		}
		public void InitializeDeferredInfo(CellFormatBase owner) {
			owner.NumberFormatInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, owner.NumberFormatInfoAccessor.GetInfo(owner));
		}
		/// <summary>
		/// No cross-model conversion is done here; the format is read from from's model cache and
		/// stored as a clone.
		/// </summary>
		public void CopyDeferredInfo(CellFormatBase owner, CellFormatBase from) {
			owner.NumberFormatInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, owner.NumberFormatInfoAccessor.GetInfo(from));
		}
		public bool ApplyDeferredChanges(CellFormatBase owner) {
			return owner.ReplaceInfo(owner.NumberFormatInfoAccessor, owner.NumberFormatInfoAccessor.GetDeferredInfo(owner.BatchUpdateHelper), owner.GetBatchUpdateChangeActions());
		}
		#endregion
	}
	#endregion
	#region CellFormatBaseFillIndexAccessor
	/// <summary>
	/// Fill accessor over FillInfoCache, keyed by the owner's FillIndex.
	/// </summary>
	public class CellFormatBaseFillIndexAccessor : IIndexAccessor<CellFormatBase, FillInfo, DocumentModelChangeActions> {
		#region IIndexAccessor<CellFormatBase,FillInfo,DocumentModelChangeActions> Members
		public int GetIndex(CellFormatBase owner) {
			return owner.FillIndex;
		}
		public int GetDeferredInfoIndex(CellFormatBase owner) {
			FillInfo deferredInfo = GetDeferredInfo(owner.BatchUpdateHelper);
			return GetInfoIndex(owner, deferredInfo);
		}
		public void SetIndex(CellFormatBase owner, int value) {
			owner.AssignFillIndex(value);
		}
		public int GetInfoIndex(CellFormatBase owner, FillInfo value) {
			return GetInfoCache(owner).GetItemIndex(value);
		}
		public FillInfo GetInfo(CellFormatBase owner) {
			int index = GetIndex(owner);
			FillInfo value = GetInfoCache(owner)[index];
			return value;
		}
		public bool IsIndexValid(CellFormatBase owner, int index) {
			return index < GetInfoCache(owner).Count;
		}
		UniqueItemsCache<FillInfo> GetInfoCache(CellFormatBase owner) {
			return owner.DocumentModel.Cache.FillInfoCache;
		}
		public IndexChangedHistoryItemCore<DocumentModelChangeActions> CreateHistoryItem(CellFormatBase owner) {
			throw new InvalidOperationException("should not be called");
		}
		public FillInfo GetDeferredInfo(MultiIndexBatchUpdateHelper helper) {
			return ((CellFormatBaseBatchUpdateHelper)helper).FillInfo;
		}
		public void SetDeferredInfo(MultiIndexBatchUpdateHelper helper, FillInfo info) {
			((CellFormatBaseBatchUpdateHelper)helper).FillInfo = info.Clone();
		}
		public void InitializeDeferredInfo(CellFormatBase owner) {
			owner.FillInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, owner.FillInfoAccessor.GetInfo(owner));
		}
		public void CopyDeferredInfo(CellFormatBase owner, CellFormatBase from) {
			// Clones first, then converts the back and fore color indices only when the two
			// formats live in different document models.
			FillInfo deferredInfo = owner.FillInfoAccessor.GetInfo(from).Clone();
			if (!object.ReferenceEquals(owner.DocumentModel, from.DocumentModel)) {
				DocumentModel sourceModel = from.DocumentModel;
				DocumentModel destinitaonModel = owner.DocumentModel;
				deferredInfo.BackColorIndex = ColorModelInfoHelper.ConvertColorIndex(deferredInfo.BackColorIndex, sourceModel, destinitaonModel);
				deferredInfo.ForeColorIndex = ColorModelInfoHelper.ConvertColorIndex(deferredInfo.ForeColorIndex, sourceModel, destinitaonModel);
			}
			owner.FillInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, deferredInfo);
		}
		public bool ApplyDeferredChanges(CellFormatBase owner) {
			return owner.ReplaceInfo(owner.FillInfoAccessor, owner.FillInfoAccessor.GetDeferredInfo(owner.BatchUpdateHelper), owner.GetBatchUpdateChangeActions());
		}
		#endregion
	}
	#endregion
	#region CellFormatBaseGradientFillIndexAccessor
	/// <summary>
	/// Gradient fill accessor over GradientFillInfoCache, keyed by the owner's
	/// GradientFillInfoIndex.
	/// </summary>
	public class CellFormatBaseGradientFillIndexAccessor : IIndexAccessor<CellFormatBase, GradientFillInfo, DocumentModelChangeActions> {
		#region IIndexAccessor<CellFormatBase,GradientFillInfo,DocumentModelChangeActions> Members
		public int GetIndex(CellFormatBase owner) {
			return owner.GradientFillInfoIndex;
		}
		public int GetDeferredInfoIndex(CellFormatBase owner) {
			GradientFillInfo deferredInfo = GetDeferredInfo(owner.BatchUpdateHelper);
			return GetInfoIndex(owner, deferredInfo);
		}
		public void SetIndex(CellFormatBase owner, int value) {
			owner.AssignGradientFillInfoIndex(value);
		}
		public int GetInfoIndex(CellFormatBase owner, GradientFillInfo value) {
			return GetInfoCache(owner).GetItemIndex(value);
		}
		public GradientFillInfo GetInfo(CellFormatBase owner) {
			int index = GetIndex(owner);
			GradientFillInfo value = GetInfoCache(owner)[index];
			return value;
		}
		public bool IsIndexValid(CellFormatBase owner, int index) {
			return index < GetInfoCache(owner).Count;
		}
		UniqueItemsCache<GradientFillInfo> GetInfoCache(CellFormatBase owner) {
			return owner.DocumentModel.Cache.GradientFillInfoCache;
		}
		public IndexChangedHistoryItemCore<DocumentModelChangeActions> CreateHistoryItem(CellFormatBase owner) {
			throw new InvalidOperationException("should not be called");
		}
		public GradientFillInfo GetDeferredInfo(MultiIndexBatchUpdateHelper helper) {
			return ((CellFormatBaseBatchUpdateHelper)helper).GradientFillInfo;
		}
		public void SetDeferredInfo(MultiIndexBatchUpdateHelper helper, GradientFillInfo info) {
			((CellFormatBaseBatchUpdateHelper)helper).GradientFillInfo = info.Clone();
		}
		public void InitializeDeferredInfo(CellFormatBase owner) {
			owner.GradientFillInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, owner.GradientFillInfoAccessor.GetInfo(owner));
		}
		/// <summary>
		/// Unlike the other accessors, this one does not defer the gradient stops. They are cloned
		/// using both models' caches and assigned to owner.Fill.GradientFill at once, while the
		/// rest of the gradient info waits for ApplyDeferredChanges.
		/// </summary>
		public void CopyDeferredInfo(CellFormatBase owner, CellFormatBase from) {
			owner.GradientFillInfoAccessor.SetDeferredInfo(owner.BatchUpdateHelper, owner.GradientFillInfoAccessor.GetInfo(from));
			owner.Fill.GradientFill.GradientStops = from.Fill.GradientFill.GradientStops.Clone(owner.DocumentModel.Cache, from.DocumentModel.Cache);
		}
		public bool ApplyDeferredChanges(CellFormatBase owner) {
			return owner.ReplaceInfo(owner.GradientFillInfoAccessor, owner.GradientFillInfoAccessor.GetDeferredInfo(owner.BatchUpdateHelper), owner.GetBatchUpdateChangeActions());
		}
		#endregion
	}
	#endregion
	#region CellFormatBaseBatchUpdateHelper
	/// <summary>
	/// Holds the pending value of each of the six formatting aspects during a batch update, plus a
	/// nesting counter for direct notifications. The accessors' SetDeferredInfo methods write these
	/// values and their GetDeferredInfo methods read them back.
	/// </summary>
	public class CellFormatBaseBatchUpdateHelper : MultiIndexBatchUpdateHelper {
		#region Fields
		RunFontInfo fontInfo;
		CellAlignmentInfo alignmentInfo;
		BorderInfo borderInfo;
		FillInfo fillInfo;
		NumberFormat numberFormatInfo;
		GradientFillInfo gradientFillInfo;
		/// <summary>
		/// Counts nested SuppressDirectNotifications calls; direct notifications count as enabled
		/// only while this is zero.
		/// </summary>
		int suppressDirectNotificationsCount = 0;
		#endregion
		public CellFormatBaseBatchUpdateHelper(IBatchUpdateHandler handler) : base(handler) {
		}
		#region Properties
		public RunFontInfo FontInfo { get { return fontInfo; } set { fontInfo = value; } }
		public CellAlignmentInfo AlignmentInfo { get { return alignmentInfo; } set { alignmentInfo = value; } }
		public BorderInfo BorderInfo { get { return borderInfo; } set { borderInfo = value; } }
		public FillInfo FillInfo { get { return fillInfo; } set { fillInfo = value; } }
		public NumberFormat NumberFormatInfo { get { return numberFormatInfo; } set { numberFormatInfo = value; } }
		public GradientFillInfo GradientFillInfo { get { return gradientFillInfo; } set { gradientFillInfo = value; } }
		public bool IsDirectNotificationsEnabled { get { return suppressDirectNotificationsCount == 0; } }
		#endregion
		/// <summary>
		/// Each call must be matched by ResumeDirectNotifications: after two suppressions, two
		/// resumes are needed before IsDirectNotificationsEnabled is true again.
		/// </summary>
		public void SuppressDirectNotifications() {
			this.suppressDirectNotificationsCount++;
		}
		public void ResumeDirectNotifications() {
			suppressDirectNotificationsCount--;
		}
	}
	#endregion
	#region CellFormatBaseBatchInitHelper
	/// <summary>
	/// Batch helper for initialization. It wraps the IBatchInitHandler in a BatchInitAdapter so
	/// that the base class receives a batch update handler.
	/// </summary>
	public class CellFormatBaseBatchInitHelper : CellFormatBaseBatchUpdateHelper {
		public CellFormatBaseBatchInitHelper(IBatchInitHandler handler)
			: base(new BatchInitAdapter(handler)) {
		}
		/// <summary>
		/// Gets the init handler back by casting BatchUpdateHandler to BatchInitAdapter, which
		/// relies on the constructor having passed that adapter to the base.
		/// </summary>
		public IBatchInitHandler BatchInitHandler { get { return ((BatchInitAdapter)BatchUpdateHandler).BatchInitHandler; } }
	}
	#endregion
}
