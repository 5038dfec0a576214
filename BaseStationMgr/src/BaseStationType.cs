/*
 * Lists hardware and simulated station kinds; members take implicit values counting up from zero
 * in declared order.
 */
namespace BaseStationMgr
{
    public enum BaseStationType
    {
        // FW:
        G2, 
        G3, 
        IQ, 
        SR,
        RANDOM,
        KEYBOARD,
        REPLYINTERACT,
        MERIDIA,
        ENGAGE,
        INFOMANTIS,
        BLACKBOX,
        REPLYLEAF,
        ATIVA
    }
}
