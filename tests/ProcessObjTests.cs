/*
 * Checks that ProcessObj.ProcessStart launches a real executable and that a failed launch reaches
 * the caller as a Win32Exception.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Xunit;

namespace LordeTec.Tests
{
    public class ProcessObjTests
    {
        [Fact]
        [System.Runtime.Versioning.UnsupportedOSPlatform("windows")]
        public void StartsProgram()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string script = Path.Combine(dir, "run.sh"), marker = Path.Combine(dir, "marker");
            File.WriteAllText(script, "#!/bin/sh\ntouch \"" + marker + "\"\n");
            // The new file has no execute bit, so without this step the launch would fail.
            File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            ProcessObj process = new ProcessObj();

            Assert.True(process.ProcessStart(script, 0, true));
            process.Dispose();

            // The script runs independently of the test, so the marker is polled for up to 50 ×
            // 100 ms, about five seconds.
            for (int i = 0; i < 50 && !File.Exists(marker); i++) Thread.Sleep(100);
            Assert.True(File.Exists(marker));
        }

        [Fact]
        public void MissingProgramThrows()
        {
            ProcessObj process = new ProcessObj();
            Assert.Throws<Win32Exception>(() => process.ProcessStart("/no/such/program", 3, false));
        }
    }
}
