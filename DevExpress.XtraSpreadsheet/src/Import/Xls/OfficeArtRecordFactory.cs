/*
 * Maps record type codes to part types and builds each part by reflection, calling a static
 * FromStream on the mapped type. The base table covers the shared shape parts. The sheet, chart
 * and header/footer factories each add their own client anchor type for code 0xF010. An unmapped
 * code, a type with no matching static FromStream, or any exception while reading gives null, so
 * the caller skips the record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DevExpress.Office.Utils;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public abstract class OfficeArtRecordFactoryBase : IOfficeArtRecordFactory {
		readonly Dictionary<int, Type> products;
		protected OfficeArtRecordFactoryBase() {
			products = new Dictionary<int, Type>();
			// Initialize is virtual and runs inside the base constructor, so overrides run before
			// the subclass constructor body and cannot rely on subclass fields.
			Initialize();
		}
		protected virtual void Initialize() {
			AddProduct(0xF009, typeof(OfficeArtShapeGroupCoordinateSystem));
			AddProduct(0xF00A, typeof(OfficeArtShapeRecord));
			AddProduct(0xF00B, typeof(OfficeArtProperties));
			AddProduct(0xF122, typeof(OfficeArtTertiaryProperties));
			AddProduct(0xF011, typeof(OfficeArtClientData));
			AddProduct(0xF00D, typeof(OfficeArtClientTextbox));
			AddProduct(0xF00F, typeof(OfficeArtChildAnchor));
		}
		protected void AddProduct(int typeCode, Type prodType) {
			// Dictionary.Add throws on a repeated code, so each code can be registered only once
			// per factory.
			products.Add(typeCode, prodType);
		}
		public OfficeDrawingPartBase Create(BinaryReader reader, OfficeArtRecordHeader header, XlsContentBuilder contentBuilder) {
			Guard.ArgumentNotNull(reader, "reader");
			Guard.ArgumentNotNull(header, "header");
			try {
				if (!products.ContainsKey(header.TypeCode))
					return null;
				Type instanceType = products[header.TypeCode];
				// Overloads are tried in this order: (reader, header), then (reader, content
				// builder), then (reader); the first static match is used.
				MethodInfo fromStreamMethod = instanceType.GetMethod("FromStream", new Type[] { typeof(BinaryReader), typeof(OfficeArtRecordHeader) });
				if (fromStreamMethod != null && fromStreamMethod.IsStatic)
					return fromStreamMethod.Invoke(null, new object[] { reader, header }) as OfficeDrawingPartBase;
				fromStreamMethod = instanceType.GetMethod("FromStream", new Type[] { typeof(BinaryReader), typeof(XlsContentBuilder) });
				if (fromStreamMethod != null && fromStreamMethod.IsStatic)
					return fromStreamMethod.Invoke(null, new object[] { reader, contentBuilder }) as OfficeDrawingPartBase;
				fromStreamMethod = instanceType.GetMethod("FromStream", new Type[] { typeof(BinaryReader) });
				if (fromStreamMethod != null && fromStreamMethod.IsStatic)
					return fromStreamMethod.Invoke(null, new object[] { reader }) as OfficeDrawingPartBase;
			} catch {
			}
			return null;
		}
	}
	public class OfficeArtRecordFactorySheet : OfficeArtRecordFactoryBase {
		#region Ctors
		public OfficeArtRecordFactorySheet() { }
		#endregion
		protected override void Initialize() {
			base.Initialize();
			AddProduct(0xF010, typeof(OfficeArtClientAnchorSheet));
		}
	}
	public class OfficeArtRecordFactoryChart : OfficeArtRecordFactoryBase {
		#region Ctors
		public OfficeArtRecordFactoryChart() { }
		#endregion
		protected override void Initialize() {
			base.Initialize();
			AddProduct(0xF010, typeof(OfficeArtClientAnchorChart));
		}
	}
	public class OfficeArtRecordFactoryHeaderFooter : OfficeArtRecordFactoryBase {
		#region Ctors
		public OfficeArtRecordFactoryHeaderFooter() { }
		#endregion
		protected override void Initialize() {
			base.Initialize();
			AddProduct(0xF010, typeof(OfficeArtClientAnchorHeaderFooter));
		}
	}
}
