/*
 * Runs the example program's entry point in-process and captures what it prints to Console. It
 * then checks the exit code and looks for specific label and value lines. Each expected line
 * includes its padding, so the spacing between label and value has to match exactly.
 */
using System;
using System.IO;
using PdfDrawingExample;
using Xunit;

namespace PdfDrawing.Tests {
	/// <summary>
	/// DevExpress.Pdf.Drawing's example runs on Mono and prints what DevExpress.Pdf.Drawing's code computed.
	/// </summary>
	public class ExampleTests {
		[Fact]
		public void ExamplePrintsWhatTheDrawingBackEndComputed() {
			// The original writer is kept so that finally restores it even if the entry point
			// throws; otherwise later output would go to the StringWriter.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			int exitCode;
			try {
				Console.SetOut(output);
				// The entry point is static, hence the null target; the cast needs an
				// int-returning Main, and an exception thrown there arrives wrapped in
				// TargetInvocationException.
				exitCode = (int)typeof(Example).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
			} finally {
				Console.SetOut(console);
			}
			string text = output.ToString();
			Assert.Equal(0, exitCode);
			// The GDI+ renderer filled the shading's triangle and left the rest of the bitmap alone.
			Assert.Contains("shading.blueCorner                   0,0,255", text);
			Assert.Contains("shading.outside                      255,255,255", text);
			Assert.Contains("palette.mapped                       255,165,0", text);
			Assert.Contains("page.cropBottomLeftOnDevice          (0, 1584)", text);
			Assert.Contains("tiles.count                          9", text);
			Assert.Contains("cache.disposedAfterPass              7", text);
			Assert.Contains("font.trueType.registered             DejaVu Sans", text);
			Assert.Contains("temp.exists                          True", text);
			// The widget list is one string, so both the names and their order must match.
			Assert.Contains("controllers                          PdfTextBasedWidget,PdfChoiceFormFieldWidget,PdfRadioButton,PdfButton,PdfCheckBox,PdfMarkup,PdfTextMarkup,PdfLink,PdfCommon", text);
			Assert.Contains("model.afterRollback                  0.75 Ann False False", text);
			Assert.Contains("dx.clipBounds                        [50 50 100 100]", text);
		}
	}
}
