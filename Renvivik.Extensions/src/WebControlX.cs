/*
 * Adds a CSS class to a web control and optionally to its descendants through IGetWebControls,
 * which yields only direct WebControl children, so other child controls and everything beneath
 * them are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Renvivik.Extensions;

namespace Renvivik.Extensions
{
	public static class WebControlX
	{
		/// <summary>
		/// Only WebControls are processed, others are ignored as it is not capable of carrying CSS Class
		/// </summary>
		/// <param name="aWebControl"></param>
		/// <returns></returns>
		public static List<System.Web.UI.WebControls.WebControl> IGetWebControls( this System.Web.UI.WebControls.WebControl aWebControl )
		{
			// A control with no children gives null rather than an empty list.
			if( !aWebControl.HasControls() )
				return null;

			var ret = new List<System.Web.UI.WebControls.WebControl>();
			foreach( var control in aWebControl.Controls )
			{
				if( control is System.Web.UI.WebControls.WebControl )
					ret.Add( control as System.Web.UI.WebControls.WebControl );
			}

			return ret;
		}

		public static void IAddCssClass( this System.Web.UI.WebControls.WebControl webControl, string cssClass, bool recursiveFlag )
		{
			cssClass = cssClass.ITrim();
			if( webControl == null ) return;
			if( webControl.CssClass == null ) return;
			// This is a substring test, so "btn" counts as present in "btn-primary", and returning
			// here also skips the whole subtree.
			if( webControl.CssClass.Contains( cssClass ) ) return;

			// An empty class with cssClass "x" becomes " x", with a leading space.
			webControl.CssClass = webControl.CssClass + " " + cssClass;

			if( !recursiveFlag ) return;
			var webControls = IGetWebControls( webControl );
			if( webControls == null )
				return;

			if( webControls.Count <= 0 )
				return;

			foreach( var childWebControl in webControls )
			{
				IAddCssClass( childWebControl, cssClass, recursiveFlag );
			}
		}
	}
}
