/*
 * Holds string keys, each equal to its own field name, for criteria, question and answer numbers,
 * vote and percentage settings, calculated-cell ranges and a bar setting. The fields are static,
 * so callers read them without creating an instance.
 */
namespace ShowSessionMgr
{
	/// <summary>
	/// Descripción breve de ParamProperties.
	/// </summary>
	internal class ParamProperties
	{
		public ParamProperties()
		{
		}
        // Criteria Property
        public static string CRITERIAPROP = "CRITERIAPROP";
        public static string QUESTIONNUMPROP = "QUESTIONNUMPROP";
        public static string ANSWERNUMPROP = "ANSWERNUMPROP";
        public static string NONVOTEPROP = "NONVOTEPROP";
        public static string RIGHTVOTEPROP = "RIGHTVOTEPROP";
        public static string VOTENUMBERPROP = "VOTENUMBERPROP";
        public static string PERCENTAGENUMBERPROP = "PERCENTAGENUMBERPROP";

        /// <summary>
        /// The three CALCCELL keys sit together as a cell key plus its FROM and TO companions.
        /// </summary>
        public static string CALCCELLPROP = "CALCCELLPROP";
        public static string CALCCELLFROMPROP = "CALCCELLFROMPROP";
        public static string CALCCELLTOPROP = "CALCCELLTOPROP";

        public static string BARVERPROP = "BARVERPROP";


    }
}
