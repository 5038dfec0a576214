/*
 * Explicit codes 1 to 5 for five station models; no member has value zero.
 */
namespace BaseStationMgr
{
    public enum WelvaDexBaseStationTypes
    {        
        G2 = 1, 
        IQ = 2, 
        SR = 3, 
        G3 = 4,
        ATIVA = 5
    }
}
