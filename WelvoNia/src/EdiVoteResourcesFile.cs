/*
 * Exposes four strings from the embedded resource set WelvoNia.EdiVoteResourcesFile as static
 * properties. These properties go through a lazily created, cached ResourceManager that resolves
 * by the current UI culture.
 */
namespace WelvoNia
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    internal class EdiVoteResourcesFile
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name differs from EdiVoteRes, so the two classes read separate
                    // resource files from the same assembly.
                    resourceMan = new global::System.Resources.ResourceManager("WelvoNia.EdiVoteResourcesFile", typeof(EdiVoteResourcesFile).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Keys here are upper case and must match the resource entries exactly.
        /// </summary>
        internal static string CONVERTALREADYDONE
        {
            get { return ResourceManager.GetString("CONVERTALREADYDONE"); }
        }

        internal static string CONVERTIMPOSSIBLE
        {
            get { return ResourceManager.GetString("CONVERTIMPOSSIBLE"); }
        }

        internal static string MORETHANONEANSWER
        {
            get { return ResourceManager.GetString("MORETHANONEANSWER"); }
        }

        internal static string MORETHANONEQUESTION
        {
            get { return ResourceManager.GetString("MORETHANONEQUESTION"); }
        }
    }
}
