/*
 * Serializable settings bag in which every property is tagged with a short SerialiseUsing name,
 * such as fd for FinanceDatabase. The constructor presets FinanceDatabase to a fixed database name
 * and InvokeApproleFlag to false; all other values start null.
 */
using System;

namespace Renvivik.Model;

[Serializable]
public sealed class TSynApproleCookie
{
	[SerialiseUsing("fd")]
	public string? FinanceDatabase { get; set; }

	[SerialiseUsing("wid")]
	public string? WorkstationID { get; set; }

	[SerialiseUsing("un")]
	public string? UserName { get; set; }

	[SerialiseUsing("appok")]
	public bool InvokeApproleFlag { get; set; }

	[SerialiseUsing("crit")]
	public string? Criteria { get; set; }

	[SerialiseUsing("jcrit")]
	public string? JoinCriteria { get; set; }

	[SerialiseUsing("odbn")]
	public string? OverrideDatabaseName { get; set; }

	[SerialiseUsing("odsn")]
	public string? OverrideDatabaseServerName { get; set; }

	[SerialiseUsing("impdn")]
	public string? ImpersonationDomain { get; set; }

	[SerialiseUsing("impun")]
	public string? ImpersonationUserName { get; set; }

	[SerialiseUsing("imppw")]
	public string? ImpersonationPassword { get; set; }

	public TSynApproleCookie()
	{
		FinanceDatabase = "SynergyOneFinance";
		InvokeApproleFlag = false;
	}
}
