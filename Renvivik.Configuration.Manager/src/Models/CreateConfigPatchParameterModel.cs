/*
 * Turns command-line arguments of the form /key=value into settings: server and login, the CFG and
 * database names, logging choices and whether to overwrite. Keys match in any case, unknown keys
 * and empty values are ignored, and a later repeat of a key overwrites an earlier one. No
 * arguments at all, or a help key, turns on help and console logging.
 */
namespace Renvivik.Configuration.Manager.Models
{
	public class CreateConfigPatchParameterModel
	{
		public bool LoginTrustedAuthFlag { get; set; }
		public bool LogToConsoleFlag { get; set; }
		public bool HelpFlag { get; set; }

		public string ServerName { get; set; } = "";
		public string LoginUserName { get; set; } = "";
		public string LoginPassword { get; set; } = "";
		public string CFG { get; set; } = "";
		public string DBName { get; set; } = "";
		/// <summary>
		/// Starts true, so only an explicit /overwritecfg value that ParseBoolean rejects, such as
		/// "n", turns overwriting off.
		/// </summary>
		public bool overwriteCFG { get; set; } = true;
		public string LogFilePath { get; set; } = "";

		public CreateConfigPatchParameterModel(string[] args)
		{
			if (args.Length == 0)
			{
				LogToConsoleFlag = true;
				HelpFlag = true;
				return;
			}

			for (int i = 0; i < args.Length; i++)
			{
				// Splitting on the first '=' only keeps a value that itself contains '=' whole.
				// For example "/loginpassword=a=b" gives "a=b".
				string[] arg = args[i].Trim().Split(new char[] { '=' }, 2, System.StringSplitOptions.None);
				if (arg.Length == 0) continue;
				// ToLower lets keys match in any case; for example "/ServerName=db1" sets
				// ServerName.
				string key = arg[0].ToLower();

				// Help keys are checked before the value test, so "help" needs no value and
				// "/help=x" also counts; console logging can still be turned off by a later
				// "/consolelog=n".
				if (key == "?" || key == "help" || key == "/help") { HelpFlag = true; LogToConsoleFlag = true; continue; }

				// An argument with no '=' or nothing after it, such as "/dbname=", is ignored, so
				// the property keeps its earlier or default value.
				if (arg.Length <= 1 || arg[1].Length == 0) continue;
				string value = arg[1];

				switch (key)
				{
					case "/servername": this.ServerName = value; break;
					case "/logintrustedauth": this.LoginTrustedAuthFlag = ParseBoolean(value); break;
					case "/loginusername": this.LoginUserName = value; break;
					case "/loginpassword": this.LoginPassword = value; break;

					case "/cfg": this.CFG = value; break;
					case "/dbname": this.DBName = value; break;
					case "/consolelog": this.LogToConsoleFlag = ParseBoolean(value); break;
					case "/overwritecfg": this.overwriteCFG = ParseBoolean(value); break;
					case "/logfilepath": this.LogFilePath = value; break;
					default: break;
				}
			}
		}

		/// <summary>
		/// Only "y" in any case, and "1" or "yes" exactly, count as true, because the last two
		/// comparisons are case-sensitive: "Y" gives true, while "YES" or "true" give false.
		/// </summary>
		private bool ParseBoolean(string value)
		{
			return System.String.Compare(value, "y", true) == 0 || System.String.Compare(value, "1") == 0 || System.String.Compare(value, "yes") == 0;
		}
	}
}
