/*
 * Runs under installutil to prepare the installed program's folders and registry. It resolves the
 * installed assembly's folder, then applies one SDDL descriptor to its "data", "Reports" and
 * "Sessiondata" subfolders in turn, and finally creates a subkey under
 * HKEY_LOCAL_MACHINE\Software. Where access-control lists are unsupported, a folder keeps its
 * rights and a console note is written. Any other folder failure aborts installation with the
 * administration-rights message. A registry failure only shows a message box. Uninstall skips the
 * base step when no saved state is given and ignores errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;
using Microsoft.Win32;

namespace edivoteinstall
{
    [RunInstaller(true)]
    public partial class EdiVoteInstaller : Installer
    {
        /// <summary>
        /// Its {0} receives the folder name in each PlatformNotSupportedException handler.
        /// </summary>
        private const string NoAccessControl = "Access-control lists are not supported on this platform: the {0} folder keeps its rights.";
        public EdiVoteInstaller()
        {
        }

        public override void Install(System.Collections.IDictionary savedState)
        {
            // The base installer's steps run before any folder or registry change.
            base.Install(savedState);
            // This text replaces any non-platform failure, so the original exception detail is not
            // passed on.
            string message1="This program need administration rights for installation. After successfull registration, no Administration rights needed for using the product.";

            // Mono's installutil gives the installer no context: the assembly is then its own path.
            System.IO.FileInfo fi = new FileInfo(Context != null ? Context.Parameters["assemblypath"] : GetType().Assembly.Location);
            var datafolder = fi.DirectoryName;
            try
            {
                // The folder must already exist, or GetAccessControl throws and installation stops
                // with message1.
                var directoryData = Path.Combine(fi.DirectoryName, "data");
                var accessData = Directory.GetAccessControl(directoryData);
                // The descriptor holds only a DACL section, so the folder's DACL is replaced from
                // it rather than merged.
                accessData.SetSecurityDescriptorSddlForm("D:PAI(A;OICI;FA;;;SY)(A;OICI;FA;;;BA)(A;OICI;0x1301bf;;;BU)");
                Directory.SetAccessControl(directoryData, accessData);
            }
            catch (PlatformNotSupportedException)
            {
                Console.WriteLine(NoAccessControl, "data");
            }
            catch (System.Exception)
            {
                throw new System.Exception(message1);
            }
            try
            {
                // Same steps and descriptor as the data folder, so all three folders end with
                // identical rights.
                var directoryReports = Path.Combine(fi.DirectoryName, "Reports");
                var accessReports = Directory.GetAccessControl(directoryReports);
                accessReports.SetSecurityDescriptorSddlForm("D:PAI(A;OICI;FA;;;SY)(A;OICI;FA;;;BA)(A;OICI;0x1301bf;;;BU)");
                Directory.SetAccessControl(directoryReports, accessReports);
            }
            catch (PlatformNotSupportedException)
            {
                Console.WriteLine(NoAccessControl, "Reports");
            }
            catch (System.Exception)
            {
                throw new System.Exception(message1);
            }
            try
            {
                var directorySessionData = Path.Combine(fi.DirectoryName, "Sessiondata");
                var accessSessionData = Directory.GetAccessControl(directorySessionData);
                accessSessionData.SetSecurityDescriptorSddlForm("D:PAI(A;OICI;FA;;;SY)(A;OICI;FA;;;BA)(A;OICI;0x1301bf;;;BU)");
                Directory.SetAccessControl(directorySessionData, accessSessionData);
            }
            catch (PlatformNotSupportedException)
            {
                Console.WriteLine(NoAccessControl, "Sessiondata");
            }
            catch (System.Exception)
            {
                throw new System.Exception(message1);
            }
            try
            {
                // OpenSubKey with true asks for write access, which needs administration rights.
                // If it returns null, the next call throws and the handler below catches it.
                RegistryKey regKey1 = Registry.LocalMachine;
                var sds = regKey1.OpenSubKey("Software", true);
                // CreateSubKey opens the key when it already exists, so a repeated install does
                // not fail here.
                sds.CreateSubKey("Pelnevan");
            }
            catch (System.Exception ex)
            {
                // Installation continues after this box.
                MessageBox.Show("EdiVote Test Error:" + ex.Message);
            }
        }
        public override void Commit(System.Collections.IDictionary savedState)
        {
            base.Commit(savedState);
        }
        public override void Rollback(System.Collections.IDictionary savedState)
        {
            base.Rollback(savedState);
        }
        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            try
            {
                // A null state skips the base uninstall and only writes a console note.
                if (savedState == null)
                {
                    Console.WriteLine("Uninstallation Error !");
                }
                else
                {
                    base.Uninstall(savedState);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
