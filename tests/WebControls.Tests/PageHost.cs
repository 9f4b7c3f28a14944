using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;

namespace WebControls.Tests
{
	/// <summary>
	/// Runs a Page through System.Web in this process: a SimpleWorkerRequest carries a GET or a form POST
	/// (the page's own hidden fields sent back), and the page's HTML comes back.
	/// </summary>
	public static class PageHost
	{
		class Request : SimpleWorkerRequest
		{
			readonly byte[] body;
			public Request(string page, string query, TextWriter output, byte[] body)
				: base("/", AppDomain.CurrentDomain.BaseDirectory, page, query, output) { this.body = body; }
			public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
			public override string GetKnownRequestHeader(int index)
			{
				if (body != null && index == HeaderContentType) return "application/x-www-form-urlencoded";
				if (body != null && index == HeaderContentLength) return body.Length.ToString();
				return base.GetKnownRequestHeader(index);
			}
			public override byte[] GetPreloadedEntityBody() { return body; }
			public override string MapPath(string virtualPath)
			{
				string dir = AppDomain.CurrentDomain.BaseDirectory;
				return Path.Combine(dir, (virtualPath ?? "").TrimStart('/').Replace('/', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar);
			}
			public override int GetPreloadedEntityBodyLength() { return body == null ? 0 : body.Length; }
			public override bool IsEntireEntityBodyIsPreloaded() { return true; }
			public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
		}

		static PageHost()
		{
			// Make this app domain look like an ASP.NET application rooted at the test's folder
			// (what the hosting layer sets up when it creates an application domain).
			var domain = AppDomain.CurrentDomain;
			string dir = domain.BaseDirectory.TrimEnd('/', '\\') + "/";
			domain.SetData(".appDomain", "*");
			domain.SetData(".appPath", dir);
			domain.SetData(".appVPath", "/");
			domain.SetData(".appId", "WebControlsTests");
			domain.SetData(".domainId", "WebControlsTests");
			domain.SetData(".hostingVirtualPath", "/");
			domain.SetData(".hostingInstallDir", System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory());
		}

		public static string Run(Page page, IDictionary<string, string> form = null)
		{
			var output = new StringWriter();
			byte[] body = form == null ? null : Encoding.UTF8.GetBytes(string.Join("&", form.Select(p => HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(p.Value))));
			var context = new HttpContext(new Request("test.aspx", "", output, body));
			HttpContext.Current = context;
			try
			{
				page.ProcessRequest(context);
				context.Response.Flush();
			}
			finally
			{
				HttpContext.Current = null;
			}
			return output.ToString();
		}

		/// <summary>The hidden fields (__VIEWSTATE, __EVENTVALIDATION, ...) of a rendered page.</summary>
		public static Dictionary<string, string> HiddenFields(string html)
		{
			var fields = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>"))
			{
				var name = Regex.Match(m.Value, "name=\"([^\"]*)\"");
				var value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
				if (name.Success) fields[HttpUtility.HtmlDecode(name.Groups[1].Value)] = value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : "";
			}
			return fields;
		}
	}
}
