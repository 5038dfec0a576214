/*
 * Moment-to-moment voting intervals; None is zero, then quarter second through ten seconds.
 */
namespace BaseStationMgr
{
    public enum MomentToMomentVotingResolution
    {
        None = 0, QuarterOfASecond = 1, HalfOfASecond = 2, OneSecond = 3, TwoSeconds = 4, FiveSeconds = 5, TenSeconds = 6
    }
}
