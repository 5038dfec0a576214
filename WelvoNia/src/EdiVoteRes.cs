/*
 * Gives each string in the embedded resource set WelvoNia.EdiVoteRes a static property. Every
 * getter goes through one ResourceManager, created on first use and then cached. ResourceManager
 * looks each string up for the current thread's UI culture and falls back to the neutral resources
 * when that culture has no entry. Callers get null when a key exists in neither.
 */
namespace WelvoNia
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    internal class EdiVoteRes
    {
        /// <summary>
        /// Stays null until the ResourceManager property is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // A ReferenceEquals check against null means the manager is built once, on the
                // first read, and reused after that.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource's full name, namespace plus
                    // class. The assembly given is the one that holds this class.
                    resourceMan = new global::System.Resources.ResourceManager("WelvoNia.EdiVoteRes", typeof(EdiVoteRes).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The key is a string literal, so renaming the property does not change which entry it
        /// reads. A misspelled key yields null instead of an exception.
        /// </summary>
        internal static string Abs
        {
            get { return ResourceManager.GetString("Abs"); }
        }

        internal static string Choice
        {
            get { return ResourceManager.GetString("Choice"); }
        }

        internal static string False
        {
            get { return ResourceManager.GetString("False"); }
        }

        internal static string FileNotExists
        {
            get { return ResourceManager.GetString("FileNotExists"); }
        }

        internal static string LastRenamed
        {
            get { return ResourceManager.GetString("LastRenamed"); }
        }

        internal static string No
        {
            get { return ResourceManager.GetString("No"); }
        }

        internal static string Question
        {
            get { return ResourceManager.GetString("Question"); }
        }

        internal static string Right
        {
            get { return ResourceManager.GetString("Right"); }
        }

        internal static string RosterTemplateError
        {
            get { return ResourceManager.GetString("RosterTemplateError"); }
        }

        internal static string SameEntries
        {
            get { return ResourceManager.GetString("SameEntries"); }
        }

        /// <summary>
        /// The SlideType properties all share the same lookup pattern, one key per slide kind.
        /// Adding a slide kind means adding both a resource entry and a property like these.
        /// </summary>
        internal static string SlideTypeALPHANUMERIC
        {
            get { return ResourceManager.GetString("SlideTypeALPHANUMERIC"); }
        }

        internal static string SlideTypeBubble
        {
            get { return ResourceManager.GetString("SlideTypeBubble"); }
        }

        internal static string SlideTypeComparison
        {
            get { return ResourceManager.GetString("SlideTypeComparison"); }
        }

        internal static string SlideTypeDelegate
        {
            get { return ResourceManager.GetString("SlideTypeDelegate"); }
        }

        internal static string SlideTypeDemo
        {
            get { return ResourceManager.GetString("SlideTypeDemo"); }
        }

        internal static string SlideTypeGame
        {
            get { return ResourceManager.GetString("SlideTypeGame"); }
        }

        internal static string SlideTypeMTM
        {
            get { return ResourceManager.GetString("SlideTypeMTM"); }
        }

        internal static string SlideTypeRanking
        {
            get { return ResourceManager.GetString("SlideTypeRanking"); }
        }

        internal static string SlideTypeRating
        {
            get { return ResourceManager.GetString("SlideTypeRating"); }
        }

        internal static string SlideTypeStandard
        {
            get { return ResourceManager.GetString("SlideTypeStandard"); }
        }

        internal static string SlideTypeTeamGame
        {
            get { return ResourceManager.GetString("SlideTypeTeamGame"); }
        }

        internal static string SlideTypeTexting
        {
            get { return ResourceManager.GetString("SlideTypeTexting"); }
        }

        /// <summary>
        /// One key names the combined yes/no/abstain slide type. The separate Yes, No and Abs
        /// entries hold the single answer labels.
        /// </summary>
        internal static string SlideTypeYesNoAbs
        {
            get { return ResourceManager.GetString("SlideTypeYesNoAbs"); }
        }

        internal static string TemplateBadFormat
        {
            get { return ResourceManager.GetString("TemplateBadFormat"); }
        }

        internal static string TemplateRosterError
        {
            get { return ResourceManager.GetString("TemplateRosterError"); }
        }

        internal static string True
        {
            get { return ResourceManager.GetString("True"); }
        }

        internal static string Wrong
        {
            get { return ResourceManager.GetString("Wrong"); }
        }

        internal static string Yes
        {
            get { return ResourceManager.GetString("Yes"); }
        }
    }
}
