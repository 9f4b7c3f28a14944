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
	}
}
