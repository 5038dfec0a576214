/*
 * Runs the installer's Install and Uninstall against a fresh temporary folder holding data,
 * Reports and Sessiondata, with assemblypath pointing into that folder. Install must leave the
 * HKLM Software\Pelnevan key behind, and Uninstall is then called once with the saved state and
 * once with null, neither of which may throw.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using edivoteinstall;
using Microsoft.Win32;
using Xunit;

namespace EdiVote.Tests
{
    public class EdiVoteInstallTests
    {
        [Fact]
        public void InstallOpensTheFoldersAndCreatesTheRegistryKey()
        {
            string dir = Path.Combine(Path.GetTempPath(), "edivote-install-" + Guid.NewGuid().ToString("N"));
            foreach (string folder in new[] { "data", "Reports", "Sessiondata" })
            {
                Directory.CreateDirectory(Path.Combine(dir, folder));
            }
            EdiVoteInstaller installer = new EdiVoteInstaller();
            installer.Context = new InstallContext();
            installer.Context.Parameters["assemblypath"] = Path.Combine(dir, "edivoteinstall.dll");
            Hashtable state = new Hashtable();

            installer.Install(state);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Pelnevan"))
            {
                Assert.NotNull(key);
            }
            installer.Uninstall(state);
            installer.Uninstall(null);
        }
    }
}
