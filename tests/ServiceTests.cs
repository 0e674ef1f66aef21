using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Dynamics.AX.ManagedInterop;
using Xunit;

namespace AXTestService.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Read from the same assembly version that Session.CallStaticClassMethod returns, so
        /// expectations follow whatever version is built.
        /// </summary>
        private static readonly string BuildNo = typeof(Session).Assembly.GetName().Version.ToString();

        private static Process Start(string companies)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AXTestService.exe"));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            // Session.Logon accepts only companies in this comma-separated list.
            info.EnvironmentVariables["AX_COMPANIES"] = companies;
            return Process.Start(info);
        }

        [Fact]
        public void StartLogsOnOnceReadsBuildNumberTwiceAndKeepsRunning()
        {
            using (Process service = Start("DAT"))
            {
                try
                {
                    Assert.Equal("Logged on to DAT (en-us)", service.StandardOutput.ReadLine());
                    Assert.Equal("ApplicationVersion::applBuildNo = " + BuildNo, service.StandardOutput.ReadLine());
                    Assert.Equal("ApplicationVersion::applBuildNo = " + BuildNo, service.StandardOutput.ReadLine());
                    // False means the process is still running one second after the third line.
                    Assert.False(service.WaitForExit(1000));
                }
                finally
                {
                    // In finally so the service cannot outlive a failed assertion.
                    service.Kill();
                }
            }
        }

        [Fact]
        public void FailedLogonIsWrittenAndRethrown()
        {
            // "CEU" leaves DAT out, so the asserted logon to DAT throws.
            using (Process service = Start("CEU"))
            {
                string output = service.StandardOutput.ReadToEnd();
                string error = service.StandardError.ReadToEnd();
                service.WaitForExit();
                Assert.NotEqual(0, service.ExitCode);
                Assert.Contains("An error occurred in object creation or Axapta logon: Company DAT does not exist.", output);
                Assert.Contains("An error occurred in object creation or Axapta logon: {Company DAT does not exist.}", error);
            }
        }

        [Fact]
        public void GetDisplayMethodValueReturnsTheBuildNumber()
        {
            Assert.Equal(BuildNo, new CallAX().getDisplayMethodValue("CustTable", "", 4, "DAT", 0));
        }
    }
}
