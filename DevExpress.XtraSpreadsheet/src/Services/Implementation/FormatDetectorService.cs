/*
 * Detects a spreadsheet document format from a seekable stream. It reads the first bytes and
 * compares them with known signatures. Compound binary files are checked by scanning records in
 * the workbook stream, and zip packages by reading the content types part. Any other file stream
 * is matched by its .csv or .txt extension. Every path leaves the stream positioned at its start,
 * and any exception during detection is swallowed and yields Undefined.
 */
using System;
using DevExpress.Spreadsheet;
using System.IO;
using System.Resources;
using DevExpress.Office.Utils;
using System.Collections.Generic;
using DevExpress.Utils.Zip;
using System.Xml;
using System.Linq;
using DevExpress.XtraSpreadsheet.Import.Xls;
namespace DevExpress.XtraSpreadsheet.Services.Implementation {
	public class FormatDetectorService : IFormatDetectorService {
		#region Fields
		const int maxSignatureLength = 8;
		static readonly byte[] cfbSignature = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
		static readonly byte[] zipSignature = new byte[] { 0x50, 0x4B };
		const string ctWorkbook = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
		const string ctTemplate = "application/vnd.openxmlformats-officedocument.spreadsheetml.template.main+xml";
		const string ctMacroEnabledWorkbook = "application/vnd.ms-excel.sheet.macroEnabled.main+xml";
		const string ctMacroEnabledTemplate = "application/vnd.ms-excel.template.macroEnabled.main+xml";
		#endregion
		/// <summary>
		/// Signature checks come before extension checks, so a .csv file that starts with a zip or
		/// compound signature is judged by its content.
		/// </summary>
		public DocumentFormat DetectFormat(Stream stream) {
			if(!ValidateStream(stream))
				return DocumentFormat.Undefined;
			try {
				byte[] signatureBuffer = GetSignatureBuffer(stream);
				if(CheckSignature(signatureBuffer, cfbSignature))
					return DetectCompoundFileBinaryContent(stream);
				if(CheckSignature(signatureBuffer, zipSignature))
					return DetectZippedFileContent(stream);
				if(CheckFileStreamExtension(stream, ".csv"))
					return DocumentFormat.Csv;
				if(CheckFileStreamExtension(stream, ".txt"))
					return DocumentFormat.Text;
			}
			catch {
			}
			stream.Seek(0, SeekOrigin.Begin);
			return DocumentFormat.Undefined;
		}
		/// <summary>
		/// A stream that cannot seek is rejected because detection rewinds the stream several
		/// times. An empty stream has no signature to read.
		/// </summary>
		bool ValidateStream(Stream stream) {
			if(stream == null)
				return false;
			if(!stream.CanSeek || stream.Length == 0)
				return false;
			return true;
		}
		/// <summary>
		/// At most eight bytes are read. If the stream is shorter, the rest of the buffer stays
		/// zero, so a short stream simply fails the signature checks.
		/// </summary>
		byte[] GetSignatureBuffer(Stream stream) {
			stream.Seek(0, SeekOrigin.Begin);
			byte[] buffer = new byte[maxSignatureLength];
			stream.Read(buffer, 0, buffer.Length);
			stream.Seek(0, SeekOrigin.Begin);
			return buffer;
		}
		/// <summary>
		/// Only the first signature.Length bytes are compared, which lets the two-byte zip
		/// signature share the eight-byte buffer.
		/// </summary>
		bool CheckSignature(byte[] buffer, byte[] signature) {
			for(int i = 0; i < signature.Length; i++) {
				if(buffer[i] != signature[i])
					return false;
			}
			return true;
		}
		/// <summary>
		/// Uses the first archive entry whose name contains "[Content_Types].xml". Backslashes are
		/// normalised to forward slashes, and the finally block rewinds even when the archive
		/// cannot be opened.
		/// </summary>
		DocumentFormat DetectZippedFileContent(Stream stream) {
			stream.Seek(0, SeekOrigin.Begin);
			try {
				InternalZipFileCollection zipFileCollection = InternalZipArchive.Open(stream);
				stream.Seek(0, SeekOrigin.Begin);
				foreach (InternalZipFile zipFile in zipFileCollection) {
					if(zipFile.FileName.Contains("[Content_Types].xml")) {
						PackageFile packageFile = new PackageFile(zipFile.FileName.Replace('\\', '/'), zipFile.FileDataStream, (int)zipFile.UncompressedSize);
						return DetectContentType(packageFile);
					}
				}
				return DocumentFormat.Undefined;
			} finally {
				stream.Seek(0, SeekOrigin.Begin);
			}
		}
		#region Detect amending content type
		/// <summary>
		/// The part is copied into memory so it can be parsed twice: first by Override entries,
		/// then by Default entries if the first pass found nothing.
		/// </summary>
		DocumentFormat DetectContentType(PackageFile packageFile) {
			using(MemoryStream ms = new MemoryStream()) {
				packageFile.Stream.CopyTo(ms);
				DocumentFormat format = DetectContentTypeByOverrides(ms);
				if(format == DocumentFormat.Undefined)
					format = DetectContentTypeByDefaults(ms);
				return format;
			}
		}
		/// <summary>
		/// Only the first Override whose PartName is "/xl/workbook.xml" decides the result. An
		/// unknown content type there returns Undefined, and the caller then tries the defaults.
		/// </summary>
		DocumentFormat DetectContentTypeByOverrides(Stream stream) {
			stream.Position = 0;
			XmlReader reader = XmlReader.Create(stream);
			if(reader != null) {
				while(reader.ReadToFollowing("Override")) {
					string attribute = reader.GetAttribute("PartName");
					if(attribute == "/xl/workbook.xml") {
						string contentType = reader.GetAttribute("ContentType");
						if(contentType == ctWorkbook) {
							return DocumentFormat.Xlsx;
						}
						else if(contentType == ctTemplate) {
							return DocumentFormat.Xltx;
						}
						else if(contentType == ctMacroEnabledWorkbook) {
							return DocumentFormat.Xlsm;
						}
						else if(contentType == ctMacroEnabledTemplate) {
							return DocumentFormat.Xltm;
						}
						else
							return DocumentFormat.Undefined;
					}
				}
			}
			return DocumentFormat.Undefined;
		}
		/// <summary>
		/// Looks at the first Default entry for the "xml" extension, using the same four
		/// content-type mappings as the overrides pass.
		/// </summary>
		DocumentFormat DetectContentTypeByDefaults(Stream stream) {
			stream.Position = 0;
			XmlReader reader = XmlReader.Create(stream);
			if(reader != null) {
				while(reader.ReadToFollowing("Default")) {
					string attribute = reader.GetAttribute("Extension");
					if(attribute == "xml") {
						string contentType = reader.GetAttribute("ContentType");
						if(contentType == ctWorkbook) {
							return DocumentFormat.Xlsx;
						}
						else if(contentType == ctTemplate) {
							return DocumentFormat.Xltx;
						}
						else if(contentType == ctMacroEnabledWorkbook) {
							return DocumentFormat.Xlsm;
						}
						else if(contentType == ctMacroEnabledTemplate) {
							return DocumentFormat.Xltm;
						}
						else
							return DocumentFormat.Undefined;
					}
				}
			}
			return DocumentFormat.Undefined;
		}
		#endregion
		/// <summary>
		/// Looks for the workbook stream first and falls back to the book stream. If neither
		/// exists, the result is Undefined.
		/// </summary>
		DocumentFormat DetectCompoundFileBinaryContent(Stream stream) {
			stream.Seek(0, SeekOrigin.Begin);
			try {
				using(PackageFileReader reader = new PackageFileReader(stream, true)) {
					BinaryReader packageFile = reader.GetCachedPackageFileReader(XlsStreams.WorkbookStreamName);
					if(packageFile == null) {
						packageFile = reader.GetCachedPackageFileReader(XlsStreams.BookStreamName);
						if(packageFile == null)
							return DocumentFormat.Undefined;
					}
					return DetectContentType(packageFile);
				}
			} finally {
				stream.Seek(0, SeekOrigin.Begin);
			}
		}
		/// <summary>
		/// Walks records of a 16-bit type code followed by a 16-bit length. Type code 10 returns
		/// Xls and 96 returns Xlt. Any other record is skipped by its length, so a record of type 9
		/// with length 16 moves 16 bytes on. A length outside 0..8224 ends the scan as Undefined,
		/// and a stream that ends without either code counts as Xls.
		/// </summary>
		DocumentFormat DetectContentType(BinaryReader reader) {
			while(reader.BaseStream.Position < reader.BaseStream.Length) {
				short typeCode = reader.ReadInt16();
				if(typeCode == 10)
					return DocumentFormat.Xls;
				if(typeCode == 96)
					return DocumentFormat.Xlt;
				short recordDataLength = reader.ReadInt16();
				if(recordDataLength < 0 || recordDataLength > 8224)
					return DocumentFormat.Undefined;
				if(recordDataLength > 0)
					reader.BaseStream.Seek(recordDataLength, SeekOrigin.Current);
			}
			return DocumentFormat.Xls;
		}
		/// <summary>
		/// Only FileStream instances have a name to check. The comparison ignores case under the
		/// current culture, so ".CSV" matches ".csv".
		/// </summary>
		bool CheckFileStreamExtension(Stream stream, string extension) {
			FileStream fileStream = stream as FileStream;
			if(fileStream == null)
				return false;
			string fileExtension = Path.GetExtension(fileStream.Name);
			return String.Compare(extension, fileExtension, StringComparison.CurrentCultureIgnoreCase) == 0;
		}
	}
}
