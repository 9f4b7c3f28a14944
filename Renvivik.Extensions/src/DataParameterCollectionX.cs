using System.Collections.Generic;
using System.Data;

namespace Renvivik.Extensions
{
    /// <summary>
    /// Extensions for a command's parameter collection.
    /// </summary>
    public static class DataParameterCollectionX
    {
        /// <summary>
        /// Adds every parameter to the collection, in order.
        /// </summary>
        public static void IAdd<T>(this IDataParameterCollection parameters, IEnumerable<T> toAddList) where T : IDataParameter
        {
            if (parameters == null || toAddList == null) { return; }

            foreach (T parameter in toAddList)
            {
                parameters.Add(parameter);
            }
        }
    }
}
