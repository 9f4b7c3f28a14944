/*
 * Parses the nested containers of a drawing: the drawing container holds a drawing record, a shape
 * group and a solver container, a shape group holds shapes and nested groups, and a shape holds
 * parts built by an IOfficeArtRecordFactory. Each container counts consumed bytes as each child's
 * length plus 8 for its header, rather than checking the stream position. The factory and content
 * builder are handed down to every nested container. The public constructors instead build a
 * default tree in Items, with a group whose topmost shape has a coordinate system and a shape
 * record.
 */
using System.IO;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	#region OfficeArtDrawingObjectsContainer
	/// <summary>
	/// A null result tells the shape container to skip that record's bytes.
	/// </summary>
	public interface IOfficeArtRecordFactory {
		OfficeDrawingPartBase Create(BinaryReader reader, OfficeArtRecordHeader header, XlsContentBuilder contentBuilder);
	}
	public class OfficeArtDrawingObjectsContainer : CompositeOfficeDrawingPartBase {
		IOfficeArtRecordFactory factory;
		XlsContentBuilder contentBuilder;
		OfficeArtFileDrawingRecord drawingData;
		OfficeArtShapeGroupContainer shapeGroup;
		OfficeArtSolverContainer solverContainer;
		/// <summary>
		/// Declared length of the children and bytes counted so far; both include 8 header bytes
		/// per child.
		/// </summary>
		int contentLength;
		int contentPosition;
		public static OfficeArtDrawingObjectsContainer FromStream(BinaryReader reader, IOfficeArtRecordFactory factory, XlsContentBuilder contentBuilder) {
			OfficeArtDrawingObjectsContainer instance = new OfficeArtDrawingObjectsContainer(factory, contentBuilder);
			instance.Read(reader);
			return instance;
		}
		/// <summary>
		/// Used only for reading: parts found are kept in the fields, and Items stays empty.
		/// </summary>
		protected OfficeArtDrawingObjectsContainer(IOfficeArtRecordFactory factory, XlsContentBuilder contentBuilder) {
			this.factory = factory;
			this.contentBuilder = contentBuilder;
		}
		/// <summary>
		/// Builds a default container with the given drawing id, its three parts kept both in
		/// fields and in Items in this order.
		/// </summary>
		public OfficeArtDrawingObjectsContainer(int drawingId) {
			this.drawingData = new OfficeArtFileDrawingRecord(drawingId);
			this.shapeGroup = new OfficeArtShapeGroupContainer();
			this.solverContainer = new OfficeArtSolverContainer();
			Items.Add(drawingData);
			Items.Add(shapeGroup);
			Items.Add(solverContainer);
		}
		#region Properties
		public override int HeaderInstanceInfo { get { return 0x0000; } }
		public override int HeaderTypeCode { get { return 0xF002; } }
		public override int HeaderVersion { get { return 0x000F; } }
		public OfficeArtFileDrawingRecord DrawingData { get { return drawingData; } }
		public OfficeArtShapeGroupContainer ShapeGroup { get { return shapeGroup; } }
		public OfficeArtSolverContainer SolverContainer { get { return solverContainer; } }
		#endregion
		protected internal void Read(BinaryReader reader) {
			OfficeArtRecordHeader header = OfficeArtRecordHeader.FromStream(reader);
			CheckHeader(header);
			contentPosition = 0;
			contentLength = header.Length;
			while (contentPosition < contentLength)
				ParseHeader(reader);
		}
		void CheckHeader(OfficeArtRecordHeader header) {
			// Version 0 is accepted as well as 0xF, unlike the drawing group container.
			if (!(header.Version == 0x0 || header.Version == HeaderVersion) || header.InstanceInfo != HeaderInstanceInfo || header.TypeCode != HeaderTypeCode)
				OfficeArtExceptions.ThrowInvalidContent();
		}
		void ParseHeader(BinaryReader reader) {
			OfficeArtRecordHeader header = OfficeArtRecordHeader.FromStream(reader);
			if (header.TypeCode == 0xF008) {
				this.drawingData = OfficeArtFileDrawingRecord.FromStream(reader, header);
			} else if (header.TypeCode == 0xF003) {
				this.shapeGroup = OfficeArtShapeGroupContainer.FromStream(reader, header, factory, contentBuilder);
			} else if (header.TypeCode == 0xF005) {
				this.solverContainer = OfficeArtSolverContainer.FromStream(reader, header);
			} else {
				reader.BaseStream.Seek(header.Length, SeekOrigin.Current);
			}
			// E.g. a child with length 24 adds 32, its content plus the 8-byte header.
			contentPosition += header.Length + 8;
		}
	}
	#endregion
	#region OfficeArtShapeGroupContainer
	/// <summary>
	/// Reads the children of a group in stream order into Items; each child must be a shape or a
	/// nested group.
	/// </summary>
	public class OfficeArtShapeGroupContainer : CompositeOfficeDrawingPartBase {
		#region Fields
		private IOfficeArtRecordFactory factory;
		private XlsContentBuilder contentBuilder;
		OfficeArtShapeContainer topmostShape;
		int contentLength;
		int contentPosition;
		#endregion
		public static OfficeArtShapeGroupContainer FromStream(BinaryReader reader, OfficeArtRecordHeader header, IOfficeArtRecordFactory factory, XlsContentBuilder contentBuilder) {
			OfficeArtShapeGroupContainer instance = new OfficeArtShapeGroupContainer(factory, contentBuilder);
			instance.Read(reader, header);
			return instance;
		}
		protected OfficeArtShapeGroupContainer(IOfficeArtRecordFactory factory, XlsContentBuilder contentBuilder) {
			this.factory = factory;
			this.contentBuilder = contentBuilder;
		}
		/// <summary>
		/// A default group holds only the topmost shape.
		/// </summary>
		public OfficeArtShapeGroupContainer() {
			this.topmostShape = OfficeArtShapeContainer.CreateTopMostShape();
			Items.Add(topmostShape);
		}
		#region Properties
		public override int HeaderInstanceInfo { get { return 0x0000; } }
		public override int HeaderTypeCode { get { return 0xF003; } }
		public override int HeaderVersion { get { return 0x000F; } }
		public OfficeArtShapeContainer TopmostShape { get { return topmostShape; } }
		#endregion
		/// <summary>
		/// The caller has already read and dispatched on the header, so no header check is made
		/// here.
		/// </summary>
		protected internal void Read(BinaryReader reader, OfficeArtRecordHeader header) {
			contentPosition = 0;
			contentLength = header.Length;
			while (contentPosition < contentLength) {
				Items.Add(ReadShapeContainer(reader));
			}
		}
		OfficeDrawingPartBase ReadShapeContainer(BinaryReader reader) {
			OfficeArtRecordHeader header = OfficeArtRecordHeader.FromStream(reader);
			// Counted before the child is parsed, since the nested FromStream consumes the child's
			// content itself.
			contentPosition += header.Length + 8;
			int typeCode = header.TypeCode;
			// Only a nested group (0xF003) or a shape (0xF004) is accepted; any other type goes to
			// ThrowInvalidContent.
			if (typeCode == 0xF003)
				return OfficeArtShapeGroupContainer.FromStream(reader, header, factory, contentBuilder);
			else if (typeCode == 0xF004)
				return OfficeArtShapeContainer.FromStream(reader, header, factory, contentBuilder);
			else OfficeArtExceptions.ThrowInvalidContent();
			return null;
		}
	}
	#endregion
	#region OfficeArtShapeContainer
	/// <summary>
	/// Keeps a shape's parts in Items in stream order; the typed properties look them up by header
	/// type code.
	/// </summary>
	public class OfficeArtShapeContainer : CompositeOfficeDrawingPartBase {
		private const int topmostShapeId = 0x400;
		private const int topmostShapeFlags = 0x0005;
		#region Fields
		XlsContentBuilder contentBuilder;
		IOfficeArtRecordFactory factory;
		int contentLength;
		int contentPosition;
		#endregion
		#region Static methods
		/// <summary>
		/// Builds the root shape of a default group: a coordinate system followed by a shape record
		/// with id 0x400 and flags 5.
		/// </summary>
		public static OfficeArtShapeContainer CreateTopMostShape() {
			OfficeArtShapeContainer result = new OfficeArtShapeContainer();
			result.Items.Add(new OfficeArtShapeGroupCoordinateSystem());
			OfficeArtShapeRecord shape = new OfficeArtShapeRecord(0x0000);
			shape.ShapeIdentifier = topmostShapeId;
			shape.Flags = topmostShapeFlags;
			result.Items.Add(shape);
			return result;
		}
		public static OfficeArtShapeContainer FromStream(BinaryReader reader, OfficeArtRecordHeader header, IOfficeArtRecordFactory factory, XlsContentBuilder contentBuilder) {
			OfficeArtShapeContainer instance = new OfficeArtShapeContainer(factory, contentBuilder);
			instance.Read(reader, header);
			return instance;
		}
		#endregion
		protected OfficeArtShapeContainer(IOfficeArtRecordFactory factory, XlsContentBuilder contentBuilder) {
			this.factory = factory;
			this.contentBuilder = contentBuilder;
		}
		public OfficeArtShapeContainer() { }
		#region Properties
		public override int HeaderInstanceInfo { get { return 0x0000; } }
		public override int HeaderTypeCode { get { return 0xF004; } }
		public override int HeaderVersion { get { return 0x000F; } }
		/// <summary>
		/// Each accessor searches Items through OfficeArtPropertiesHelper, and the as cast yields
		/// null when the part is absent or of another type.
		/// </summary>
		public OfficeArtShapeGroupCoordinateSystem CoordinateSystem { get { return FindPart(0xF009) as OfficeArtShapeGroupCoordinateSystem; } }
		public OfficeArtShapeRecord ShapeRecord { get { return FindPart(0xF00A) as OfficeArtShapeRecord; } }
		public OfficeArtProperties ArtProperties { get { return FindPart(0xF00B) as OfficeArtProperties; } }
		public OfficeArtTertiaryProperties TertiaryArtProperties { get { return FindPart(0xF122) as OfficeArtTertiaryProperties; } }
		public OfficeArtClientAnchorBase ClientAnchor { get { return FindPart(0xF010) as OfficeArtClientAnchorBase; } }
		public OfficeArtChildAnchor ChildAnchor { get { return FindPart(0xF00F) as OfficeArtChildAnchor; } }
		public OfficeArtClientData ClientData { get { return FindPart(0xF011) as OfficeArtClientData; } }
		public OfficeArtClientTextbox ClientTextbox { get { return FindPart(0xF00D) as OfficeArtClientTextbox; } }
		/// <summary>
		/// A shape with no shape record counts as not deleted.
		/// </summary>
		public bool IsDeleted {
			get {
				OfficeArtShapeRecord shape = ShapeRecord;
				return shape != null && shape.IsDeleted;
			}
		}
		/// <summary>
		/// Falls back to 0 without a shape record; ShapeName and BlipIndex below likewise fall back
		/// to an empty string and 0 when there are no properties.
		/// </summary>
		public int ShapeId {
			get {
				OfficeArtShapeRecord shape = ShapeRecord;
				return shape != null ? shape.ShapeIdentifier : 0;
			}
		}
		public string ShapeName {
			get {
				OfficeArtProperties artProperties = ArtProperties;
				return artProperties != null ? artProperties.ShapeName : string.Empty;
			}
		}
		public int BlipIndex {
			get {
				OfficeArtProperties artProperties = ArtProperties;
				return artProperties != null ? artProperties.BlipIndex : 0;
			}
		}
		#endregion
		protected internal void Read(BinaryReader reader, OfficeArtRecordHeader header) {
			contentPosition = 0;
			contentLength = header.Length;
			while (contentPosition < contentLength) {
				ParseHeader(reader);
			}
		}
		void ParseHeader(BinaryReader reader) {
			OfficeArtRecordHeader header = OfficeArtRecordHeader.FromStream(reader);
			// Counted before the factory runs, so skipped and parsed records add the same amount.
			contentPosition += header.Length + 8;
			// The factory is set only by the protected constructor used by FromStream; an instance
			// from the parameterless constructor has none.
			OfficeDrawingPartBase part = factory.Create(reader, header, contentBuilder);
			// A null part means the factory does not handle this type code, so its content is
			// skipped by length.
			if (part != null)
				Items.Add(part);
			else
				reader.BaseStream.Seek(header.Length, SeekOrigin.Current);
		}
		OfficeDrawingPartBase FindPart(int headerTypeCode) {
			return OfficeArtPropertiesHelper.FindPart(this, headerTypeCode);
		}
	}
	#endregion
}
