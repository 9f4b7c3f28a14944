/*
 * Entry point: passes the arguments to CreateConfigCommandLine and returns its exit code.
 */
namespace CreateConfigCommandLine
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var ccApp = new CreateConfigCommandLine();

            return ccApp.Run(args);
        }
    }
}
