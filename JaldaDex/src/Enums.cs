/*
 * Holds the shared enumerations and string constants used by the renderer contract, so every
 * renderer and caller agrees on the same numeric and string codes. RendererShapeName and an index
 * address a shape in the add, set, delete and visibility calls. RendererProperty names the values
 * read and written through getProperty and setProperty. RendererParameter, RendererBarValueType
 * and RendererBarPosition feed slide and bar settings, and RendererShowSlide is the status a
 * renderer reports. MouseMessages and PlaySoundFlags carry Win32 message numbers and PlaySound bit
 * flags, so their values must match those platform definitions exactly.
 */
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
        /// <summary>
        /// NONE is 0, so a field of this type that was never assigned reads as NONE.
        /// </summary>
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
        /// <summary>
        /// The range from 48 to 99 is unused, so members added right after YESNOABSNOTAPPROVED get
        /// implicit values there without colliding with LISTPROCESSINGITEM, until the 53rd addition
        /// would reach 100.
        /// </summary>
        LISTPROCESSINGITEM = 100,
        /// <summary>
        /// The explicit 101 equals what implicit numbering would give, so removing it would not
        /// change the value.
        /// </summary>
        LISTPROCESSINGCRITERIA = 101,
        /// <summary>
        /// Values 102 to 199 and 201 to 500 are unused, which leaves room in each group block.
        /// </summary>
        PAIREDWEIGHTINGCRITERIA = 200,
        DILEMMAGOLD = 501,
        /// <summary>
        /// Implicit numbering gives 502 here and 503 for DILEMMASILVER, so numeric order is gold,
        /// bronze, silver.
        /// </summary>
        DILEMMABRONZE,
        DILEMMASILVER,
        /// <summary>
        /// These take implicit values after DILEMMASILVER, starting at 504: CALLABEL is 504,
        /// CORRECTNUMBER 505, and so on. Inserting any member between DILEMMAGOLD and here would
        /// shift every value below.
        /// </summary>
        CALLABEL, CORRECTNUMBER, LOCKVOTINGSHAPES, RECEIVED, TOTALRISK,
        CRIT,
        J_CRIC,
        RANKING,
        RIGHTANSWERNUMS,
        RESETVOTE,
        CURRENTCIRCLE,
        UNVOTERATIO,
        SHAPE_CRITERIASELECTION,
        VOTERNAME,
        VOTERVALUE,
        /// <summary>
        /// VOTERCOUNTER, the last member, comes out at 519 (504 for CALLABEL plus 15 steps).
        /// </summary>
        VOTERCOUNTER
    }

    /// <summary>
    /// NOTDEFINED is set to -1 so that NONE stays at 0, which is the default value of this enum.
    /// </summary>
    public enum RendererShowSlide
    {
        NOTDEFINED = -1,
        NONE,
        ACTIVATE,
        /// <summary>
        /// ACTIVATE is 1 and NONACTIVATE is 2.
        /// </summary>
        NONACTIVATE
    }
    public enum RendererStatusVote
    {
        /// <summary>
        /// NONE is 0 and the default. Later members count up by one to VOTESTATUS_PAUSE at 7.
        /// </summary>
        NONE,
        STARTVOTE,
        STOPVOTE,
        SHOWVOTE,
        RESETVOTE,
        DEFAULT,
        PENDING,
        VOTESTATUS_PAUSE
    }

    // Select team game logic option
    public enum RendererTeamGameOption
    {
        /// <summary>
        /// NONE is 0, so each OPTIONn has the value n, for example OPTION3 is 3.
        /// </summary>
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
        NOTENABLE,
        /// <summary>
        /// Values keep counting from YES=1: On is 4, TRUE is 8, and AFTERVOTE at the end is 13.
        /// TRUE and YES are separate values.
        /// </summary>
        On,
        BCOL_TRUE,
        JOKER4,
        MULTICHOICESCORING_NONE,
        TRUE,
        NO_VALIDATION,
        RUNNING,
        STARTED,
        BEFOREVOTE,
        AFTERVOTE
    }

    public enum RendererVoteType
    {
        /// <summary>
        /// NORMAL is 0 and the default, SECRET 1, NODATA 2.
        /// </summary>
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


    /// <summary>
    /// Properties a renderer keeps for a slide. The renderer maps each one to the tag that stores it.
    /// </summary>
    public enum RendererProperty
    {
        /// <summary>
        /// No member has an explicit value, so AUCTIONUPDATESTEP is 0 and each later member is one
        /// more than the one above. Inserting or removing a member in the middle renumbers every
        /// member after it, which matters wherever the number rather than the name is stored.
        /// </summary>
        AUCTIONUPDATESTEP,
        AddValueInCount,
        AddValueInKWeights,
        AddValueInPercentage,
        Agenda,
        AgendaDuration,
        AnswerNumber,
        AuctionStep,
        BCOL,
        BarValueType,
        ChairmanReady,
        ComparisonLegend1,
        ComparisonLegend2,
        ComparisonSlideName1,
        ComparisonSlideName2,
        CurrentQuestionNumber,
        DISPLAYDECIMAL,
        DISPLAY_MAX,
        DISPLAY_MIN,
        DefaultCriteria,
        DefaultCriteriaValue,
        DelegateMaxSelection,
        DelegateMinSelection,
        DelegateSorting,
        DeleteEmpty,
        DilemmaBronze,
        DilemmaColor1,
        DilemmaColor2,
        DilemmaColor3,
        DilemmaData,
        DilemmaDemoCriteria,
        DilemmaDemoProp,
        DilemmaGold,
        DilemmaName,
        DilemmaSilver,
        DisplayName,
        DisplayResultsTopVote,
        Duplicate,
        EDIVOTESLIDETYPE,
        EdiVoteBubbleSlideName1,
        EdiVoteBubbleSlideName2,
        EdiVoteBubbleSlideName3,
        EdiVoteSlideType,
        EdivotePause,
        ElectionMessage1,
        ElectionMessage2,
        ElectionMessage3,
        EliminationSlide,
        EndElectionMessage1,
        EndElectionMessage2,
        EndElectionMessage3,
        FOCUSID,
        FreeNumAlphaCase,
        FreeNumAlphaTrim,
        FreeNumDemo,
        FreeNumInput,
        FreeNumPoint,
        GOOD_ANSWER_COLOR,
        HCBKeyPad,
        HCBSlide,
        HistoGapColor,
        HistoOthersColor,
        InverseToggle,
        LEGENDNOGREEN,
        LEGENDNORED,
        LearnerNullResponse,
        ListCriteria,
        ListData,
        ListItem,
        MSGraphComparisonQuestionNumber,
        MULTICHOICESCORING,
        ManualBubble,
        ManualComparison,
        MinRating,
        MultiChoiceCriteria,
        MultiChoiceRightPoint,
        MultiChoiceRightValue,
        MultipleChoice,
        Name,
        NearbyPercentage,
        NearbyPoint,
        NearbyScope,
        NoDisplayMSGraph,
        NoVoteSlide,
        NoVoteWeight,
        NonVotingValid,
        OldCodes,
        PHONENUMBER,
        PLAYJOKER_MAX,
        PLAYJOKER_MIN,
        PLAYJOKER_TYPE,
        P_COLORRIGHT,
        P_COLORWRONG,
        P_SCORING_SEAT_GOLD,
        PairedCriteria,
        PairedData,
        PairedItem1,
        PairedItem2,
        PercentageDecimalNumber,
        PreferenceSlideVoteOption,
        PreferenceSoundOpenVote,
        PreferenceSoundStartVote,
        PreferenceSoundStopVote,
        PrioHighRange,
        PrioLowRange,
        PrioOutOfRange,
        PrioSpeedDecreaseWeight,
        PrioSpeedWeightFactor,
        PrioWeights,
        ProRosterData,
        ProxyVote,
        QAMSAFTERLEGEND,
        QAMSBEFORELEGEND,
        QuestionNumber,
        RESULTDISPLAYED,
        RESUMEVISIBLE,
        RIGHTANSWERCOLORPROP,
        RankingOver100,
        Rating,
        RatingDistribute,
        RatingDistributeValue,
        RefreshTime,
        RegionData,
        ReorderingElements,
        RightAnswerColor,
        RiskCriteria,
        RiskData,
        RiskItem,
        SMSCorrectAnswer,
        ScoreSlideName,
        ScoreSliderData,
        ScoreTotalDemo,
        SeatGoldenAnswer,
        SeatRight,
        SeatTableData,
        SeatWrong,
        ShowChart,
        SlideAutoDisplayResult,
        SlideCategory,
        SlideCounter,
        SlideCounterMax,
        SlideCurrentTime,
        SlideGroupName,
        SlideKeyEnd,
        SlideKeyPadMap,
        SlideKeyStart,
        SlideListData,
        SlideMaxRate,
        SlideMaxTime,
        SlideMinDigits,
        SlidePresDigits,
        SlideResultDisplay,
        SlideResultKeyMap,
        SlideRevisable,
        SlideTimer,
        SlideType,
        SmsOnlyNumeric,
        SmsRightAnswer,
        SmsRightAnswerText,
        SoftKeysVote,
        SpeedScoring,
        SpeedScoringDelay,
        SpeedScoringTime,
        StartItem,
        StopVoteManual,
        StopVoteOpenSlide,
        TIMER_CURRENTTIME,
        TeamGame,
        TeamGameOption,
        TeamGamePoint,
        TextingAnonymous,
        TextingCategories,
        TextingModerated,
        VoteDone,
        VoteNotRequested,
        VoteType,
        VoterRights,
        YNAApproved,
        YNAName,
        YNANotApproved,
        YNARegulation,
        YNARegulationOther,
        YNARule,
        YNAShowNo,
        YNAShowYes,
        YesNoAbsValidate,
        /// <summary>
        /// From COUNTER, at 186, onward the members do not follow the sorted order of those above.
        /// Adding new members at the end, as here, leaves all earlier numbers unchanged.
        /// </summary>
        COUNTER,
        DRIVER,
        YESNOABS,
        STAT1,
        STAT2,
        STAT4,
        PRIORITISATION,
        SpeedScoringSize,
        SOFT_PRIO_SCORING,
        AUCTIONVOTING,
        MULTI_CHOICE_GAME,
        PRIVATE_VOTE_RESULT,
        PROLONGED_VOTING,
        SEND_VALIDATION,
        SET_SMS_WORD,
        MODERATOR_SENDER,
        SET_CRITERIA_SPLIT,
        SPEEDSCORE,
        QUESTION_NUMBER_REVOTED,
        FREENUMCOLLECTIONTYPE,
        IS_NON_RATIO_ONLY_NUMBER,
        INDIV_NOVOTE_HIDEN,
        MULTI_RATING_PERCENT,
        MAXIMUM_RATE_PATTERN,
        QABHALPHA_REFERENCE,
        QABHALPHA_INCLUDE,
        QABHALPHA_NEARBY,
        QABHALPHA_SINGLE,
        ENABLING_VOTES_PADDING,
        MODE_ACCESSIBILITE,
        UseValueOfCorrectAnswers,
        INCLUDELIKEALPHNUMERIC,
        FREEVOTE,
        ReferenceNumber,
        ENABLEFLAGRIGHT,
        ENABLEFLAGWRONG,
        EXPECTED_DYNAFIELDS,
        PIPC_TYPELENGTH,
        PropAnswerQuantity,
        PropQuestionQuantity,
        PRETRAITVAR,
        SLIDE_STATUS,
        SLIDE_MODE,
        WITHPOINTS,
        maxNumeric,
        numAnswer,
        /// <summary>
        /// rightAnswer, the last member, is 232.
        /// </summary>
        rightAnswer
    }

    public enum RendererParameter
    {
        /// <summary>
        /// These are the parameters of setSlideParameter, which pairs each one with a string value
        /// and returns whether it was applied.
        /// </summary>
        ColumnGraphFlag,
        NoZeroFlag,
        TransitionFlag
    }

    public enum RendererBarValueType
    {
        /// <summary>
        /// None is 0 and the default. setBarPreferences takes a member of this enum together with a
        /// RendererBarPosition.
        /// </summary>
        None,
        Number,
        InfoNumber,
        Percent,
        InfoPercent
    }

    public enum RendererBarPosition
    {
        /// <summary>
        /// Left is 0, so an unset position reads as Left.
        /// </summary>
        Left,
        Center,
        Right,
        Up,
        OVER,
        BottomFixed,
        PowerPointRight,
        BARPREFERENCEVOTECOUNTER
    }

    public enum EdiVoteSlideType
    {
        /// <summary>
        /// UNDEFINED is -1 so that UNKNOWN stays at 0, the default. The values then run from
        /// STANDARD at 1 to MTM at 13.
        /// </summary>
        UNDEFINED = -1,
        UNKNOWN,
        STANDARD,
        GAME,
        DEMOGRAPHIC,
        RANKING,
        RATING,
        ALPHANUMERIC,
        TEAMGAME,
        TEXTING,
        YESNOABS,
        COMPARISON,
        DELEGATE,
        BUBBLE,
        MTM
    }

    /// <summary>
    /// Slide codes, compared as strings with the code the renderer reads from a slide.
    /// </summary>
    public static class RendererSlideType
    {
        /// <summary>
        /// These are const, so other assemblies that use them copy the string at build time;
        /// changing a value needs them rebuilt too.
        /// </summary>
        public const string ScoreHitEdiVote = "ScoreHitEdiVote";
        public const string TestPage = "TestPage";
        public const string Slot = "Slot";
        public const string MultiQ = "MultiQ";
        public const string Joker2 = "Joker2";
        public const string QABHAlpha = "QABHAlpha";
        public const string QATexting = "QATexting";
        /// <summary>
        /// The value carries a plus sign that the identifier cannot hold, so the member name and
        /// the code differ here.
        /// </summary>
        public const string YesNoAbsPlus = "YesNoAbs+";
    }

    /// <summary>
    /// Windows mouse messages (WM_*).
    /// </summary>
    public enum MouseMessages
    {
        /// <summary>
        /// These are the Win32 message numbers, so a received message code can be cast to this enum
        /// and compared directly; WM_MOUSEWHEEL is 0x020A, that is 522.
        /// </summary>
        WM_MOUSEMOVE = 0x0200,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_RBUTTONDOWN = 0x0204,
        WM_RBUTTONUP = 0x0205,
        WM_MOUSEWHEEL = 0x020A
    }

    /// <summary>
    /// Flags of winmm's PlaySound (SND_*).
    /// </summary>
    [System.Flags]
    public enum PlaySoundFlags
    {
        /// <summary>
        /// SND_SYNC is 0 and sets no bit, so HasFlag(SND_SYNC) is true for any value, and
        /// synchronous play simply means SND_ASYNC is not set.
        /// </summary>
        SND_SYNC = 0x0000,
        SND_ASYNC = 0x0001,
        SND_NODEFAULT = 0x0002,
        SND_LOOP = 0x0008,
        SND_NOSTOP = 0x0010,
        /// <summary>
        /// SND_FILENAME marks the sound argument as a file path; SND_ASYNC | SND_FILENAME gives
        /// 0x00020001.
        /// </summary>
        SND_FILENAME = 0x00020000
    }

    public enum CellStyle
    {
        /// <summary>
        /// NONE is the only member and has the value 0, the default.
        /// </summary>
        NONE
    }
}
