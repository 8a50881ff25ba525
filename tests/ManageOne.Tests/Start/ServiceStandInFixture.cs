using System;
using System.Diagnostics;
using ManageOne.Tests.Utils;
using Norsalia.ManageOne;

namespace ManageOne.Tests.Start
{
    // Starts the web service stand-in (stubs/manageoneservice) on a free port of 127.0.0.1 with its rate table and
    // build version 2.0.1, points the NorsaliaManageOneUrl setting at it, and stops it after the tests.
    public class ServiceStandInFixture : IDisposable
    {
        private readonly Process _server;

        public ServiceStandInFixture()
        {
            int port = new TcpPort().Number;
            ProcessStartInfo start = new ProcessStartInfo("mono", "ManageOneServiceStandIn.exe " + port + " rates.txt 2.0.1");
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            _server = Process.Start(start);
            _server.StandardOutput.ReadLine();
            SystemSettings.NorsaliaManageOneUrl = "http://127.0.0.1:" + port + "/ManageOneService.asmx";
        }

        public void Dispose()
        {
            _server.Kill();
            _server.WaitForExit();
        }
    }
}
