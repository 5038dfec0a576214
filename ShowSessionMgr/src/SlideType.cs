/*
 * Describes each kind of slide the session knows by a display name, a renderer code and a voteable
 * flag, and keeps one shared catalogue of all of them that is built on first use. Callers take
 * kinds from the list returned by getList; each entry is fixed once made, because the class has no
 * setters.
 */
namespace ShowSessionMgr
{
    using System;
    using System.Collections;

    /// <summary>
    /// A kind of session slide: the code the renderer stores on the slide, its name, and whether
    /// a vote can be started on it (result slides such as scores and comparisons only show).
    /// </summary>
    public class SlideType
    {
        /// <summary>
        /// name, pptCode and voteable are set once by the constructor and never change afterwards.
        /// </summary>
        private String name;
        private String pptCode;
        private bool voteable;

        /// <summary>
        /// Holds the catalogue; it stays null until the first getList call fills it.
        /// </summary>
        private static ArrayList list;

        public SlideType(String name, String pptCode, bool voteable)
        {
            this.name = name;
            this.pptCode = pptCode;
            this.voteable = voteable;
        }
        public String getName()
        {
            return name;
        }
        public String getPPTCode()
        {
            return pptCode;
        }
        public bool getVoteable()
        {
            return voteable;
        }

        /// <summary>
        /// The slide kinds that the session and the renderer handle.
        /// </summary>
        public static ArrayList getList()
        {
            // The list is built on the first call only, and the same ArrayList is returned on
            // every call after that, so anything a caller adds to it or removes from it changes
            // the catalogue for every later caller.
            if (list == null)
            {
                list = new ArrayList();
                // Entries are untyped objects in the ArrayList, so callers cast each one back to
                // SlideType. Callers see them in this order: the 46 voteable kinds come first and
                // the 6 non-voteable ones come last, 52 in all. Each name and each code appears
                // only once.
                list.Add(new SlideType("Question", "Q", true));
                list.Add(new SlideType("Bars", "Bars", true));
                list.Add(new SlideType("Individual Vertical Bars", "QABV", true));
                list.Add(new SlideType("Individual Horizontal Bars", "QABH", true));
                list.Add(new SlideType("Vertical", "QAMSVGraph", true));
                list.Add(new SlideType("Horizontal", "QAMSHGraph", true));
                list.Add(new SlideType("Pie Chart", "QAMSPie", true));
                list.Add(new SlideType("Free Numeric Input", "QABHAlpha", true));
                list.Add(new SlideType("Texting", "QATexting", true));
                list.Add(new SlideType("Candidate Election", "Delegate", true));
                // Several codes share a prefix: MTM, MTMBar, MTMBarGraph and MTMGraph, and
                // likewise the MultiRating and MultiPrio groups. Matching a code must therefore
                // compare whole strings, because a prefix match would stop at the shorter code,
                // which is listed first.
                list.Add(new SlideType("Moment to Moment", "MTM", true));
                list.Add(new SlideType("Moment to Moment Bar", "MTMBar", true));
                list.Add(new SlideType("Moment to Moment Bar Graph", "MTMBarGraph", true));
                list.Add(new SlideType("Moment to Moment Graph", "MTMGraph", true));
                list.Add(new SlideType("Multi Rating", "MultiRating", true));
                list.Add(new SlideType("Multi Rating Vertical", "MultiRatingV", true));
                list.Add(new SlideType("Multi Rating Horizontal", "MultiRatingH", true));
                list.Add(new SlideType("Multi Rating Bar", "MultiRatingBar", true));
                list.Add(new SlideType("Multi Rating Vertical Graph", "MultiRatingVGraph", true));
                list.Add(new SlideType("Multi Rating Horizontal Graph", "MultiRatingHGraph", true));
                list.Add(new SlideType("Multi Rating Pie Graph", "MultiRatingPieGraph", true));
                list.Add(new SlideType("Prioritisation", "MultiPrio", true));
                list.Add(new SlideType("Prioritisation Vertical", "MultiPrioV", true));
                list.Add(new SlideType("Prioritisation Horizontal", "MultiPrioH", true));
                list.Add(new SlideType("Prioritisation Bar", "MultiPrioBar", true));
                list.Add(new SlideType("Prioritisation Horizontal Bar", "MultiPrioHorBar", true));
                list.Add(new SlideType("Prioritisation Stacked Bar", "MultiPrioStakedBar", true));
                list.Add(new SlideType("Prioritisation Vertical Graph", "MultiPrioVGraph", true));
                list.Add(new SlideType("Prioritisation Horizontal Graph", "MultiPrioHGraph", true));
                list.Add(new SlideType("Prioritisation Pie Graph", "MultiPrioPieGraph", true));
                list.Add(new SlideType("Prioritisation Dynamic", "MultiPrioDyn", true));
                list.Add(new SlideType("Prioritisation Scoring", "MultiPrioScoring", true));
                list.Add(new SlideType("Prioritisation Scoring Total", "MultiPrioScoringTotal", true));
                list.Add(new SlideType("Individual 50", "Indiv50", true));
                list.Add(new SlideType("Individual 150", "Indiv150", true));
                list.Add(new SlideType("Individual 250", "Indiv250", true));
                list.Add(new SlideType("Seat", "Seat", true));
                list.Add(new SlideType("Joker 1", "Joker1", true));
                list.Add(new SlideType("Joker 2", "Joker2", true));
                list.Add(new SlideType("Slot Machine", "Slot", true));
                list.Add(new SlideType("Auction Value", "AuctionValue", true));
                list.Add(new SlideType("Auction Counter", "AuctionCounter", true));
                list.Add(new SlideType("Auctions", "WELDAZAAuctions", true));
                list.Add(new SlideType("SMS", "SMSSlide", true));
                list.Add(new SlideType("Yes No Abstention", "YesNoAbs+", true));
                list.Add(new SlideType("Test Page", "TestPage", true));
                // From here to the end voteable is false. getVoteable is the only thing that tells
                // these six result kinds apart from the rest, because their names and codes follow
                // no common pattern.
                list.Add(new SlideType("Score Board", "ScoreHitEdiVote", false));
                list.Add(new SlideType("Score Hit", "ScoreHit", false));
                list.Add(new SlideType("Score Histogram", "ScoreHisto", false));
                list.Add(new SlideType("Comparison", "QAMSComparisonGraph", false));
                list.Add(new SlideType("Demographic Breakdown", "QAMSVGraphDemoComp", false));
                list.Add(new SlideType("Scatter Diagram", "Bubble", false));
            }
            return list;
        }
    }
}
