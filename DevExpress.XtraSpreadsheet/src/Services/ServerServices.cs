/*
 * Server-side service helpers: ImageResult pairs an image with the bounds it was actually rendered
 * into and is read-only after construction. SpreadsheetCommandFactoryServiceWrapper forwards
 * command creation to another factory service.
 */
namespace DevExpress.XtraSpreadsheet.Services {
	using System.Drawing;
	#region ImageResult
	public class ImageResult {
		public Image Image { get; private set; }
		public Rectangle ActualBounds { get; private set; }
		public ImageResult(Image image, Rectangle actualBounds) {
			Image = image;
			ActualBounds = actualBounds;
		}
	}
	#endregion
	#region SpreadsheetCommandFactoryServiceWrapper
	/// <summary>
	/// CreateCommand is virtual, so a subclass can handle chosen command ids itself and call the
	/// base method to fall back to the wrapped service.
	/// </summary>
	public class SpreadsheetCommandFactoryServiceWrapper : ISpreadsheetCommandFactoryService {
		readonly ISpreadsheetCommandFactoryService service;
		/// <summary>
		/// The wrapped service must not be null, because every CreateCommand call is passed on to
		/// it.
		/// </summary>
		public SpreadsheetCommandFactoryServiceWrapper(ISpreadsheetCommandFactoryService service) {
			DevExpress.Utils.Guard.ArgumentNotNull(service, "service");
			this.service = service;
		}
		[System.ComponentModel.Description("Provides access to the service interface of the wrapper.")]
		public ISpreadsheetCommandFactoryService Service { get { return service; } }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommand CreateCommand(DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId id) {
			return Service.CreateCommand(id);
		}
	}
	#endregion
}
