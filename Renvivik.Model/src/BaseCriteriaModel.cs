/*
 * Provides one shared refresh marker for criteria classes that derive from it.
 */
using Renvivik.Common;

namespace Renvivik.Model
{
   public abstract class BaseCriteriaModel

    {
        public bool IsRefreshClicked { get; set; }

        /// <summary>
        /// Sets IsRefreshClicked to false explicitly for every derived instance.
        /// </summary>
        public BaseCriteriaModel()
        {
            IsRefreshClicked = false;
        }
    }

}
