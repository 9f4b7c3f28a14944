/*
 * Holds the model data of an ActiveX control: class id, class name, license text, a persistence
 * style, a raw binary payload and a list of named properties, each of which may carry a font or
 * picture sub-object. Binary payloads are never null, because the constructors, field initializers
 * and setters replace null with an empty array. CopyFrom on each type makes a deep copy: byte
 * arrays are newly allocated and filled, and properties are cloned through Clone, which itself
 * calls CopyFrom. Nested fonts carry their own property lists, so copying recurses through font,
 * property and font again.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office;

namespace DevExpress.XtraSpreadsheet.Model {
	#region ActiveXControlData
	public class ActiveXControlData : IActiveXObjectPropertyOwner, ISupportsCopyFrom<ActiveXControlData> {
		byte[] binaryContent;
		public string ClassId { get; set; }
		public string ClassName { get; set; }
		public ActiveXPersistenceStyle Persistence { get; set; }
		public string License { get; set; }
		/// <summary>
		/// HasBinaryContent depends on binaryContent never being null, and it is true only for a
		/// payload of one byte or more.
		/// </summary>
		public bool HasBinaryContent {  get { return binaryContent.Length > 0; } }
		public byte[] BinaryContent {
			get { return binaryContent; }
			// A null assignment is stored as an empty array, so HasBinaryContent and CopyFrom can
			// read Length without a null check. A non-null array is kept as given, not copied, so
			// later changes the caller makes to it show through here.
			set {
				if (value != null)
					binaryContent = value;
				else
					binaryContent = new byte[0];
			}
		}
		public List<ActiveXObjectProperty> ObjectProperties { get; private set; }
		public ActiveXControlData() {
			ClassId = string.Empty;
			ClassName = string.Empty;
			License = string.Empty;
			this.binaryContent = new byte[0];
			this.ObjectProperties = new List<ActiveXObjectProperty>();
		}
		public void CopyFrom(ActiveXControlData source) {
			ClassId = source.ClassId;
			ClassName = source.ClassName;
			Persistence = source.Persistence;
			License = source.License;
			// A fresh array the size of the source's is allocated before copying, so this instance
			// never shares the source's buffer. binaryContent.Length on the next line is already
			// the new length, which equals the source's.
			this.binaryContent = new byte[source.binaryContent.Length];
			Array.Copy(source.binaryContent, this.binaryContent, binaryContent.Length);
			this.CopyObjectProperties(source);
		}
		private void CopyObjectProperties(ActiveXControlData source) {
			// The list is cleared first so that a copy replaces the existing properties instead of
			// appending to them.
			ObjectProperties.Clear();
			foreach (ActiveXObjectProperty property in source.ObjectProperties)
				ObjectProperties.Add(property.Clone());
		}
	}
	#endregion
	#region ActiveXObjectProperty
	public class ActiveXObjectProperty : ISupportsCopyFrom<ActiveXObjectProperty>, ICloneable<ActiveXObjectProperty> {
		ActiveXFontObject font;
		ActiveXPictureObject picture;
		public string Name { get; set; }
		public string Value { get; set; }
		public bool HasFont { get { return font != null; } }
		/// <summary>
		/// Reading Font creates the font on first access, after which HasFont is true. Use HasFont
		/// to test for presence without creating one.
		/// </summary>
		public ActiveXFontObject Font { get { return font ?? (font = new ActiveXFontObject()); } }
		public bool HasPicture { get { return picture != null; } }
		public ActiveXPictureObject Picture { get { return picture ?? (picture = new ActiveXPictureObject()); } }
		public void CopyFrom(ActiveXObjectProperty source) {
			Name = source.Name;
			Value = source.Value;
			// The Font getter creates an empty font if there is none and then copies into it. When
			// the source has no font, the field is reset to null so that HasFont matches the
			// source.
			if (source.HasFont)
				Font.CopyFrom(source.Font);
			else
				font = null;
			if (source.HasPicture)
				Picture.CopyFrom(source.Picture);
			else
				picture = null;
		}
		#region ICloneable<ActiveXObjectProperty> Members
		/// <summary>
		/// Builds an empty instance and fills it with CopyFrom, so the clone's font and picture are
		/// separate objects from this one's.
		/// </summary>
		public ActiveXObjectProperty Clone() {
			ActiveXObjectProperty result = new ActiveXObjectProperty();
			result.CopyFrom(this);
			return result;
		}
		#endregion
	}
	#endregion
	#region ActiveXFontObject
	public class ActiveXFontObject : IActiveXObjectPropertyOwner, ISupportsCopyFrom<ActiveXFontObject> {
		byte[] binaryContent;
		public ActiveXFontObject() {
			this.ObjectProperties = new List<ActiveXObjectProperty>();
			this.binaryContent = new byte[0];
		}
		public ActiveXPersistenceStyle Persistence { get; set; }
		public List<ActiveXObjectProperty> ObjectProperties { get; private set; }
		public bool HasBinaryContent {  get { return binaryContent.Length > 0; } }
		public byte[] BinaryContent {
			get { return binaryContent; }
			set {
				if (value != null)
					binaryContent = value;
				else
					binaryContent = new byte[0];
			}
		}
		/// <summary>
		/// Follows the same deep-copy rules as ActiveXControlData.CopyFrom: it allocates a new byte
		/// array and refills the cleared property list with clones.
		/// </summary>
		public void CopyFrom(ActiveXFontObject source) {
			Persistence = source.Persistence;
			this.binaryContent = new byte[source.binaryContent.Length];
			Array.Copy(source.binaryContent, this.binaryContent, binaryContent.Length);
			this.ObjectProperties.Clear();
			foreach (ActiveXObjectProperty property in source.ObjectProperties)
				this.ObjectProperties.Add(property.Clone());
		}
	}
	#endregion
	#region ActiveXPictureObject
	public class ActiveXPictureObject : ISupportsCopyFrom<ActiveXPictureObject> {
		/// <summary>
		/// The field starts as an empty array, which keeps the same non-null rule the other types
		/// keep in their constructors.
		/// </summary>
		byte[] binaryContent = new byte[0];
		public bool HasBinaryContent {  get { return binaryContent.Length > 0; } }
		public byte[] BinaryContent {
			get { return binaryContent; }
			set {
				if (value != null)
					binaryContent = value;
				else
					binaryContent = new byte[0];
			}
		}
		/// <summary>
		/// Only the payload is copied. It goes into a new array, so the two pictures never share
		/// bytes.
		/// </summary>
		public void CopyFrom(ActiveXPictureObject source) {
			this.binaryContent = new byte[source.binaryContent.Length];
			Array.Copy(source.binaryContent, this.binaryContent, binaryContent.Length);
		}
	}
	#endregion
}
