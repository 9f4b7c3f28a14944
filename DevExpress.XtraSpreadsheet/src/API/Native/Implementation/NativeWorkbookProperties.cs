/*
 * Supplies two implementations of IBorderPropertiesAccessor. The style accessor returns one fixed
 * owner and border info for both read and write access. The actual accessor goes through an
 * IFormatBaseAccessor and resolves the read-only or read-write format again on every property
 * call. It also exposes the resolved ActualBorder of the read-only format.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.Utils;
	#region BorderStylePropertiesAccessor
	/// <summary>
	/// Read-only and read-write members return the same stored objects, so writes land on the
	/// instance that reads also see.
	/// </summary>
	public class BorderStylePropertiesAccessor : IBorderPropertiesAccessor {
		readonly IBatchUpdateable owner;
		readonly IBorderInfo borderInfo;
		public BorderStylePropertiesAccessor(IBatchUpdateable owner, IBorderInfo borderInfo) {
			this.owner = owner;
			this.borderInfo = borderInfo;
		}
		public IBatchUpdateable ReadOnlyOwner { get { return owner; } }
		public IBatchUpdateable ReadWriteOwner { get { return owner; } }
		public IBorderInfo ReadOnlyBorderInfo { get { return this.borderInfo; } }
		public IBorderInfo ReadWriteBorderInfo { get { return this.borderInfo; } }
	}
	#endregion BorderStylePropertiesAccessor
	#region BorderActualPropertiesAccessor
	/// <summary>
	/// Nothing is cached here: each property asks formatBaseAccessor again, so the returned objects
	/// follow whatever format it currently reports.
	/// </summary>
	public class BorderActualPropertiesAccessor : IBorderPropertiesAccessor {
		readonly IFormatBaseAccessor formatBaseAccessor;
		public BorderActualPropertiesAccessor(IFormatBaseAccessor formatBaseAccessor) {
			this.formatBaseAccessor = formatBaseAccessor;
		}
		public IBatchUpdateable ReadOnlyOwner { get { return this.formatBaseAccessor.ReadOnlyFormat; } }
		public IBatchUpdateable ReadWriteOwner { get { return this.formatBaseAccessor.ReadWriteFormat; } }
		public IBorderInfo ReadOnlyBorderInfo { get { return this.formatBaseAccessor.ReadOnlyFormat.Border; } }
		public IBorderInfo ReadWriteBorderInfo { get { return this.formatBaseAccessor.ReadWriteFormat.Border; } }
		/// <summary>
		/// Only a read-only form of the actual border is offered; changes go through
		/// ReadWriteBorderInfo.
		/// </summary>
		public IActualBorderInfo ReadOnlyActualBorderInfo { get { return this.formatBaseAccessor.ReadOnlyFormat.ActualBorder; } }
	}
	#endregion BorderActualPropertiesAccessor
}
