/*
 * Looks up message strings by key in the WelvoNia.PelraTiaRes resources embedded in this assembly,
 * through one ResourceManager that is made on first use and then reused by every property.
 */
namespace WelvoNia
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    internal class PelraTiaRes
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The check is not locked, so two threads on first use may each build a manager;
                // the last one stored is kept.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("WelvoNia.PelraTiaRes", typeof(PelraTiaRes).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string ANSWERALREADYEXISTS
        {
            // GetString uses the current UI culture and gives null for a missing key.
            get { return ResourceManager.GetString("ANSWERALREADYEXISTS"); }
        }

        internal static string MSGTITLE
        {
            get { return ResourceManager.GetString("MSGTITLE"); }
        }

        internal static string SPEEDSCORINGVALUEBADFORMAT
        {
            get { return ResourceManager.GetString("SPEEDSCORINGVALUEBADFORMAT"); }
        }
    }
}
