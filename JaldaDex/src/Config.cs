using System;
using System.IO;

namespace JaldaDex
{
    /// <summary>
    /// The program's settings shared by every part: the renderer and the folders. The program's
    /// start calls setDirectories and setRenderer. Each folder ends with a separator, because the
    /// parts append file names to it.
    /// </summary>
    public static class Config
    {
        private static EdiVoteRendererInterface renderer;
        private static string lastSessionName;

        public static string DataDirectory { get; private set; }
        public static string SessionDirectory { get; private set; }
        public static string PersonalDirectory { get; private set; }
        public static string PersonalSoundDirectory { get; private set; }
        public static string TemplateDirectory { get; private set; }

        public static string SessionFile { get { return "Session.xls"; } }
        public static string SessionXmlFile { get { return "Session.xml"; } }
        public static string HotKeyFile { get { return "HotKeys.xml"; } }
        public static string DefaultHotKeyFile { get { return "DefaultHotKeys.xml"; } }
        public static string ReportTypeFile { get { return "ReportTypes.xml"; } }
        public static bool DemoMode { get { return false; } }

        static Config()
        {
            setDirectories(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// The folders under the program's folder, as the installer names them: data and
        /// Sessiondata.
        /// </summary>
        public static void setDirectories(string programDirectory)
        {
            PersonalDirectory = WithSeparator(programDirectory);
            DataDirectory = WithSeparator(Path.Combine(programDirectory, "data"));
            SessionDirectory = WithSeparator(Path.Combine(programDirectory, "Sessiondata"));
            PersonalSoundDirectory = WithSeparator(Path.Combine(DataDirectory, "Sounds"));
            TemplateDirectory = WithSeparator(Path.Combine(DataDirectory, "Templates"));
            lastSessionName = null;
        }

        private static string WithSeparator(string directory)
        {
            return directory.EndsWith(Path.DirectorySeparatorChar.ToString()) ? directory : directory + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The session last opened or saved, kept in the data folder for the next start.
        /// </summary>
        public static string LastSessionName
        {
            get
            {
                string file = DataDirectory + "LastSession.txt";
                if (lastSessionName == null && File.Exists(file))
                {
                    lastSessionName = File.ReadAllText(file).Trim();
                }
                return lastSessionName;
            }
            set
            {
                lastSessionName = value;
                try
                {
                    File.WriteAllText(DataDirectory + "LastSession.txt", value ?? "");
                }
                catch (IOException)
                {
                }
            }
        }

        public static void setRenderer(EdiVoteRendererInterface value)
        {
            renderer = value;
        }

        public static EdiVoteRendererInterface getRenderer()
        {
            return renderer;
        }
    }
}
