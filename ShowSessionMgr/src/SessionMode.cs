/*
 * Lists five session modes numbered 0 to 4, NONE being zero.
 */
namespace ShowSessionMgr
{
    public enum SessionMode
    {
        NONE = 0,
        NOSAVE = 1,
        SECRET = 2,
        FULL = 3,
        BACKUP = 4
    }
}
