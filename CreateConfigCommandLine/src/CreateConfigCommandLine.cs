/*
 * Parses the command-line arguments into a parameter model, then takes one of two paths: it prints
 * the option help and returns -1, or it echoes the parameters to the console and returns the
 * result of the runner manager's Run. All console output passes through one gate, which the
 * model's console-log flag controls, so that flag must be read from the parsed arguments before
 * any message is written.
 */
using System;
using System.Text;
using Renvivik.Configuration.Manager;
using Renvivik.Configuration.Manager.Models;
using Renvivik.Extensions;


namespace CreateConfigCommandLine
{
    public class CreateConfigCommandLine
    {
        public int Run(string[] args)
        {
            CreateConfigPatchParameterModel configParams = new CreateConfigPatchParameterModel(args);
            // This is set first because the help text and the parameter echo below both go through
            // WriteConsoleMessage, which prints nothing unless this flag is true.
            _writeToConsoleFlag = configParams.LogToConsoleFlag;

            if (configParams.HelpFlag)
            {
                WritePatchHelpToConsole();
                // Help ends the run early, so no config work is done and -1 is returned in place
                // of the runner's result.
                return -1;
            }
            LogStartParameters(configParams);
            return _ccrm.Run(configParams);
        }

        #region Log Messages
        /// <summary>
        /// The help lines go through the console gate too, so with console logging off a help
        /// request prints nothing and still returns -1.
        /// </summary>
        private void WritePatchHelpToConsole()
        {
            StringBuilder options = new StringBuilder();
            options.AppendLine("Renvivik Create Config Console Application");
            options.AppendLine("Available options:");
            options.AppendLine("/SERVERNAME={SERVERNAME}");
            options.AppendLine("/DBName={DBName}");
            options.AppendLine("/LOGINTRUSTEDAUTH={Y/N}");
            options.AppendLine("/LOGINUSERNAME={SQLUSERNAME}");
            options.AppendLine("/LOGINPASSWORD={SQLPASSWORD}");
            options.AppendLine("/CFG={CFG}");
            options.AppendLine("/overwriteCFG={overwriteCFG}");
            options.AppendLine("/CONSOLELOG={CONSOLELOG}");
            options.AppendLine("/LOGFILEPATH={LOGFILEPATH}");
            WriteConsoleMessage(options.ToString());
        }

        private void WriteConsoleMessage(string msg)
        {
            if (_writeToConsoleFlag == false)
            {
                return;
            }
            Console.WriteLine(msg);
        }

        private void LogStartParameters(CreateConfigPatchParameterModel configParams)
        {
            WriteConsoleMessage("Create Config starting: {0}".IFormat(DateTime.Now.IToDateTimeString()));
            // The password is shown as a run of asterisks of the same length, e.g. a
            // five-character password prints as *****, so only its length is visible.
            var passwordString = new string('*', configParams.LoginPassword.Length);
            
            WriteConsoleMessage(string.Format ("ServerName: {0}", configParams.ServerName));
            WriteConsoleMessage(string.Format ("DBName: {0}", configParams.DBName));
            WriteConsoleMessage(string.Format ("LoginTrustedAuth: {0}", configParams.LoginTrustedAuthFlag));
            WriteConsoleMessage(string.Format ("LOGINUSERNAME: {0}", configParams.LoginUserName));
            WriteConsoleMessage(string.Format ("LOGINPASSWORD: {0}", passwordString));
            WriteConsoleMessage(string.Format ("CFG: {0}", configParams.CFG));
            WriteConsoleMessage(string.Format ("overwriteCFG: {0}", configParams.overwriteCFG));
            WriteConsoleMessage(string.Format ("ConsoleLog: {0}", configParams.LogToConsoleFlag));
            WriteConsoleMessage(string.Format ("LogFilePath: {0}", configParams.LogFilePath));
        }
        #endregion

        #region Member Objects
        readonly DatabaseSelectionModel _dsm = new DatabaseSelectionModel();
        bool _writeToConsoleFlag;

        CreateConfigRunnerManager _ccrm = new CreateConfigRunnerManager();
        #endregion
    }
}
