/*
 * Round-trips non-ASCII text through IZip, IToBase64 and IUnzip, expecting IUnzip with no decoder
 * to read that base64.
 */
using Renvivik.Extensions;
using Xunit;

namespace Manager.Tests
{
    /// <summary>Renvivik.Extensions' StringX, which needs no database.</summary>
    public class StringXTests
    {
        [Fact]
        public void IUnzip_WithNoDecoder_ReadsTheBase64OfIZipsBytes()
        {
            Assert.Equal("Hello, gzip: \u00e6\u00f8\u00e5", "Hello, gzip: \u00e6\u00f8\u00e5".IZip().IToBase64().IUnzip());
        }
    }
}
