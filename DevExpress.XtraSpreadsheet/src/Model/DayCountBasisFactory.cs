/*
 * Maps the integer basis ids 0 to 4 to day-count instances that the static initializer builds
 * once, so every GetBasis call with the same id gets the same object.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model
{
    public static class DayCountBasisFactory
    {
        static Dictionary<int, DayCountBasisBase> itemsTable = GetItemsTable();
        static Dictionary<int, DayCountBasisBase> GetItemsTable()
        {
            var result = new Dictionary<int, DayCountBasisBase>();
            result.Add(0, new DaysCountBasisUS360());
            result.Add(1, new DaysCountBasisActual());
            result.Add(2, new DaysCountBasisActual360());
            result.Add(3, new DaysCountBasisActual365());
            result.Add(4, new DaysCountBasisEU360());
            return result;
        }
        /// <summary>
        /// Any id outside 0 to 4 yields null, so callers must check the result.
        /// </summary>
        internal static DayCountBasisBase GetBasis(int descriptor)
        {
            if (itemsTable.ContainsKey(descriptor))
                return itemsTable[descriptor];
            return null;
        }
    }
}
