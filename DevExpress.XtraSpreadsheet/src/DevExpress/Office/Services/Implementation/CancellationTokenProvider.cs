/*
 * Exposes a CancellationToken through ICancellationTokenProvider, passing each member straight to
 * the wrapped token.
 */
using DevExpress.Office.Services;
using System;
using System.Threading;

namespace DevExpress.Office.Services.Implementation {
	#region CancellationTokenProvider
	public class CancellationTokenProvider : ICancellationTokenProvider {
		CancellationToken token;
		/// <summary>
		/// A default CancellationToken can never be canceled, so IsCancellationRequested stays
		/// false and registered actions never run.
		/// </summary>
		public CancellationTokenProvider() : this(new CancellationToken()) {
		}
		public CancellationTokenProvider(CancellationToken token) {
			this.token = token;
		}
		public bool IsCancellationRequested { get { return token.IsCancellationRequested; } }
		public bool CanBeCanceled { get { return token.CanBeCanceled; } }
		public void ThrowIfCancellationRequested() {
			token.ThrowIfCancellationRequested();
		}
		public CancellationTokenRegistration Register(Action action) {
			return token.Register(action);
		}
	}
	#endregion
}
