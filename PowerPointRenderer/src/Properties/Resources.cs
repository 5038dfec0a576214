/*
 * Supplies configurable strings (demographic names and texts, a number format and test-page
 * labels) looked up by key in the embedded resource set PowerPointRenderer.Properties.Resources.
 * The ResourceManager is created on first read and cached in a static field. Each property passes
 * its own name as the key, so its value comes from the current UI culture's resources each time it
 * is read.
 */
namespace PowerPointRenderer.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read; from then on every property looks up its
        /// key through this one instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // Keyed by this class's namespace and name in its own assembly; any other base
                    // name would make every GetString below fail to find its resource.
                    resourceMan = new global::System.Resources.ResourceManager("PowerPointRenderer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string DemographicAgeName
        {
            get { return ResourceManager.GetString("DemographicAgeName"); }
        }

        internal static string DemographicNameNotDefined
        {
            get { return ResourceManager.GetString("DemographicNameNotDefined"); }
        }

        internal static string DemographicSexName
        {
            get { return ResourceManager.GetString("DemographicSexName"); }
        }

        internal static string DemographicTextAge
        {
            get { return ResourceManager.GetString("DemographicTextAge"); }
        }

        internal static string DemographicTextDefault
        {
            get { return ResourceManager.GetString("DemographicTextDefault"); }
        }

        internal static string DemographicTextInput
        {
            get { return ResourceManager.GetString("DemographicTextInput"); }
        }

        internal static string DemographicTextSex
        {
            get { return ResourceManager.GetString("DemographicTextSex"); }
        }

        /// <summary>
        /// As with every property here, the key is the property name itself, so the property and
        /// its resource entry must be renamed together.
        /// </summary>
        internal static string DoubleFormat
        {
            get { return ResourceManager.GetString("DoubleFormat"); }
        }

        internal static string TestPageChannel
        {
            get { return ResourceManager.GetString("TestPageChannel"); }
        }

        internal static string TestPagePort
        {
            get { return ResourceManager.GetString("TestPagePort"); }
        }

        internal static string TestPageProduct
        {
            get { return ResourceManager.GetString("TestPageProduct"); }
        }

        internal static string TestPageSerialNum
        {
            get { return ResourceManager.GetString("TestPageSerialNum"); }
        }

        internal static string TestPageVersion
        {
            get { return ResourceManager.GetString("TestPageVersion"); }
        }
    }
}
