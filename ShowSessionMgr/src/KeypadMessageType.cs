/*
 * Defines keypad message kinds and vote or session status values; NONE is first in each, so it is
 * the enum default.
 */
namespace ShowSessionMgr
{
    public enum KeypadMessageType
    {
        NONE,
        FREE,
        TOTALSCORE,
        CORRECT
    }

    public enum KeypadMessageVoteStatus
    {
        NONE,
        STARTVOTE,
        VOTED,
        STOPVOTE,
        STARTSESSION,
        STOPSESSION
    }

}
