/*
 * Database record with public fields; its type arrives as text through the private DatabaseType
 * setter and is kept as a SynDatabaseType in DbType.
 */
using Renvivik.Common;
using Renvivik.Extensions;

namespace Renvivik.Model;

public class SpsSynDatabasesRecord
{
	public string? Code;

	public string? Description;

	public string? DatabaseName;

	public decimal VersionNumber;

	public string? SchemaName;

	public string? DatabaseNameDescription;

	public SynDatabaseType DbType { get; private set; }

	private string? DatabaseType
	{
		set
		{
			// Case is ignored; Enum.Parse throws on null or on text that matches no member name or
			// number.
			DbType = (SynDatabaseType)Enum.Parse(typeof(SynDatabaseType), value, ignoreCase: true);
		}
	}
}
