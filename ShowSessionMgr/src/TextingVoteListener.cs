/*
 * Declares one parameterless void method, updateTextingVote, for implementing types.
 */
namespace ShowSessionMgr
{
    public interface TextingVoteListener
    {
        void updateTextingVote();
    }
}
