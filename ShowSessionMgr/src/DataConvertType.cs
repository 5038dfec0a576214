/*
 * Names three data conversion kinds, numbered 1 to 3; default zero matches none.
 */
namespace ShowSessionMgr
{
    public enum DataConvertType
    {
        EXCEL = 1, // 00000001
        XML = 2, // 00000010
        CSV = 3 // 00000011
    }
}
