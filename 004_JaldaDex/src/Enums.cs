using System.Windows.Forms;

namespace JaldaDex
{
    /// <summary>
    /// Members are stored and compared by their numeric value, so existing values must not change.
    /// Values run 0 to 37 in order, 38 is skipped, and MSGRAPH starts again at 39 and continues to
    /// 47. The list-processing, paired-weighting and dilemma groups use fixed blocks at 100, 200
    /// and 501.
    /// </summary>
    public enum RendererShapeName
    {
        NONE,
        AVERAGE,
        CORRECTPERCENT,
        CORRECTANSWER,
        RIGHTANSWER,
        VERTICALBAR,
        HORIZONTALBAR,
        RIGHTANSWERCIRCLE,
        CRITERIALABEL,
        VOTESTATUS,
        AUCTIONRESULT,
        QUESTIONSCORE,
        RISKIMPACT,
        RISKPROBABILITY,
        RISKCONTROL,
        RISKRESIDUAL,
        TIMESTAMPCOUNTER,
        VARIANCE,
        STANDARDDEVIATION,
        RIGHTANSWERCOLOR,
        RIGHTANSWERCHECKBOX,
        NONVOTEPERCENT,
        NONVOTENUMBER,
        CALCULATIONAREA,
        SEATGOLD,
        CRIT1LABEL,
        CRIT2LABEL,
        CRIT3LABEL,
        PERMANENTBOXSTART,
        PERMANENTBOXSTOP,
        AUCTIONVALUE,
        CALCULATIONBAR,
        AUCTIONHCB,
        RECEIVEDVOTES,
        PERMANENTBOX,
        NONRESPTABLE,
        TIMER,
        COUNTER,
        MSGRAPH = 39,
        CALCULATIONCOLOR,
        HARDWARECOUNTER,
        BYOPADCOUNTER, 
        YESNOABSYESPERCENT,
        YESNOABSNOPERCENT,
        YESNOABSRESOLUTION,
        YESNOABSAPPROVED,
        YESNOABSNOTAPPROVED,
        LISTPROCESSINGITEM = 100,
        LISTPROCESSINGCRITERIA = 101,
        PAIREDWEIGHTINGCRITERIA = 200,
        DILEMMAGOLD = 501,
        /// <summary>
        /// Implicit numbering gives 502 here and 503 for DILEMMASILVER, so numeric order is gold,
        /// bronze, silver.
        /// </summary>
        DILEMMABRONZE,
        DILEMMASILVER
    }

    /// <summary>
    /// NOTDEFINED is set to -1 so that NONE stays at 0, which is the default value of this enum.
    /// </summary>
    public enum RendererShowSlide
    {
        NOTDEFINED = -1,
        NONE,
        ACTIVATE,
        NONACTIVATE
    }
    public enum RendererStatusVote
    {
        NONE,
        STARTVOTE,
        STOPVOTE,
        SHOWVOTE,
        RESETVOTE
    }

    // Select team game logic option
    public enum RendererTeamGameOption
    {
        NONE,
        OPTION1,
        OPTION2,
        OPTION3
    }

    /// <summary>
    /// Numbering starts at 1 (NO is 2, NOTENABLE is 3), so default(RendererValue), which is 0,
    /// matches no member.
    /// </summary>
    public enum RendererValue
    {
        YES = 1,
        NO,
        NOTENABLE
    }

    public enum RendererVoteType
    {
        NORMAL,
        SECRET,
        NODATA,
    }

    /// <summary>
    /// Implicit values run from 0 for xlVAlignCenter to 4 for xlVAlignTop.
    /// </summary>
    public enum VerticalAlignment
    {
        xlVAlignCenter,
        xlVAlignBottom,
        xlVAlignDistributed,
        xlVAlignJustify,
        xlVAlignTop
    }

}
