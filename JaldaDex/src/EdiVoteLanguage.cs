/*
 * Reads a culture tag from a text file in the given folder and turns it into a CultureInfo cached
 * in a static field. Apply then sets that culture as the calling thread's culture and UI culture.
 * Apply fills the cache only when it is empty, and SetLanguage rewrites the file and empties the
 * cache. An unreadable file, or a tag CultureInfo rejects, falls back to en-US.
 */
using JaldaDex;
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace JaldaDex
{
    public class EdiVoteLanguage
    {
        private static CultureInfo ci = null;
        private static string filename = "EdiVoteLanguage.txt";
        private static readonly EdiLogger logger = new EdiLogger(typeof(EdiVoteLanguage).Namespace, "EdiVoteLanguage");

        public static void Apply(string path)
        {
            // The path is used only while the cache is empty, so a later call with another folder
            // keeps the earlier culture.
            if (ci == null)
            {
                GetCultureInfo(path);
            }
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
        }

        public static string GetLanguage(string path)
        {
            try
            {
                return File.ReadAllText(Path.Combine(path, filename)).Trim();
            }
            catch (Exception e)
            {
                logger.ErrorException("GetCultureInfo", e);
                return null;
            }
        }

        public static void SetLanguage(string path, string lang)
        {
            File.WriteAllText(Path.Combine(path, filename), lang);
            // Only empties the cache; the current thread keeps its culture until Apply runs again.
            ci = null;
        }

        private static CultureInfo GetCultureInfo(string path)
        {
            try
            {
                string language = GetLanguage(path);
                if (language == null)
                {
                    ci = new CultureInfo("en-US");
                }
                else
                {
                    ci = new CultureInfo(language);
                }
                return ci;
            }
            catch (Exception e)
            {
                logger.ErrorException("GetCultureInfo", e);
                ci = new CultureInfo("en-US");
                return ci;
            }
        }
    }
}
