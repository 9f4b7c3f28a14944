/*
 * Checks that Recaptcha.Authenticate finishes while the calling thread blocks on it under a
 * synchronization context that never runs posted work, as a request thread waiting for the result
 * would. A loopback HttpListener stands in for the verify address and answers with success.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Renvivik.Utilities;
using Xunit;

namespace Manager.Tests
{
    /// <summary>The recaptcha check the login page waits for, against a local stand-in of the verify address.</summary>
    public class RecaptchaTests
    {
        /// <summary>A request thread's context, as ASP.NET's: what is posted to it runs only once that thread is free again.</summary>
        private class RequestContext : SynchronizationContext
        {
            /// <summary>
            /// Posted callbacks are only collected. Nothing here drains this list, so any
            /// continuation posted back to this context never runs.
            /// </summary>
            public readonly List<Action> Queued = new List<Action>();
            /// <summary>
            /// Locked because posts can come from pool threads while the test thread is blocked.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) { lock (Queued) Queued.Add(() => d(state)); }
        }

        [Fact]
        public void VerifyingFinishesWhileTheRequestThreadWaitsForIt()
        {
            // Binding to port 0 lets the system pick a free port. The probe is stopped so the
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                listener.BeginGetContext(ar =>
                {
                    var ctx = listener.EndGetContext(ar);
                    var body = Encoding.UTF8.GetBytes("{\"success\":true}");
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }, null);
                var previous = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(new RequestContext());
                try
                {
                    var task = new Recaptcha().Authenticate("key", "answer", "http://127.0.0.1:" + port + "/siteverify");
                    Assert.True(task.Wait(TimeSpan.FromSeconds(10)), "the check waits for the request thread that waits for it");
                    Assert.True(task.Result.Success);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
            }
        }
    }
}
