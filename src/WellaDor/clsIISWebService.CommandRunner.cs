/*
 * Runs a batch of shell commands from Source: it logs FirstCommand when not empty, runs each
 * split-out command in order through AppGlobals.DoCmd, then logs ErrorMessage when not empty.
 */
using System;
using IIS7;
namespace WellaDor
{
    public partial class clsIISWebService
    {
        /// <summary>
        /// 执行CMD命令
        /// </summary>
        private sealed partial class CommandRunner
        {
            internal void Run()
            {
                if (FirstCommand != "")
                {
                    clsIISWebService.AddLog(FirstCommand, true);
                }
                // Each character of the looked-up text counts as a separator, and empty pieces are
                // dropped, so doubled separators run nothing.
                string[] doCMD = Source.Split(StringTable.StringLookup.GetText2(3598).ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string cmd in doCMD)
                {
                    AppGlobals.DoCmd(cmd);
                }
                if (ErrorMessage != "")
                {
                    clsIISWebService.AddLog(ErrorMessage, true);
                }
            }
        }
    }
}
