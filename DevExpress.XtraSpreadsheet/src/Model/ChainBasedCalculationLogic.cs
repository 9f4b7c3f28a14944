/*
 * Recalculates workbook formulas through a calculation chain and tracks which formula cells are
 * dirty. Each run (whole workbook, custom service, range or single cell) puts its calculator into
 * the `calculator` field and puts `emptyCalculator` back in a finally block, so `Calculating` and
 * `TryGetCalculatedValue` reflect only the run in progress. Dirty marking starts from a changed
 * cell or range and looks up dependent formulas in per-sheet precedent R-trees. It then spreads
 * level by level, running on several tasks when a level is large. `CalculationState` records
 * whether dirty cells may exist, and the content-version handler uses it to start automatic
 * recalculation unless calculation is manual or auto start is suppressed.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Utils;
using System.Threading.Tasks;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Services.Implementation;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// The constructor subscribes to DocumentModel.ContentVersionChanged, so Dispose must be called
	/// to detach that handler from the workbook.
	/// </summary>
	public class ChainBasedCalculationLogic : ICalculationLogic, IDisposable {
		readonly CalculationChain chain;
		readonly EmptyCalculator emptyCalculator;
		ChainCalculator wholeWorkbookCalculator;
		/// <summary>
		/// Holds the calculator of the run in progress; between runs it is emptyCalculator, and
		/// Calculating and TryGetCalculatedValue delegate to whatever is stored here.
		/// </summary>
		IChainCalculator calculator;
		ChainSingleCellCalculator singleCellCalculator;
		CellDependentsTreeBuilder dependeciesCalculator;
		/// <summary>
		/// Keyed by sheet id; each tree answers which chain precedents read a given cell or area.
		/// Lookups return nothing for a sheet with no tree, and Reset replaces the whole
		/// dictionary.
		/// </summary>
		Dictionary<int, CellPrecedentsRTree> precedentsTrees;
		CalculationState calculationState;

		/// <summary>
		/// A markup level with n holders uses min(8, n / 2048) tasks: 1000 holders run inline, 5000
		/// use 2 tasks and 20000 use 8.
		/// </summary>
		const int maxThreadCount = 8;
		const int minItemsPerThread = 2048;


		/// <summary>
		/// Serializes the re-check and set of FormulaInfo.Dirty between markup tasks.
		/// </summary>
		object locker = new object();

		public ChainBasedCalculationLogic(CalculationChain chain) {
			this.chain = chain;
			dependeciesCalculator = new CellDependentsTreeBuilder(DocumentModel, this);
			emptyCalculator = new EmptyCalculator();
			wholeWorkbookCalculator = new ChainCalculator(DocumentModel, chain.CellsChain);
			calculator = emptyCalculator;
			precedentsTrees = new Dictionary<int, CellPrecedentsRTree>();
			// A new instance treats the workbook as fully calculated until something is marked
			// dirty.
			calculationState = CalculationState.Calculated;
			LinkHandlers();
		}

		void LinkHandlers() {
			DocumentModel.ContentVersionChanged += workbook_ContentVersionChanged;
		}
		void UnLinkHandlers() {
			DocumentModel.ContentVersionChanged -= workbook_ContentVersionChanged;
		}
		public Dictionary<int, CellPrecedentsRTree> PrecedentsTrees { get { return precedentsTrees; } }
		public CalculationChain Chain { get { return chain; } }
		public DocumentModel DocumentModel { get { return chain.Workbook; } }
		/// <summary>
		/// Created on first use and reused after that.
		/// </summary>
		public ChainSingleCellCalculator SingleCellCalculator {
			get {
				if (singleCellCalculator == null)
					singleCellCalculator = new ChainSingleCellCalculator(DocumentModel, chain.CellsChain);
				return singleCellCalculator;
			}
		}
		public bool Calculating { get { return calculator.Calculating; } }
		/// <summary>
		/// Treated as flags: markup code ORs MayContainDirtyVolatileCells into it, while other
		/// paths overwrite it.
		/// </summary>
		internal CalculationState CalculationState { get { return calculationState; } set { calculationState = value; } }
		#region ICalculationLogic members
		public void SetCalculationState(CalculationState value) {
			CalculationState = value;
		}
		/// <summary>
		/// Marks every chain cell dirty and then bumps the content version, which is the change
		/// workbook_ContentVersionChanged reacts to.
		/// </summary>
		public void ForceCalculate() {
			MarkupWorkbookForRecalculation();
			DocumentModel.IncrementContentVersion();
		}
		/// <summary>
		/// The walker marks the chain's formula cells dirty; setting HasDirtyCells afterwards keeps
		/// the conditional calculation paths from skipping the work.
		/// </summary>
		public void MarkupWorkbookForRecalculation() {
			ForceRecalculationCellsWalkerCellsChain walker = new ForceRecalculationCellsWalkerCellsChain(this.Chain.CellsChain);
			walker.Walk();
			CalculationState = CalculationState.HasDirtyCells;
		}
		/// <summary>
		/// Dropping the precedent trees makes every dependents lookup return nothing until the
		/// trees are built again, as Regenerate does.
		/// </summary>
		public void Reset() {
			wholeWorkbookCalculator.Reset();
			calculator = emptyCalculator;
			precedentsTrees = new Dictionary<int, CellPrecedentsRTree>();
		}
		/// <summary>
		/// The order matters: trees are cleared first, then the cells chain if requested, then the
		/// dependency builder repopulates from the current formulas.
		/// </summary>
		public void Regenerate(bool rebuildChain) {
			Reset();
			if (rebuildChain)
				chain.CellsChain.Reset();
			dependeciesCalculator.CalculateChain(rebuildChain);
		}
		/// <summary>
		/// Uses the workbook's own calculation mode and passes skip=true, so CalculateCore can
		/// still decide that nothing needs to run.
		/// </summary>
		public void CalculateWorkbookIfHasMarkedCells() {
			if (calculationState == CalculationState.HasDirtyCells || calculationState == CalculationState.MayContainDirtyVolatileCells)
				CalculateWorkbookCore(DocumentModel.Properties.CalculationOptions.CalculationMode, true);
		}
		/// <summary>
		/// Forces Automatic mode and skip=false, so the calculator runs even when nothing is
		/// marked, then refreshes chart data.
		/// </summary>
		public void CalculateWorkbook() {
			DocumentModel.IncrementContentVersionCore();
			CalculateWorkbookCore(ModelCalculationMode.Automatic, false);
			ForceChartsRecalculation();
		}
		/// <summary>
		/// A registered ICustomCalculationService replaces the whole-workbook calculator. The state
		/// becomes Calculated even when CalculateCore skipped, but the transaction version and the
		/// CalculationCompleted event only follow an actual run.
		/// </summary>
		public void CalculateWorkbookCore(ModelCalculationMode calculationMode, bool skipIfHasNoMarkedCells) {
			bool calculated = false;
			ICustomCalculationService customService = DocumentModel.GetService<ICustomCalculationService>();
			if (customService != null)
				calculated = PerformCustomizedCalculation(customService, calculationMode, skipIfHasNoMarkedCells);
			else {
				// The finally restores emptyCalculator even if calculation throws, so Calculating
				// does not stay true after a failure.
				calculator = wholeWorkbookCalculator;
				try {
					calculated = CalculateCore(calculationMode, skipIfHasNoMarkedCells);
				}
				finally {
					calculator = emptyCalculator;
				}
			}
			CalculationState = CalculationState.Calculated;
			if (calculated) {
				DocumentModel.IncrementTransactionVersion();
				DocumentModel.RaiseCalculationCompleted();
			}
		}
		/// <summary>
		/// Visits every worksheet drawing object and each chartsheet's inner chart, when present,
		/// with one ChartsUpdateDataWalker so charts pick up new cell values.
		/// </summary>
		void ForceChartsRecalculation() {
			ChartsUpdateDataWalker walker = new ChartsUpdateDataWalker();
			foreach (Worksheet sheet in DocumentModel.Sheets)
				sheet.DrawingObjects.ForEach((drawingObject) => drawingObject.Visit(walker));
			foreach (Chartsheet sheet in DocumentModel.Chartsheets)
				if (sheet.InnerChart != null)
					sheet.InnerChart.Visit(walker);
		}
		/// <summary>
		/// Builds a fresh custom calculator on each call and installs it only while CalculateCore
		/// runs.
		/// </summary>
		bool PerformCustomizedCalculation(ICustomCalculationService service, ModelCalculationMode calculationMode, bool skipIfHasNoMarkedCells) {
			ChainCustomCalculator customCalculator = new ChainCustomCalculator(DocumentModel, chain.CellsChain, service);
			calculator = customCalculator;
			try {
				return CalculateCore(calculationMode, skipIfHasNoMarkedCells);
			} finally {
				calculator = emptyCalculator;
			}
		}
		/// <summary>
		/// MarkupCalculateAlwaysCells runs first on every call, so always-calculate cells are
		/// marked even when the run is then skipped. Example: skip=true, state Calculated and no
		/// such cells gives false with no calculation.
		/// </summary>
		bool CalculateCore(ModelCalculationMode calculationMode, bool skipIfHasNoMarkedCells) {
			bool calculateAlwaysCellsPresent = calculator.MarkupCalculateAlwaysCells();
			if (CalculationState == CalculationState.HasDirtyCells || !skipIfHasNoMarkedCells || calculateAlwaysCellsPresent) {
				calculator.Calculate(calculationMode);
				return true;
			}
			return false;
		}
		/// <summary>
		/// A worksheet is calculated as one range that covers the whole sheet.
		/// </summary>
		public void CalculateWorksheet(Worksheet sheet) {
			CalculateRange(CellIntervalRange.CreateAllWorksheetRange(sheet));
		}
		public void CalculateRange(CellRangeBase range) {
			CalculateRangeCore(range, false);
		}
		public void CalculateRangeIfHasMarkedCells(CellRangeBase range) {
			if (calculationState == CalculationState.HasDirtyCells || calculationState == CalculationState.MayContainDirtyVolatileCells)
				CalculateRangeCore(range, true);
		}
		/// <summary>
		/// Unlike the workbook path, this does not consult the custom calculation service or reset
		/// CalculationState. It bumps the transaction version and refreshes charts whether or not
		/// CalculateCore ran.
		/// </summary>
		void CalculateRangeCore(CellRangeBase range, bool skipIfHasNoMarkedCells) {
			DocumentModel.IncrementContentVersionCore();
			ChainRangeCalculator chainRangeCalculator = ChainRangeCalculator.GetInstance(DocumentModel, chain.CellsChain, range);
			calculator = chainRangeCalculator;
			try {
				CalculateCore(DocumentModel.Properties.CalculationOptions.CalculationMode, skipIfHasNoMarkedCells);
			} finally {
				calculator = emptyCalculator;
			}
			DocumentModel.IncrementTransactionVersion();
			ForceChartsRecalculation();
		}
		public void ForceFullCalculation() {
			MarkupWorkbookForRecalculation();
			CalculateWorkbook();
		}
		/// <summary>
		/// Rebuilds the chain and the precedent trees first, so the full calculation works from
		/// fresh dependency data.
		/// </summary>
		public void ForceFullCalculationRebuild() {
			Regenerate(true);
			ForceFullCalculation();
		}
		/// <summary>
		/// Installing the single-cell calculator means TryGetCalculatedValue calls made during this
		/// evaluation are answered by it.
		/// </summary>
		public VariantValue CalculateCell(ICell cell) {
			calculator = SingleCellCalculator;
			try {
				return SingleCellCalculator.CalculateSingleCell(cell, cell.Context);
			} finally {
				calculator = emptyCalculator;
			}
		}
		/// <summary>
		/// Between runs this reaches emptyCalculator.
		/// </summary>
		public bool TryGetCalculatedValue(ICell cell, out VariantValue calculatedValue) {
			return calculator.TryGetCalculatedValue(cell, out calculatedValue);
		}
		/// <summary>
		/// Returns the value already stored in the cell, without calculating.
		/// </summary>
		public VariantValue GetPreparedValue(ICell cell) {
			return cell.ExtractValue();
		}
		/// <summary>
		/// Bumping the content version afterwards lets the version-change handler recalculate the
		/// newly marked cells.
		/// </summary>
		public void MarkupDependentsForRecalculation(ICell cell) {
			MarkupDependentsForRecalculationCore(cell);
			DocumentModel.IncrementContentVersion();
		}
		/// <summary>
		/// With markupRangeCells false, formulas inside the range stay as they are and only
		/// formulas that read the range are marked.
		/// </summary>
		public void MarkupDependentsForRecalculation(CellRangeBase range, bool markupRangeCells = true) {
			if (markupRangeCells)
				MarkupRangeCellsForRecalculation(range);
			MarkupDependentsForRecalculationCore(range);
			DocumentModel.IncrementContentVersion();
		}
		/// <summary>
		/// The cell's own formula is marked first, then its direct dependents seed the
		/// level-by-level markup. MayContainDirtyVolatileCells is ORed in even when no dependent
		/// exists.
		/// </summary>
		void MarkupDependentsForRecalculationCore(ICell cell) {
			List<CellPrecedentsHolderBase> list = new List<CellPrecedentsHolderBase>();
			if (cell.HasFormula) {
				cell.FormulaInfo.MarkUpForRecalculationCalcChain();
				CalculationState = CalculationState.HasDirtyCells;
			}
			AddDirectChainDependentsToList(cell, list);
			MarkupQueue(list);
			CalculationState |= CalculationState.MayContainDirtyVolatileCells;
		}
		void MarkupDependentsForRecalculationCore(CellRangeBase range) {
			List<CellPrecedentsHolderBase> list = new List<CellPrecedentsHolderBase>();
			AddDirectChainDependentsToList(range, list);
			MarkupQueue(list);
			CalculationState |= CalculationState.MayContainDirtyVolatileCells;
		}
		/// <summary>
		/// Only cells that exist and hold a formula are marked; empty positions in the range are
		/// not enumerated.
		/// </summary>
		void MarkupRangeCellsForRecalculation(CellRangeBase range) {
			foreach (ICellBase cell in range.GetExistingCellsEnumerable()) {
				ICell formulaCell = cell as ICell;
				if (formulaCell != null && formulaCell.HasFormula) {
					formulaCell.FormulaInfo.MarkUpForRecalculationCalcChain();
					CalculationState = CalculationState.HasDirtyCells;
				}
			}
		}
		void MarkupQueue(List<CellPrecedentsHolderBase> precedentHolders) {
			MarkupQueueMultithreaded(precedentHolders);
		}

		/// <summary>
		/// Processes dependents one level at a time: each level's holders produce the next level's
		/// holders, and the loop ends when a level adds none. A cell already marked Dirty is not
		/// expanded again, so circular references still end. The total of newly marked cells
		/// decides whether the state becomes HasDirtyCells.
		/// </summary>
		void MarkupQueueMultithreaded(List<CellPrecedentsHolderBase> precedentHolderslist) {
			int result = 0;

			while (precedentHolderslist.Count > 0) {
				int precedentsCount = precedentHolderslist.Count;
				// Example: 3000 holders gives 3000 / 2048 = 1, so the task branch runs with a
				// single task; 2047 or fewer gives 0 and the level runs inline.
				int threadCount = Math.Min(maxThreadCount, precedentsCount != 0 ? precedentsCount / minItemsPerThread : 0);

				if (threadCount <= 0) {
					// The inline branch hands the whole list to one call as the slice 0..Count-1,
					// and its output becomes the next level.
					List<CellPrecedentsHolderBase> newHoldersList = new List<CellPrecedentsHolderBase>();
					MarkupDependentsThreadArguments args = new MarkupDependentsThreadArguments() {
						PrecedentHolders = precedentHolderslist,
						StartIndex = 0,
						EndIndex = precedentHolderslist.Count - 1,
						NewHolders = newHoldersList
					};

					MarkupQueueThreadTask(args);

					precedentHolderslist = newHoldersList;
					result += args.MarkedCells;
				} else {
					Task[] tasks = new Task[threadCount];
					// Slices are interval wide and the last one takes the remainder. Example: 5001
					// holders and 2 tasks give interval 2500, so slice 0 is 0..2499 and slice 1
					// becomes 2500..5000 because 5001 - 4999 is less than 2500.
					int interval = precedentsCount / threadCount;
					List<MarkupDependentsThreadArguments> newHoldersList = new List<MarkupDependentsThreadArguments>();

					for (int k = 0; k < threadCount; ++k) {
						int targetStartIndex = (k * interval);
						int targetEndIndex = (k + 1) * interval - 1;
						if (precedentsCount - targetEndIndex < interval)
							targetEndIndex = precedentsCount - 1;

						// Each task writes to its own output list, so no List is appended to by
						// two tasks at once. The lists are merged in slice order after the wait.
						List<CellPrecedentsHolderBase> localPrecedentHolderList = new List<CellPrecedentsHolderBase>();
						MarkupDependentsThreadArguments args = new MarkupDependentsThreadArguments() {
							PrecedentHolders = precedentHolderslist,
							StartIndex = targetStartIndex,
							EndIndex = targetEndIndex,
							NewHolders = localPrecedentHolderList
						};
						newHoldersList.Add(args);
						tasks[k] = Task.Factory.StartNew(MarkupQueueThreadTask, args);
					}

					// The tasks read precedentHolderslist, so it may only be cleared once all of
					// them have finished.
					Task.WaitAll(tasks);
					precedentHolderslist.Clear();

					foreach (MarkupDependentsThreadArguments args in newHoldersList) {
						precedentHolderslist.AddRange(args.NewHolders);
						result += args.MarkedCells;
					}
				}
			}

			// Overwrites the state with HasDirtyCells rather than ORing it in, and only when at
			// least one cell was newly marked.
			if (result > 0)
				CalculationState = CalculationState.HasDirtyCells;

		}

		/// <summary>
		/// Same level-by-level markup as the inline branch above, on the calling thread only.
		/// </summary>
		protected void MarkupQueueSingleThread(List<CellPrecedentsHolderBase> precedentHoldersList) {
			int result = 0;
			while (precedentHoldersList.Count > 0) {
				List<CellPrecedentsHolderBase> newHoldersList = new List<CellPrecedentsHolderBase>();
				MarkupDependentsThreadArguments args = new MarkupDependentsThreadArguments() {
					PrecedentHolders = precedentHoldersList,
					StartIndex = 0,
					EndIndex = precedentHoldersList.Count - 1,
					NewHolders = newHoldersList
				};

				MarkupQueueThreadTask(args);

				precedentHoldersList = newHoldersList;
				result += args.MarkedCells;
			}

			if (result > 0)
				calculationState = CalculationState.HasDirtyCells;
		}

		/// <summary>
		/// For each holder in [StartIndex, EndIndex], expands every precedent into cells within the
		/// holder's affected range. It marks each formula cell that is not yet dirty and queues
		/// that cell's single-cell dependents. It also groups adjacent marked cells into one-row or
		/// one-column rectangles, so range dependents are looked up once per group rather than once
		/// per cell.
		/// </summary>
		void MarkupQueueThreadTask(object argumentsObj) {
			MarkupDependentsThreadArguments args = argumentsObj as MarkupDependentsThreadArguments;
			if (args == null)
				throw new ArgumentException("MarkupQueueThreadTask called with invalid arguments");

			List<CellPrecedentsHolderBase> precedentHolders = args.PrecedentHolders;
			List<CellPrecedentsHolderBase> newHolders = args.NewHolders;
			// A single buffer is cleared and refilled for each precedent to avoid a new list per
			// expansion.
			List<ICell> cells = new List<ICell>();
			for (int i = args.StartIndex; i <= args.EndIndex; ++i) {
				CellPrecedentsHolderBase precedentHolder = precedentHolders[i];
				IEnumerable<IChainPrecedent> precedents = precedentHolder.GetPrecedents();
				ISheetPosition affectedRange = precedentHolder.AffectedRange;

				ICell prevCell = null;
				CellRange mergeRange = null;

				foreach (IChainPrecedent precedent in precedents) {
					cells.Clear();
					precedent.AddItemsTo(cells, affectedRange);
					for (int j = 0; j < cells.Count; ++j) {
						ICell cell = cells[j];

						if (!cell.HasFormula)
							continue;

						FormulaInfo formulaInfo = cell.FormulaInfo;

						// The unlocked check skips the common already-dirty case; the check inside
						// the lock stops two tasks from both marking, and both expanding, the same
						// cell.
						if (formulaInfo.Dirty)
							continue;
						lock (locker) {
							if (formulaInfo.Dirty)
								continue;
							formulaInfo.MarkUpForRecalculationCalcChain();
						}
						if (prevCell != null) {
							if (mergeRange != null) {
								// Same sheet, and either a one-column group whose column matches
								// and whose rows, extended by one up and down, include the cell,
								// or the same rule for a one-row group. Example: group B2:B4 with
								// B5 grows to B2:B5; with C4 it cannot merge and is flushed.
								bool canMerge = ((mergeRange.Worksheet == cell.Worksheet))
									& ((((mergeRange.Width == 1) && (mergeRange.LeftColumnIndex == cell.ColumnIndex) &&
													(cell.RowIndex >= mergeRange.TopRowIndex - 1) && (cell.RowIndex <= mergeRange.BottomRowIndex + 1))
								 || ((mergeRange.Height == 1) && (mergeRange.TopRowIndex == cell.RowIndex) &&
													(cell.ColumnIndex >= mergeRange.LeftColumnIndex - 1) && (cell.ColumnIndex <= mergeRange.RightColumnIndex + 1))));

								if (canMerge) {
									CellPosition topLeftMerged = new CellPosition(Math.Min(mergeRange.LeftColumnIndex, cell.ColumnIndex), Math.Min(mergeRange.TopRowIndex, cell.RowIndex));
									CellPosition bottomRightMerged = new CellPosition(Math.Max(mergeRange.RightColumnIndex, cell.ColumnIndex), Math.Max(mergeRange.BottomRowIndex, cell.RowIndex));
									mergeRange = new CellRange(mergeRange.Worksheet, topLeftMerged, bottomRightMerged);
								} else {
									AddDirectChainRangeDependentsToList(mergeRange, newHolders);
									mergeRange = null;
								}
							} else {
								// With no group yet, two cells start one when they share a sheet
								// and are at most one step apart in the same column or row, e.g.
								// A1 then A2 gives A1:A2.
								bool canMerge = (prevCell.Worksheet == cell.Worksheet) && ((prevCell.ColumnIndex == cell.ColumnIndex && Math.Abs(prevCell.RowIndex - cell.RowIndex) <= 1) ||
									(prevCell.RowIndex == cell.RowIndex && (Math.Abs(prevCell.ColumnIndex - cell.ColumnIndex) <= 1)));
								if (canMerge)
									mergeRange = new CellRange(prevCell.Worksheet, prevCell.Position, cell.Position);
								else
									AddDirectChainRangeDependentsToList(prevCell, newHolders);
							}
							prevCell = cell;

						}
						prevCell = cell;
						// Single-cell dependents are queued for every newly marked cell,
						// separately from the range lookups made for groups.
						AddDirectChainSingleCellDependentsToList(cell, newHolders);
						args.MarkedCells++;
					}
				}
				// After all precedents of a holder are processed, the pending group, or else the
				// last marked cell, still needs its range dependents looked up.
				if (mergeRange != null) {
					AddDirectChainRangeDependentsToList(mergeRange, newHolders);
					mergeRange = null;
				} else {
					if (prevCell != null)
						AddDirectChainRangeDependentsToList(prevCell, newHolders);
				}
			}
		}

		/// <summary>
		/// The queue variants only enqueue a holder when the tree lookup found at least one
		/// precedent.
		/// </summary>
		protected void AddDirectChainDependentsToQueue(ICell cell, Queue<CellPrecedentsHolderBase> where) {
			IList<IChainPrecedent> precedents = GetCellDependentRanges(cell.Key);
			if (precedents != null && precedents.Count > 0)
				where.Enqueue(new CellPrecedentsHolderList(cell, precedents));
		}
		protected void AddDirectChainDependentsToQueue(CellRangeBase range, Queue<CellPrecedentsHolderBase> where) {
			foreach (CellRange areaRange in range.GetAreasEnumerable()) {
				IList<IChainPrecedent> precedents = GetRangeDependentRanges(areaRange);
				if (precedents != null && precedents.Count > 0)
					where.Enqueue(new CellPrecedentsHolderList(areaRange, precedents));
			}
		}
		void AddDirectChainDependentsToList(ICell cell, IList<CellPrecedentsHolderBase> where) {
			IList<IChainPrecedent> precedents = GetCellDependentRanges(cell.Key);
			if (precedents != null && precedents.Count > 0)
				where.Add(new CellPrecedentsHolderList(cell, precedents));
		}
		/// <summary>
		/// Uses SearchForRanges rather than Search, matching the group and range flushes in
		/// MarkupQueueThreadTask.
		/// </summary>
		void AddDirectChainRangeDependentsToList(ICell cell, IList<CellPrecedentsHolderBase> where) {
			IList<IChainPrecedent> precedents = GetCellDependentRangesForRange(cell.Key);
			if (precedents != null && precedents.Count > 0)
				where.Add(new CellPrecedentsHolderList(cell, precedents));
		}
		/// <summary>
		/// Returns without adding anything when the cell's sheet has no precedent tree or the tree
		/// has no single-cell entry for it.
		/// </summary>
		void AddDirectChainSingleCellDependentsToList(ICell cell, IList<CellPrecedentsHolderBase> where) {
			CellPrecedentsRTree tree = null;
			if (!PrecedentsTrees.TryGetValue(cell.SheetId, out tree))
				return;
			IChainPrecedent precedent = tree.GetSinglePrecedents(cell.Key);
			if (precedent != null)
				where.Add(new CellPrecedentsHolderSingle(cell, precedent));
		}
		protected void AddDirectChainDependentsToListBySheetPosition(ISheetPosition range, IList<CellPrecedentsHolderBase> where) {
			IList<IChainPrecedent> precedents = GetCellDependentRanges(range);
			if (precedents != null && precedents.Count > 0)
				where.Add(new CellPrecedentsHolderList(range, precedents));
		}
		void AddDirectChainRangeDependentsToList(ISheetPosition range, IList<CellPrecedentsHolderBase> where) {
			IList<IChainPrecedent> precedents = GetCellDependentRangesForRange(range);
			if (precedents != null && precedents.Count > 0)
				where.Add(new CellPrecedentsHolderList(range, precedents));
		}

		/// <summary>
		/// Each area of a multi-area range becomes its own holder, so each holder keeps one
		/// affected area.
		/// </summary>
		void AddDirectChainDependentsToList(CellRangeBase range, IList<CellPrecedentsHolderBase> where) {
			foreach (CellRange areaRange in range.GetAreasEnumerable()) {
				IList<IChainPrecedent> precedents = GetRangeDependentRanges(areaRange);
				if (precedents != null && precedents.Count > 0)
					where.Add(new CellPrecedentsHolderList(areaRange, precedents));
			}
		}
		public CellRangeBase GetDirectDependents(CellKey cellKey, bool includeMergedRanges) {
			IList<IChainPrecedent> precedents;
			precedents = GetCellDependentRanges(cellKey);
			return GetDirectDependentsCore(precedents, cellKey, includeMergedRanges);
		}
		/// <summary>
		/// Areas on sheets without a tree are skipped. Results from all areas are merged, and the
		/// result is null when no area has dependents.
		/// </summary>
		public CellRangeBase GetDirectDependents(CellRangeBase range, bool includeMergedRanges) {
			CellRangeBase directDependentsRange = null;
			foreach (CellRange areaRange in range.GetAreasEnumerable()) {
				CellPrecedentsRTree rtree = null;
				if (!PrecedentsTrees.TryGetValue(areaRange.SheetId, out rtree))
					continue;
				IList<IChainPrecedent> precedents = rtree.Search(areaRange);
				CellRangeBase localRange = ConvertPrecedentsToRange(precedents, areaRange);
				directDependentsRange = CellRangeBase.MergeRanges(directDependentsRange, localRange);
			}
			if (includeMergedRanges && directDependentsRange != null)
				directDependentsRange.EnlargeByMergedRanges();
			return directDependentsRange;
		}
		CellRangeBase GetDirectDependentsCore(IList<IChainPrecedent> precedents, ISheetPosition affectedRange, bool includeMergedRanges) {
			CellRangeBase result = ConvertPrecedentsToRange(precedents, affectedRange);
			if (result != null & includeMergedRanges)
				result.EnlargeByMergedRanges();
			return result;
		}
		/// <summary>
		/// Each precedent is turned into a range relative to affectedRange and null results are
		/// dropped. The ranges are sorted with CellRangeBottomSortComparer before being merged. A
		/// null or empty precedent list gives null.
		/// </summary>
		CellRangeBase ConvertPrecedentsToRange(IList<IChainPrecedent> precedents, ISheetPosition affectedRange) {
			CellRangeBase result = null;

			if ((precedents != null) && (precedents.Count > 0)) {
				List<CellRangeBase> ranges = new List<CellRangeBase>();
				for (int i = 0; i < precedents.Count; i++) {
					CellRangeBase dependencyRange = precedents[i].ToRange(affectedRange);
					if (dependencyRange != null)
						ranges.Add(dependencyRange);
				}
				ranges.Sort(new CellRangeBottomSortComparer());
				for (int i = 0; i < ranges.Count; i++)
					result = CellRangeBase.MergeRanges(result, ranges[i]);
			}
			return result;
		}
		/// <summary>
		/// Direct lookups here pass false for merged ranges; the transitive walk is done by
		/// GetDependentsCore.
		/// </summary>
		public CellRangeBase GetDependents(CellKey key, bool includeMergedRanges) {
			CellRangeBase directPrecedents = GetDirectDependents(key, false);
			return GetDependentsCore(directPrecedents);
		}
		public CellRangeBase GetDependents(CellRangeBase range, bool includeMergedRanges) {
			CellRangeBase directPrecedents = GetDirectDependents(range, false);
			if (directPrecedents == null)
				return null;
			return GetDependentsCore(directPrecedents);
		}
		/// <summary>
		/// Worklist walk over ranges. Each area's direct dependents are reduced by what has already
		/// been accumulated, and only the new part is queued, so cycles stop once nothing new
		/// appears. Example: A1 feeds B1 and B1 feeds C1, so the queue holds B1 and then C1, and
		/// the result is B1:C1.
		/// </summary>
		CellRangeBase GetDependentsCore(CellRangeBase directPrecedents) {
			if (directPrecedents == null)
				return null;
			CellRangeBase accumulatedRange = directPrecedents;
			List<CellRangeBase> queue = new List<CellRangeBase>();
			queue.Add(directPrecedents);
			for (int i = 0; i < queue.Count; ++i) {
				CellRangeBase range = queue[i];
				foreach (CellRange area in range.GetAreasEnumerable()) {
					CellRangeBase subPrecendent = GetDirectDependents((CellRangeBase)area, false);
					if (subPrecendent != null) {
						CellRangeBase excluded = subPrecendent.ExcludeRange(accumulatedRange);
						if (excluded != null) {
							queue.Add(excluded);
							accumulatedRange = accumulatedRange.MergeWithRange(subPrecendent);
						}
					}
				}
			}
			return accumulatedRange;
		}
		public CellRangeBase GetPrecedents(ICell cell, bool includeMergedRanges) {
			CellRangeBase directPrecedents = GetDirectPrecedents(cell, includeMergedRanges);
			return GetPrecedentsCore(directPrecedents, includeMergedRanges);
		}
		public CellRangeBase GetPrecedents(CellRangeBase range, bool includeMergedRanges) {
			CellRangeBase directPrecedents = GetDirectPrecedents(range, includeMergedRanges);
			return GetPrecedentsCore(directPrecedents, includeMergedRanges);
		}
		/// <summary>
		/// Union of the direct precedents of every existing cell in the range; cells without a
		/// formula contribute nothing, and the result is null if no cell does.
		/// </summary>
		public CellRangeBase GetDirectPrecedents(CellRangeBase range, bool includeMergedRanges) {
			CellRangeBase result = null;
			foreach (ICellBase cell in range.GetExistingCellsEnumerable()) {
				ICell formulaCell = cell as ICell;
				if (formulaCell != null) {
					CellRangeBase directPrecedents = GetDirectPrecedents(formulaCell, includeMergedRanges);
					if (directPrecedents != null)
						result = result != null ? result.MergeWithRange(directPrecedents) : directPrecedents;
				}
			}
			return result;
		}
		/// <summary>
		/// Enlarging by merged ranges changes the list entries returned by Formula.GetPrecedents
		/// before they are merged into one range.
		/// </summary>
		public CellRangeBase GetDirectPrecedents(ICell cell, bool includeMergedRanges) {
			if (!cell.HasFormula)
				return null;

			List<CellRangeBase> precedents = cell.Formula.GetPrecedents(cell);
			if (precedents == null || precedents.Count <= 0)
				return null;

			if (includeMergedRanges)
				for (int i = 0; i < precedents.Count; i++)
					precedents[i].EnlargeByMergedRanges();

			CellRangeBase result = precedents[0];
			for (int i = 1; i < precedents.Count; i++)
				result = result.MergeWithRange(precedents[i]);
			return result;
		}
		/// <summary>
		/// Repeats direct-precedent lookups from the last frontier and stops when there is none,
		/// when it equals the frontier, or when the accumulated range already contains it. Example:
		/// A1=B1, B1=C1, C1 constant: start B1, next C1 gives B1:C1, then C1 has none.
		/// </summary>
		CellRangeBase GetPrecedentsCore(CellRangeBase range, bool includeMergedRanges) {
			if (range == null)
				return null;
			CellRangeBase preceedens = range;
			for (; ; ) {
				CellRangeBase directPreceedents = GetDirectPrecedents(range, includeMergedRanges);
				if ((directPreceedents == null) || (directPreceedents.EqualsPosition(range)) || (preceedens.Includes(directPreceedents)))
					return preceedens;
				range = directPreceedents;
				preceedens = preceedens.MergeWithRange(directPreceedents);
			}
		}
		#endregion
		#region IDependeciesChangedListener
		/// <summary>
		/// Formula add and remove notifications are passed to the dependency builder, which keeps
		/// the chain and precedent data in step.
		/// </summary>
		public void RemoveCellFormula(ICell cell) {
			dependeciesCalculator.RemoveCellFormula(cell);
		}
		public void RemoveSharedFormula(SharedFormula sharedFormula) {
			dependeciesCalculator.RemoveSharedFormula(sharedFormula);
		}
		public void AddCellFormula(ICell cell) {
			dependeciesCalculator.ProcessCell(cell);
		}
		public void AddSharedFormula(SharedFormula sharedFormula) {
			dependeciesCalculator.ProcessSharedFormula(sharedFormula);
		}
		#endregion
		/// <summary>
		/// Does nothing while auto start is suppressed or calculation is Manual; otherwise it
		/// recalculates only if the state shows marked cells.
		/// </summary>
		void workbook_ContentVersionChanged(object sender, EventArgs e) {
			if (DocumentModel.SuppressAutoStartCalculation)
				return;
			bool manualMode = DocumentModel.Properties.CalculationOptions.CalculationMode == ModelCalculationMode.Manual;
			if (!manualMode)
				CalculateWorkbookIfHasMarkedCells();
		}

		#region CalculationTree utils
		/// <summary>
		/// Each lookup returns null when the sheet has no precedent tree, so callers must check for
		/// null as well as for an empty list.
		/// </summary>
		public IList<IChainPrecedent> GetCellDependentRanges(CellKey key) {
			CellPrecedentsRTree tree = null;
			if (!PrecedentsTrees.TryGetValue(key.SheetId, out tree))
				return null;
			return tree.Search(key);
		}
		public IList<IChainPrecedent> GetCellDependentRanges(ISheetPosition key) {
			CellPrecedentsRTree tree = null;
			if (!PrecedentsTrees.TryGetValue(key.SheetId, out tree))
				return null;
			return tree.Search(key);
		}

		public IList<IChainPrecedent> GetCellDependentRangesForRange(ISheetPosition key) {
			CellPrecedentsRTree tree = null;
			if (!PrecedentsTrees.TryGetValue(key.SheetId, out tree))
				return null;
			return tree.SearchForRanges(key);
		}

		/// <summary>
		/// Returns null as soon as any area's sheet has no tree, discarding the hits already
		/// collected from earlier areas.
		/// </summary>
		internal IList<IChainPrecedent> GetRangeDependentRanges(CellRangeBase range) {
			List<IChainPrecedent> result = new List<IChainPrecedent>();
			foreach (CellRange areaRange in range.GetAreasEnumerable()) {
				CellPrecedentsRTree tree = null;
				if (!PrecedentsTrees.TryGetValue(areaRange.SheetId, out tree))
					return null;
				result.AddRange(tree.Search(areaRange));
			}
			return result;
		}
		internal IList<IChainPrecedent> GetSheetPositionDependentRanges(ISheetPosition range) {
			List<IChainPrecedent> result = new List<IChainPrecedent>();
			{
				CellPrecedentsRTree tree = null;
				if (!PrecedentsTrees.TryGetValue(range.SheetId, out tree))
					return null;
				result.AddRange(tree.Search(range));
			}
			return result;
		}
		#endregion
		/// <summary>
		/// Only detaches the content-version handler; there is no separate path for finalization.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				UnLinkHandlers();
			}
		}
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Insert and remove notifications both go through OnRangeNotification.
		/// </summary>
		public void OnRangeInserting(InsertRangeNotificationContext context) {
			OnRangeNotification(context);
		}
		public void OnRangeRemoving(RemoveRangeNotificationContext context) {
			OnRangeNotification(context);
		}
		void OnRangeNotification(InsertRemoveRangeNotificationContextBase context) {
		}

		/// <summary>
		/// Arguments for one markup slice: a shared input list read over the inclusive range
		/// StartIndex..EndIndex, a private NewHolders output, and a MarkedCells counter written
		/// only by the owning task and read after the wait.
		/// </summary>
		class MarkupDependentsThreadArguments {
			public List<CellPrecedentsHolderBase> PrecedentHolders { get; set; }
			public int StartIndex { get; set; }
			public int EndIndex { get; set; }
			public List<CellPrecedentsHolderBase> NewHolders { get; set; }
			public int MarkedCells { get; set; }
		}
	}
}
