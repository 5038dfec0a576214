/*
 * Names five risk processing modes, NONE, IMPACT, PROBABILITY, CONTROL and RESIDUAL, as static
 * strings equal to their field names.
 */
namespace ShowSessionMgr
{
	/// <summary>
	/// Descripción breve de RiskProcessingValue.
	/// </summary>
	public class RiskProcessingValue
	{
        public RiskProcessingValue()
        {
        }
        // processing
        public static string NONE = "NONE";
        public static string IMPACT = "IMPACT";
        public static string PROBABILITY = "PROBABILITY";
        public static string CONTROL = "CONTROL";
        public static string RESIDUAL = "RESIDUAL";

    }
}
