using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renvivik.ConfigTools.Tests
{
    /// <summary>
    /// The config file creator's command line (CreateConfigCommandLine), run through its Main.
    /// </summary>
    public class CommandLineTests
    {
        private static string RunMain(params string[] args)
        {
            var old = Console.Out;
            var sw = new StringWriter();
            Console.SetOut(sw);
            try
            {
                Assert.Equal(-1, CreateConfigCommandLine.Program.Main(args));
            }
            finally
            {
                Console.SetOut(old);
            }
            return sw.ToString();
        }

        [Fact]
        public void NoArgumentsPrintsHelp()
        {
            var output = RunMain();
            Assert.Contains("Renvivik Create Config Console Application", output);
            Assert.Contains("/SERVERNAME={SERVERNAME}", output);
            Assert.Contains("/LOGFILEPATH={LOGFILEPATH}", output);
        }

        [Fact]
        public void HelpWithConsoleLoggingOffPrintsNothing()
        {
            // The console flag given after help switches logging off again, so help is silent.
            Assert.Equal("", RunMain("/help", "/consolelog=N"));
        }
    }
}
