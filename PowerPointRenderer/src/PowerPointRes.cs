/*
 * Supplies named strings from the embedded resource set PowerPointRenderer.PowerPointRes, with one
 * static property per key. The ResourceManager is built on first use and kept in a static field.
 * Each property asks it for its own key on every read, so the value follows the current UI culture
 * at that moment.
 */
namespace PowerPointRenderer
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    internal class PowerPointRes
    {
        /// <summary>
        /// Null until the ResourceManager property first runs; after that it holds the one manager
        /// that every property reads through.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource's name in this assembly, or
                    // the lookups fail.
                    resourceMan = new global::System.Resources.ResourceManager("PowerPointRenderer.PowerPointRes", typeof(PowerPointRes).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string Answer
        {
            // The key passed is the property's own name, as for every property below, so renaming
            // a property without its resource entry breaks that lookup.
            get { return ResourceManager.GetString("Answer"); }
        }

        internal static string Average
        {
            get { return ResourceManager.GetString("Average"); }
        }

        internal static string Correct
        {
            get { return ResourceManager.GetString("Correct"); }
        }

        internal static string CrossTabulation
        {
            get { return ResourceManager.GetString("CrossTabulation"); }
        }

        internal static string NonVotes
        {
            get { return ResourceManager.GetString("NonVotes"); }
        }

        internal static string ReceivedVotes
        {
            get { return ResourceManager.GetString("ReceivedVotes"); }
        }

        internal static string Score
        {
            get { return ResourceManager.GetString("Score"); }
        }

        internal static string StdDeviation
        {
            get { return ResourceManager.GetString("StdDeviation"); }
        }

        internal static string Timestamp
        {
            get { return ResourceManager.GetString("Timestamp"); }
        }

        internal static string Variance
        {
            get { return ResourceManager.GetString("Variance"); }
        }
    }
}
