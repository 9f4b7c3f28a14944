using System.Web;
using Renvivik.Common.SynComPort;
using static Renvivik.Common.RenvivikCommon;
using Renvivik.Model;
using Renvivik.Utilities;
using Renvivik.Extensions;
using Renvivik.Interface;

namespace Renvivik.CalnoNor.Manager
{
	/// <summary>
	/// Sets how long a cached result lives: for one user session or for the whole application.
	/// </summary>
	public enum CacheScope
	{
		[System.ComponentModel.Description("SessionScope")]
		Session,
		[System.ComponentModel.Description("ApplicationScope")]
		Application,
		/// <summary>
		/// For the current request only: nothing is kept in the shared cache under it.
		/// </summary>
		[System.ComponentModel.Description("RequestScope")]
		Request,
		/// <summary>
		/// Every scope: clearing it empties the cache; an item inserted with it lives as long as an
		/// application item.
		/// </summary>
		[System.ComponentModel.Description("")]
		All,
	}
}
