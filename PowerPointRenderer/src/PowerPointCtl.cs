/*
 * Builds, updates and resets voting slides in a PowerPoint deck through the pptMgr wrapper, and
 * exposes deck-level operations such as saving, copying, naming and showing or hiding voting
 * shapes. The two-argument constructor creates pptMgr, loads the hotkey setup and starts the key
 * listener; the methods here call pptMgr with no null check, so that constructor must have run.
 * createSlide sends each slide code to a builder method, then adds extra shapes to the current
 * slide, writes the slide's tags and resets the per-slide flags. Chairman slides follow a fixed
 * order: the shapes ChairmanYes, ChairmanNo, keypadN and barN are created first,
 * UpdateChairmansSlide later finds them by name to count and colour votes, and ResetChairmansSlide
 * restores the colours saved on the first timer tick. Because every link between these steps is a
 * shape name or tag, a renamed shape breaks the later lookups.
 */
using System;
using System.Runtime.InteropServices;
using PowerPointMgrInterface;
using JaldaDex;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace PowerPointRenderer
{
    public partial class PowerPointCtl : JaldaDex.SolteMexRendererInterface, JaldaDex.EdiVoteRendererInterface, JaldaDex.PPTKeyEventListen, JaldaDex.PPTEventListen
    {
        /// <summary>
        /// Win32 lookup of a top-level window by class name and window title. It returns
        /// IntPtr.Zero when no window matches, and SetLastError = true lets
        /// Marshal.GetLastWin32Error report the reason after a failed call.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindow(string className, string windowTitle);

        /// <summary>
        /// Win32 call that stops drawing in the given window until it is called again with
        /// IntPtr.Zero. Only one window can be locked at a time, so a second lock fails while the
        /// first is held.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool LockWindowUpdate(IntPtr hWndLock);

        /// <summary>
        /// Win32 call that sends a paint message straight to the window when its update region is
        /// not empty, instead of waiting for the message queue.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool UpdateWindow(IntPtr wnd);
        private string version = "1";
        /// <summary>
        /// The colour fields are plain int values passed to SetBackgroundColor.
        /// UpdateChairmansSlide takes GREENCOLOR for Yes, REDCOLOR for No and YELLOWCOLOR for
        /// Abstain keypad boxes.
        /// </summary>
        private int WHITECOLOR = 0xffffff;
        private int GREYCOLOR = 0x7D7D7D;
        private int REDCOLOR = 0x0000FF;
        private int GREENCOLOR = 0x00FF00;
        private int BLUECOLOR = 0xFF0000;
        private int YELLOWCOLOR = 0x00FFFF;
        private int tempPercentage = -1;
        private string AnimDisplayName = "SolteMexAnim";
        private string auctionCounterName = "AuctionCounter";
        private RendererBarPosition barPosition = RendererBarPosition.PowerPointRight;
        private RendererBarValueType barValue = RendererBarValueType.Percent;
        private bool barName = true;
        /// <summary>
        /// Shape name looked up on the chairman slide to receive the vote counter, and one of the
        /// three names toggled by showHideVotingShapes; a shape must carry exactly this name to be
        /// found.
        /// </summary>
        private string counterName = "Counter";
        private string hardwareCounterName = "HCounter";
        private string byopadCounterName = "BCounter";
        private int counterSize = 24;
        private int COUNTRYYESCOLOR = 0x00FF00;
        private int COUNTRYNOCOLOR = 0xFF0000;
        private int COUNTRYDONTKNOWCOLOR = 0x7D7D7D;
        private int TEMPCOUNTRYYESCOLOR = 0x00FF00;
        private int TEMPCOUNTRYNOCOLOR = 0xFF0000;
        private int TEMPCOUNTRYDONTKNOWCOLOR = 0x7D7D7D;
        private int SCOREBOARDCOLOREVEN = 0xF4EDE9;
        private int SCOREBOARDCOLORODD = 0xE8D8D0;
        private bool specialForceUpdate = true;
        private bool bypassTest = true;
        private int MTMGraphSize = 40;
        private int MTMRightSize = 4;
        private int goodColor = 0x00CC99;
        private int badColor = 0x0000FF;
        /// <summary>
        /// Third shape name toggled by showHideVotingShapes, together with counterName and
        /// timerName.
        /// </summary>
        private string notRespondName = "NotRespond";
        private int notRespondSize = 10;
        private string INTERNALNOTRESPONDTYPETAG = "INTERNALNOTRESPONDTYPE";
        private string INTERNALNOTRESPONDMAXTAG = "INTERNALNOTRESPONDMAX";
        /// <summary>
        /// ANSWERTAG is also the prefix of the answer text boxes on chairman slides, which are
        /// named ANSWER1 to ANSWER4 in order.
        /// </summary>
        private const string ANSWERNUMBERTAG = "ANSWERNUMBER";
        private const string ANSWERTAG = "ANSWER";
        private const string AUCTIONHCBNAME = "AuctionHCB";
        private const string AUCTIONRESULTNAME = "AuctionResult";
        private const string AUCTIONVALUENAME = "AuctionValue";
        private const string AVERAGELABEL = "Average";
        private const string AVERAGETAG = "AVERAGE";
        private const string BARTYPETAG = "BARTYPE";
        private const string BARVALUETYPETAG = "BARVALUETYPE";
        private const string CALCOLORTAG = "CALCOLOR";
        private const string CALNUMTAG = "CALNUM";
        private const string CONTROLAVERAGETAG = "CONTROLAVERAGE";
        private const string CONTROLLABEL = "Control";
        private const string CONTROLTAG = "CONTROL";
        private const string CORRECTNUMTAG = "CORRECTNUM";
        private const string CORRECTPERCENTTAG = "CORRECTPERCENT";
        private const string COUNTERTYPETAG = "COUNTERTYPE";
        private const string COUNTRYDONTKNOWBARTAG = "COUNTRYDONTKNOWBAR";
        private const string COUNTRYDONTKNOWNUMTAG = "COUNTRYDONTKNOWNUM";
        private const string COUNTRYNOBARTAG = "COUNTRYNOBAR";
        private const string COUNTRYNONUMTAG = "COUNTRYNONUM";
        private const string COUNTRYYESBARTAG = "COUNTRYYESBAR";
        private const string COUNTRYYESNUMTAG = "COUNTRYYESNUM";
        private const string CRIT1LABELTAG = "CRIT1LABEL";
        private const string CRIT2LABELTAG = "CRIT2LABEL";
        private const string CRIT3LABELTAG = "CRIT3LABEL";
        private const string CRITERIALABELTAG = "CRITERIALABEL";
        private const string CURRENTBARVALUETYPETAG = "CURRENTBARVALUETYPE";
        private const string CURRENTQUESTIONNUMBER = "CURRENTQUESTIONNUMBER";
        private const string DYNAMICELEMENTSLIST = "DYNAMICELEMENTSLIST";
        private const string FREECALCULATIONBARNUMBERTAG = "FREECALCULATIONBARNUMBER";
        private const string FREECALCULATIONBARTAG = "FREECALCULATIONBAR";
        private const string FREEHORIZONTALBARNUMBERTAG = "FREEHORIZONTALBARNUMBER";
        private const string FREEHORIZONTALBARTAG = "FREEHORIZONTALBAR";
        private const string FREEVERTICALBARNUMBERTAG = "FREEVERTICALBARNUMBER";
        private const string FREEVERTICALBARTAG = "FREEVERTICALBAR";
        private const string HISTODEFAULTVALUETAG = "HISTODEFAULTVALUE";
        private const string IMPACTAVERAGETAG = "IMPACTAVERAGE";
        private const string IMPACTLABEL = "Impact";
        private const string IMPACTTAG = "IMPACT";
        private const string INTERNALCOUNTERMAXTAG = "INTERNALCOUNTERMAX";
        private const string INTERNALCOUNTERSTARTWIDTHTAG = "INTERNALCOUNTERSTARTWIDTH";
        private const string INTERNALCOUNTERTYPETAG = "INTERNALCOUNTERTYPE";
        private const string INTERNALTIMERDYNTAG = "INTERNALTIMERDYN";
        private const string INTERNALTIMERDYNVALUETAG = "INTERNALTIMERDYNVALUE";
        private const string INTERNALTIMERMAXTAG = "INTERNALTIMERMAX";
        private const string INTERNALTIMERTYPETAG = "INTERNALTIMERTYPE";
        private const string LABELTAG = "LABEL";
        private const string LISTPROCESSINGCRITERIATAG = "LISTPROCESSINGCRITERIA";
        private const string LISTPROCESSINGITEMTAG = "LISTPROCESSINGITEM";
        private const string MULTIRISKTAG = "MULTIRISK";
        private const string NOTRESPONDTYPETAG = "NOTRESPONDTYPE";
        private const string NOVOTENUMBERTAG = "NOVOTENUMBER";
        private const string NOVOTEPERCENTTAG = "NOVOTEPERCENT";
        private const string PAIREDWEIGHTINGCRITERIATAG = "PAIREDWEIGHTINGCRITERIA";
        private const string PERMANENTBOXSTARTTAG = "PERMANENTBOXSTART";
        private const string PERMANENTBOXSTOPTAG = "PERMANENTBOXSTOP";
        private const string PERMANENTBOXTAG = "PERMANENTBOX";
        private const string PROBABILITYAVERAGETAG = "PROBABILITYAVERAGE";
        private const string PROBABILITYLABEL = "Probability";
        private const string PROBABILITYTAG = "PROBABILITY";
        private const string PROPADDVALUECOUNT = "PROPADDVALUECOUNT";
        private const string PROPADDVALUEKWEIGHTS = "PROPADDVALUEKWEIGHTS";
        private const string PROPADDVALUEPERCENTAGE = "PROPADDVALUEPERCENTAGE";
        private const string PROPAUCTIONSTEP = "PROPAUCTIONSTEP";
        private const string PROPAUTODISPLAYRESULT = "PROPAUTODISPLAYRESULT";
        private const string PROPBARPERCENTAGE = "PROPBARPERCENTAGE";
        private const string PROPCATEGORY = "PROPCATEGORY";
        private const string PROPCOMPARISONLEGEND1 = "PROPCOMPARISONLEGEND1";
        private const string PROPCOMPARISONLEGEND2 = "PROPCOMPARISONLEGEND2";
        private const string PROPCOMPARISONQUESTIONNUMBER = "PROPCOMPARISONQUESTIONNUMBER";
        private const string PROPCOMPARISONSLIDENAME1 = "PROPCOMPARISONSLIDENAME1";
        private const string PROPCOMPARISONSLIDENAME2 = "PROPCOMPARISONSLIDENAME2";
        private const string PROPCURRENTTIME = "PROPCURRENTTIME";
        private const string PROPDEFAULTCRITERIA = "PROPDEFAULTCRITERIA";
        private const string PROPDEFAULTCRITERIAVALUE = "PROPDEFAULTCRITERIAVALUE";
        private const string PROPDELEGATELISTSORTING = "PROPDELEGATELISTSORTING";
        private const string PROPDELEGATEMAXSELECTION = "PROPDELEGATEMAXSELECTION";
        private const string PROPDELEGATEMINSELECTION = "PROPDELEGATEMINSELECTION";
        private const string PROPDELETEEMPTY = "PROPDELETEEMPTY";
        private const string PROPDILEMMABRONZE = "PROPDILEMMABRONZE";
        private const string PROPDILEMMACOLOR1 = "PROPDILEMMACOLOR1";
        private const string PROPDILEMMACOLOR2 = "PROPDILEMMACOLOR2";
        private const string PROPDILEMMACOLOR3 = "PROPDILEMMACOLOR3";
        private const string PROPDILEMMADATA = "PROPDILEMMADATA";
        private const string PROPDILEMMADEMOCRITERIA = "PROPDILEMMADEMOCRITERIA";
        private const string PROPDILEMMADEMOPROP = "PROPDILEMMADEMOPROP";
        private const string PROPDILEMMAGOLD = "PROPDILEMMAGOLD";
        private const string PROPDILEMMANAME = "PROPDILEMMANAME";
        private const string PROPDILEMMASILVER = "PROPDILEMMASILVER";
        private const string PROPDISPLAYNAME = "PROPDISPLAYNAME";
        private const string PROPDISPLAYRESULTSTOPVOTE = "PROPDISPLAYRESULTSTOPVOTE";
        private const string PROPDISTRIBUTE3 = "PROPDISTRIBUTE3";
        private const string PROPDUPLICATEPRIO = "PROPDUPLICATEPRIO";
        private const string PROPEDIVOTEBUBBLESLIDENAME1 = "PROPEDIVOTEBUBBLESLIDENAME1";
        private const string PROPEDIVOTEBUBBLESLIDENAME2 = "PROPEDIVOTEBUBBLESLIDENAME2";
        private const string PROPEDIVOTEBUBBLESLIDENAME3 = "PROPEDIVOTEBUBBLESLIDENAME3";
        private const string PROPEDIVOTESLIDETYPE = "PROPEDIVOTESLIDETYPE";
        private const string PROPELIMINATIONSLIDE = "PROPELIMINATIONSLIDE";
        private const string PROPENDKEYPAD = "PROPENDKEYPAD";
        private const string PROPFREENUMALPHA = "PROPFREENUMALPHA";
        private const string PROPFREENUMALPHACASE = "PROPFREENUMALPHACASE";
        private const string PROPFREENUMDEMO = "PROPFREENUMDEMO";
        private const string PROPFREENUMINPUT = "PROPFREENUMINPUT";
        private const string PROPFREENUMPOINT = "PROPFREENUMPOINT";
        private const string PROPGROUPNAME = "PROPGROUPNAME";
        private const string PROPHCBKEYPAD = "PROPHCBKEYPAD";
        private const string PROPHCBSLIDE = "PROPHCBSLIDE";
        private const string PROPHIGHRANGE = "PROPHIGHRANGE";
        private const string PROPHISTOGAP = "PROPHISTOGAP";
        private const string PROPHISTOOTHERS = "PROPHISTOOTHERS";
        private const string PROPINVERSETOGGLE = "PROPINVERSETOGGLE";
        private const string PROPKEYPADMAP = "PROPKEYPADMAP";
        private const string PROPLISTCRITERIA = "PROPLISTCRITERIA";
        private const string PROPLISTDATA = "PROPLISTDATA";
        private const string PROPLISTITEM = "PROPLISTITEM";
        private const string PROPLOWRANGE = "PROPLOWRANGE";
        private const string PROPMANUALBUBBLE = "PROPMANUALBUBBLE";
        private const string PROPMANUALCOMPARISON = "PROPMANUALCOMPARISON";
        private const string PROPMAXRATE = "PROPMAXRATE";
        private const string PROPMINDIGIT = "PROPMINDIGIT";
        private const string PROPMINRATE = "PROPMINRATE";
        private const string PROPMSGSTART1 = "PROPMSGSTART1";
        private const string PROPMSGSTART2 = "PROPMSGSTART2";
        private const string PROPMSGSTART3 = "PROPMSGSTART3";
        private const string PROPMSGSTOP1 = "PROPMSGSTOP1";
        private const string PROPMSGSTOP2 = "PROPMSGSTOP2";
        private const string PROPMSGSTOP3 = "PROPMSGSTOP3";
        private const string PROPMULTICHOICESCORING = "PROPMULTICHOICESCORING";
        private const string PROPMULTICHOICESCORINGRIGHTPOINT = "PROPMULTICHOICESCORINGRIGHTPOINT";
        private const string PROPMULTICHOICESCORINGRIGHTVALUE = "PROPMULTICHOICESCORINGRIGHTVALUE";
        private const string PROPNEARBYPERCENTAGE = "PROPNEARBYPERCENTAGE";
        private const string PROPNEARBYPOINT = "PROPNEARBYPOINT";
        private const string PROPNEARBYSCOPE = "PROPNEARBYSCOPE";
        private const string PROPNODISPLAYMSGRAPH = "PROPNODISPLAYMSGRAPH";
        private const string PROPNONVOTINGVALID = "PROPNONVOTINGVALID";
        private const string PROPNOVOTESLIDE = "PROPNOVOTESLIDE";
        private const string PROPNOVOTEWEIGHT = "PROPNOVOTEWEIGHT";
        private const string PROPOLDCODE = "PROPOLDCODE";
        private const string PROPOUTOFRANGE = "PROPOUTOFRANGE";
        private const string PROPPAIREDCRITERIA = "PROPPAIREDCRITERIA";
        private const string PROPPAIREDDATA = "PROPPAIREDDATA";
        private const string PROPPAIREDITEM1 = "PROPPAIREDITEM1";
        private const string PROPPAIREDITEM2 = "PROPPAIREDITEM2";
        private const string PROPPERCENTAGEDECIMALNUM = "PROPPERCENTAGEDECIMALNUM";
        private const string PROPPREFSOUNDOPENSLIDE = "PROPPREFSOUNDOPENSLIDE";
        private const string PROPPREFSOUNDSTARTVOTE = "PROPPREFSOUNDSTARTVOTE";
        private const string PROPPREFSOUNDSTOPVOTE = "PROPPREFSOUNDSTOPVOTE";
        private const string PROPPREFSOUNDVOTE = "PROPPREFSOUNDVOTE";
        private const string PROPPRIO = "PROPPRIO";
        private const string PROPPRIOWEIGHTS = "PROPPRIOWEIGHTS";
        private const string PROPPROXYVOTE = "PROPPROXYVOTE";
        private const string PROPQUESTIONNUMBER = "PROPQUESTIONNUMBER";
        private const string PROPRATING = "PROPRATING";
        private const string PROPRATINGDISTRIBUTE = "PROPRATINGDISTRIBUTE";
        private const string PROPRATINGDISTRIBUTEVALUE = "PROPRATINGDISTRIBUTEVALUE";
        private const string PROPREFRESHTIMER = "PROPREFRESHTIMER";
        private const string PROPREGIONCOUNTRYDATA = "PROPREGIONCOUNTRYDATA";
        private const string PROPRESULTKEYMAP = "PROPRESULTKEYMAP";
        private const string PROPREVISABLE = "PROPREVISABLE";
        private const string PROPRIGHTCOLOR = "PROPRIGHTCOLOR";
        private const string PROPRISKCRITERIA = "PROPRISKCRITERIA";
        private const string PROPRISKDATA = "PROPRISKDATA";
        private const string PROPRISKITEM = "PROPRISKITEM";
        private const string PROPROSTERDATA = "PROPROSTERDATA";
        private const string PROPSCORESLIDENAME = "PROPSCORESLIDENAME";
        private const string PROPSCORESLIDERDATA = "PROPSCORESLIDERDATA";
        private const string PROPSCORETOTALDEMO = "PROPSCORETOTALDEMO";
        private const string PROPSEATGOLDANSWER = "PROPSEATGOLDANSWER";
        private const string PROPSEATRIGHT = "PROPSEATRIGHT";
        private const string PROPSEATTABLEBARNUM = "PROPSEATTABLEBARNUM";
        private const string PROPSEATTABLECOLORNUM = "PROPSEATTABLECOLORNUM";
        private const string PROPSEATTABLEDATA = "PROPSEATTABLEDATA";
        private const string PROPSEATTABLESEATDISPLAY = "PROPSEATTABLESEATDISPLAY";
        private const string PROPSEATTABLESEATNUM = "PROPSEATTABLESEATNUM";
        private const string PROPSEATTABLETABLEDISPLAY = "PROPSEATTABLETABLEDISPLAY";
        private const string PROPSEATTABLETABLENUM = "PROPSEATTABLETABLENUM";
        private const string PROPSEATWRONG = "PROPSEATWRONG";
        private const string PROPSLIDERBARNUM = "PROPSLIDERBARNUM";
        private const string PROPSLIDERRANGENUM = "PROPSLIDERRANGENUM";
        private const string PROPSMSONLYNUMERIC = "PROPSMSONLYNUMERIC";
        private const string PROPSMSRIGHTANSWER = "PROPSMSRIGHTANSWER";
        private const string PROPSMSRIGHTANSWERTEXT = "PROPSMSRIGHTANSWERTEXT";
        private const string PROPSOFTKEYSVOTE = "PROPSOFTKEYSVOTE";
        private const string PROPSPEEDDECREASESCORING = "PROPSPEEDDECREASESCORING";
        private const string PROPSPEEDSCORING = "PROPSPEEDSCORING";
        private const string PROPSPEEDSCORINGDELAY = "PROPSPEEDSCORINGDELAY";
        private const string PROPSPEEDSCORINGTIME = "PROPSPEEDSCORINGTIME";
        private const string PROPSTARTITEM = "PROPSTARTITEM";
        private const string PROPSTARTKEYPAD = "PROPSTARTKEYPAD";
        private const string PROPSTARTTAG = "PROPSTART";
        private const string PROPSTARTVOTEOPENSLIDE = "PROPSTARTVOTEOPENSLIDE";
        private const string PROPSTOPVOTEMANUALLY = "PROPSTOPVOTEMANUALLY";
        private const string PROPTEAMGAME = "PROPTEAMGAME";
        private const string PROPTEAMGAMEOPTION = "PROPTEAMGAMEOPTION";
        private const string PROPTEAMGAMEPOINT = "PROPTEAMGAMEPOINT";
        private const string PROPTEXTINGANONYMOUS = "PROPTEXTINGANONYMOUS";
        private const string PROPTEXTINGCATEGORIES = "PROPTEXTINGCATEGORIES";
        private const string PROPTEXTINGMODERATED = "PROPTEXTINGMODERATED";
        private const string PROPVOTEDONE = "PROPVOTEDONE";
        private const string PROPVOTERRIGHTS = "PROPVOTERRIGHTS";
        private const string PROPVOTETYPE = "PROPVOTETYPE";
        private const string PROPWEIGHTFACTOR = "PROPWEIGHTFACTOR";
        private const string PROPYESNOABSVALIDATE = "PROPYESNOABSVALIDATE";
        private const string PROPYNAAPPROVED = "PROPYNAAPPROVED";
        private const string PROPYNANAME = "PROPYNANAME";
        private const string PROPYNANOTAPPROVED = "PROPYNANOTAPPROVED";
        private const string PROPYNAREGOTHER = "PROPYNAREGOTHER";
        private const string PROPYNAREGULATION = "PROPYNAREGULATION";
        private const string PROPYNARULE = "PROPYNARULE";
        private const string PROPYNASHOWNO = "PROPYNASHOWNO";
        private const string PROPYNASHOWYES = "PROPYNASHOWYES";
        private const string QUESTIONSCORETAG = "QUESTIONSCORE";
        private const string QUESTIONTAG = "QUESTION";
        private const string QUESTIONWEIGHTTAG = "QUESTIONWEIGHT";
        private const string RANKINGOVER100 = "RANKINGOVER100";
        private const string RECEIVEDVOTESTAG = "RECEIVEDVOTES";
        private const string RIGHTANSWERCHECKBOXTAG = "RIGHTANSWERCHECKBOX";
        private const string RIGHTANSWERCIRCLETAG = "RIGHTANSWERCIRCLE";
        private const string RIGHTANSWERTAG = "RIGHTANSWER";
        private const string RIGHTTAG = "RIGHT";
        private const string SCORETAG = "SCORE";
        private const string SEATANSWERTAG = "SEATANSWER";
        private const string SEATGOLDNUMTAG = "SEATGOLDNUM";
        private const string SEATGOLDTAG = "SEATGOLD";
        private const string SEATQUESTIONTAG = "SEATQUESTION";
        private const string SEATRIGHTNUMTAG = "SEATRIGHTNUM";
        private const string SEATWRONGNUMTAG = "SEATWRONGNUM";
        private const string SHOWVISIBLE = "SHOWVISIBLE";
        private const string SLIDEDIGITSTAG = "SLIDEDIGITS";
        private const string SLIDEKEEPBULLET = "SLIDEKEEPBULLET";
        /// <summary>
        /// Tag key holding the slide code. The chairman methods match it against the chairman
        /// codes, and isVotingPowerPointShow treats any non-empty value as a voting slide.
        /// </summary>
        private const string SLIDETYPETAG = "SLIDETYPE";
        private const string SLIDEVERSION = "SLIDEVERSION";
        private const string STDDEVIATIONTAG = "STDDEVIATION";
        private const string TAGTRUE = "True";
        private const string TIMERTYPETAG = "TIMERTYPE";
        private const string TIMESTAMPCOUNTERTAG = "TIMESTAMPCOUNTER";
        private const string TOTALTAG = "TOTAL";
        private const string VARIANCETAG = "VARIANCE";
        private const string VOTESTATUSTAG = "VOTESTATUS";
        /// <summary>
        /// Written by showHideVotingShapes with the values "True" or "false", which differ in case,
        /// so a reader of this tag should not compare it with TAGTRUE case-sensitively.
        /// </summary>
        private const string VOTINGSHAPEVISIBLETAG = "VOTINGSHAPEVISIBLE";
        private const string WEIGHTTAG = "WEIGHT";
        private const string YESNOABSAPPROVEDTAG = "YESNOABSAPPROVED";
        private const string YESNOABSNOPERCENTTAG = "YESNOABSNOPERCENT";
        private const string YESNOABSNOTAPPROVEDTAG = "YESNOABSNOTAPPROVED";
        private const string YESNOABSRESOLUTIONTAG = "YESNOABSRESOLUTION";
        private const string YESNOABSYESPERCENTTAG = "YESNOABSYESPERCENT";
        private int riskHighlight = 0xFE999A;
        /// <summary>
        /// COLORLIST, CHOICELIST, LASTLIST and LASTPAIRLIST each hold ten entries, so an index from
        /// 0 to 9 is valid in all of them.
        /// </summary>
        private int[] COLORLIST = { 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF, 0xFF7D00, 0x7D7D7D, 0xFFFFFF, 0x000000 };
        private string[] CHOICELIST = { "Choice 1", "Choice 2", "Choice 3", "Choice 4", "Choice 5", "Choice 6", "Choice 7", "Choice 8", "Choice 9", "Choice 10" };
        private string[] LASTLIST = { "0 correct answers", "1 correct answers", "2 correct answers", "3 correct answers", "4 correct answers", "5 correct answers", "6 correct answers", "7 correct answers", "8 correct answers", "9 correct answers" };
        /// <summary>
        /// Entry k of this list covers 2k and 2k + 1 correct answers. For example, index 3 is the
        /// label for 6 or 7 correct answers.
        /// </summary>
        private string[] LASTPAIRLIST = { "0-1 correct answers", "2-3 correct answers", "4-5 correct answers", "6-7 correct answers", "8-9 correct answers", "10-11 correct answers", "12-13 correct answers", "14-15 correct answers", "16-17 correct answers", "18-19 correct answers" };
        private string NODATA = "No Data or Others";
        private int testPageFontSize = 18;
        private int testGreyColor = 0x7C837D;
        private int testRedColor = 0x0000FF;
        private int testGreenColor = 0x00FF00;
        private int testYellowColor = 0x00FFFF;
        /// <summary>
        /// Shape name looked up on the chairman slide to receive the timer value, and the first of
        /// the three names checked by showHideVotingShapes.
        /// </summary>
        private string timerName = "Timer";
        private int timerSize = 24;
        /// <summary>
        /// Stays null under the one-argument constructor. The two-argument constructor fills it
        /// from XML, or with an empty HotKeyMgr when loading gives null.
        /// </summary>
        private HotKeyMgr hotKeyMgr = null;
        /// <summary>
        /// Created only by the two-argument constructor. Every slide method in this file calls it
        /// directly, so an instance built with the one-argument constructor cannot use them.
        /// </summary>
        private PowerPointMgrInterface.PowerPointMgr pptMgr = null;
        /// <summary>
        /// mergeFlag and resultAnimationFlag are set by setSlideParameter and cleared by
        /// resetSlideParameter after each successful createSlide. noZeroFlag is set the same way
        /// but is not cleared there.
        /// </summary>
        private bool mergeFlag = false;
        private bool noZeroFlag = false;
        private int BLACKCOLOR = 0x000000;
        private PPTEventListen eventListen = null;
        private IEdiVoteActionListener ediVoteActionListener = null;
        private bool resultAnimationFlag = false;
        private bool autoDisplayDone = false;
        private PowerPointMgrInterface.PowerPointShape defaultBar = null;
        private bool barGroup;
        private bool barSpecial;
        private bool barInfo;
        private string[] copyList;
        private string internalAction;
        private Thread internalActionThread = null;
        private bool internalActionThreadStop = false;
        private HotKey hotkeys = null;
        private bool PPTKeyEventListenStarted = false;
        private double[] MTMGraphValue = null;
        private int MTMDelta;
        private object[] MTMGraphValueMulti = null;
        private int[] MTMDeltaMulti = null;
        private int tempVote1;
        private int tempVote2;
        private int tempVote3;
        private double tempVoteGraph;
        private int nextCounter;
        private int passNumber;


        /// <summary>
        /// The shared resolution layout is built for the two Chairman codes. The number of keypad
        /// boxes comes from the length of answers passed in. The caller's answers are replaced by
        /// the four fixed choices. Any other Chairman code inserts the slide but adds no shapes,
        /// and the method still returns true.
        /// </summary>
        private bool createSlideChaiman(string code, string quest, string[] answers, string template)
        {

            // A null slide from insertSlide ends the method with false before answers is read, so
            // no shapes are added.
            PowerPointSlide selectedSlide = insertSlide(template);
            if (selectedSlide == null)
            {
                return false;
            }

            // The keypad count is read before answers is replaced, so it is the length of the
            // caller's array. answers must not be null here. For example, 30 caller answers give
            // 30 keypad boxes and still only four answer bars.
            int keypadCounter = answers.Length;

            switch (code)
            {
                case "ChairmanYesNo":
                    {
                        answers = new string[4];
                        answers[0] = "Yes";
                        answers[1] = "No";
                        answers[2] = "Abstain";
                        answers[3] = "No Vote";
                        // The overload receives the four fixed labels and the caller's keypad
                        // count. The two cases differ only in whether No or Abstain is listed
                        // second, and UpdateChairmansSlide relies on that order through yesChoice
                        // and noChoice.
                        createSlideChaiman(selectedSlide, answers, keypadCounter);
                        break;
                    }
                case "ChairmanYesAbs":
                    {
                        answers = new string[4];
                        answers[0] = "Yes";
                        answers[1] = "Abstain";
                        answers[2] = "No";
                        answers[3] = "No Vote";
                        createSlideChaiman(selectedSlide, answers, keypadCounter);
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// The slide is laid out in three parts: a "Resolution Passed" title with Yes and No
        /// indicator boxes, a grid of numbered keypad boxes, and one labelled bar per answer.
        /// </summary>
        private bool createSlideChaiman(PowerPointSlide selectedSlide, string[] answers, int keypadCounter)
        {

            // Positions and sizes are in slide points. The title sits at (30, 30), and the two
            // indicator boxes follow on the same row at x = 350 and x = 450.
            PowerPointShape shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(30, 30, 300, 30);
            shape.setText("Resolution Passed : ", 24, true);

            shape = selectedSlide.Shapes.AddShapeRectangle(350, 30, 60, 30);
            // ChairmanYes and ChairmanNo are the names UpdateChairmansSlide colours and
            // ResetChairmansSlide restores, so they must not change.
            shape.Name = "ChairmanYes";
            shape.setText("Yes", 18, true);
            shape = selectedSlide.Shapes.AddShapeRectangle(450, 30, 60, 30);
            shape.Name = "ChairmanNo";
            shape.setText("No", 18, true);

            // The keypad grid starts at (30, 100), below the title row, and its 25 pt tall boxes
            // sit in rows 31 pt apart.
            int x = 30;
            int y = 100;

            // Boxes step 33 pt across, with 20 boxes to a row and rows 31 pt apart. Wrapping
            // happens only for i below 100, so boxes after the 100th keep extending to the right
            // on the last row.
            for (int i = 0; i < keypadCounter; i++)
            {
                shape = selectedSlide.Shapes.AddShapeRectangle(x, y, 30, 25);
                // Boxes are named keypad1 to keypadN, counting from 1. UpdateChairmansSlide draws
                // 0-based keypad i on keypad(i + 1 - offset), and ResetChairmansSlide restores
                // keypad1 to keypad100 by the same names.
                shape.Name = "keypad" + (i + 1);
                shape.setText(Convert.ToString(i + 1), 12, false);
                x += 33;
                if (i < 100)
                {
                    // Worked trace: box 1 sits at (30, 100) and box 20 at x = 30 + 19 * 33 = 657.
                    // After i = 19, (19 + 1) % 20 is 0, so y becomes 131 and x returns to 30,
                    // putting box 21 at (30, 131).
                    if (((i + 1) % 20) == 0)
                    {
                        y += 31;
                        x = 30;
                        if (((i + 1) % 240) == 0)
                        {
                            x = 195;
                        }
                    }
                }
            }

            // Four answers share 220 pt of height, giving 55 pt per row, and each bar is 45 pt
            // tall.
            int offset = 220 / answers.Length;
            // Example with four answers and a 55 pt offset: labels and bars start at y = 300, 355,
            // 410 and 465, which keeps them below the keypad rows while the keypad count is small.
            for (int i = 0; i < answers.Length; i++)
            {
                // The answer label reads "n: text", for example "2: No" in the ChairmanYesNo
                // layout or "2: Abstain" in the ChairmanYesAbs layout.
                shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 300 + (i * offset), 150, 30);
                shape.setText((i + 1) + ": " + answers[i], 24, true);
                shape.Name = ANSWERTAG + (i + 1);
                if (shape.HasTextFrame)
                {
                    // Left alignment is applied only when the shape reports a text frame, so a
                    // shape without one keeps its default alignment.
                    shape.setTextAlignLeft();
                }
                // addBar gets id "1" to "4", which is the bar position that updateSlideBar and
                // resetSlideBar later address. The bar is 250 pt wide at x = 200, and offset - 10
                // = 45 pt tall, leaving a 10 pt gap between rows.
                addBar(Convert.ToString(i + 1), null, 200, 300 + (i * offset), 250, offset - 10);
            }

            // The "-info" labels created by addBar are moved to x = 550, clear of the 250 pt bars
            // that start at x = 200.
            for (int i = 0; i < answers.Length; i++)
            {
                shape = null;
                try
                {
                    // A missing label makes the lookup throw. The empty catch leaves shape null,
                    // so only labels that exist are moved.
                    shape = selectedSlide.Shapes["bar" + (i + 1) + "-info"];
                }
                catch (Exception)
                {
                }
                if (shape != null)
                {
                    shape.Left = 550;
                }
            }
            return true;
        }

        /// <summary>
        /// keypads, votes and weights are parallel arrays indexed by keypad. The timer value
        /// controls when colours are saved, and counter together with timer controls the reset. The
        /// method returns false only when the deck has no slide tagged ChairmanYesNo or
        /// ChairmanYesAbs.
        /// </summary>
        public bool UpdateChairmansSlide(int timer, int counter, string[] keypads, string[] votes, string[] weights)
        {


            PowerPointSlide chairmansSlide = null;

            // yesChoice holds the vote value counted as No, and noChoice holds the value counted
            // as Abstain. Vote value 1 is always Yes, and any other value counts as No Vote.
            int yesChoice = 2;
            int noChoice = 3;

            // Slides are numbered from 1, so the loop runs to GetNumberOfSlide inclusive. The
            // first chairman slide wins, and any later one is never updated.
            for (int i = 1; i < pptMgr.GetNumberOfSlide() + 1; i++)
            {
                PowerPointSlide slide = pptMgr.GetSlide(i);
                if (slide.Tags[SLIDETYPETAG].Equals("ChairmanYesNo"))
                {
                    yesChoice = 2;
                    noChoice = 3;
                    chairmansSlide = slide;
                    break;
                }
                // In the ChairmanYesAbs layout the values swap. Vote 3 counts as No and vote 2
                // counts as Abstain, which matches the labels Yes, Abstain, No, No Vote drawn by
                // createSlideChaiman.
                if (slide.Tags[SLIDETYPETAG].Equals("ChairmanYesAbs"))
                {
                    yesChoice = 3;
                    noChoice = 2;
                    chairmansSlide = slide;
                    break;
                }
            }
            if (chairmansSlide == null)
            {
                return false;
            }

            // A counter of zero together with a timer of zero is the reset request. No vote data
            // is read in that case.
            if ((counter == 0) && (timer == 0))
            {
                // A reset does not read keypads, votes or weights, and it clears whichever
                // chairman slide ResetChairmansSlide finds first.
                ResetChairmansSlide();
                return true;
            }

            PowerPointShape shape;

            // A timer value of 1 is the first tick of a vote. The current fill colours are stored
            // here so that ResetChairmansSlide can restore them later. Tags.Add is used, so on a
            // later vote the tag may already exist. Any failure is ignored per shape.
            if (timer == 1)
            {
                shape = null;
                try
                {
                    shape = chairmansSlide.Shapes["ChairmanYes"];
                    shape.Tags.Add("ResetColor",Convert.ToString(shape.GetBackgroundColor()));
                }
                catch (Exception)
                {
                }
                try
                {
                    shape = chairmansSlide.Shapes["ChairmanNo"];
                    shape.Tags.Add("ResetColor", Convert.ToString(shape.GetBackgroundColor()));
                }
                catch (Exception)
                {
                }
                // Colours are saved for keypad1 to keypadN, where N is keypads.Length. The Agenda
                // offset is not applied here, so the saved boxes can differ from the boxes
                // coloured later.
                for (int i = 0; i < keypads.Length; i++)
                {
                    try
                    {
                        shape = chairmansSlide.Shapes["keypad" + (i + 1)];
                        shape.Tags.Add("ResetColor", Convert.ToString(shape.GetBackgroundColor()));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            shape = null;
            try
            {
                // The counter and timer shapes are optional. A missing name is caught, and that
                // display is left out of the update.
                shape = chairmansSlide.Shapes[counterName];
            }
            catch (Exception)
            {
            }
            if (shape != null)
            {
                updateCounter(chairmansSlide, shape, counter);
            }
            shape = null;
            try
            {
                shape = chairmansSlide.Shapes[timerName];
            }
            catch (Exception)
            {
            }
            if (shape != null)
            {
                updateTimer(chairmansSlide, shape, timer);
            }

            // Boxes that cast a No Vote or an unknown value are not recoloured, so these three
            // colours are the only ones a keypad box can receive here.
            int color_yes = GREENCOLOR;
            int color_no = REDCOLOR;
            int color_abstain = YELLOWCOLOR;
            // The numberOccurences_ values count keypads, and the scoring_ values add up each
            // keypad's parsed weight. For example, two Yes votes with weights 3 and 5 give
            // numberOccurences_yes 2 and scoring_yes 8.
            int numberOccurences_yes = 0;
            int numberOccurences_no = 0;
            int numberOccurences_abstain = 0;
            int numberOccurences_novote = 0;
            int scoring_yes = 0;
            int scoring_no = 0;
            int scoring_abstain = 0;
            int scoring_novote = 0;

            // The Agenda property is used as an offset into the keypad list, and it defaults to 0
            // when the property is missing or not a number. With no AgendaDuration, the upper
            // bound defaults to keypads.Length minus that offset. For example, 120 keypads with
            // Agenda 20 give 100.
            int majorityReduction = 0;
            // A missing or non-numeric Agenda leaves majorityReduction at 0, because
            // Convert.ToInt32 throws and the catch keeps the starting value.
            try
            {
                majorityReduction = Convert.ToInt32(getPropertyFromSlide(chairmansSlide, RendererProperty.Agenda));
            }
            catch (Exception)
            {
            }
            int upperTriangle = keypads.Length-majorityReduction;
            try
            {
                // AgendaDuration replaces the bound rather than adding to the offset. Example:
                // Agenda 21 and AgendaDuration 40 turn the offset into 20, so keypad indices 20 to
                // 39 are drawn on keypad1 to keypad20.
                upperTriangle = Convert.ToInt32(getPropertyFromSlide(chairmansSlide, RendererProperty.AgendaDuration));
            }
            catch (Exception)
            {
            }
            // The offset is decremented after the default bound is worked out, so an Agenda of 1
            // (or none) means no shift. Keypad i (0-based) is drawn on shape "keypad" + (i + 1 -
            // majorityReduction). With Agenda 21, keypad index 20 lands on keypad1.
            if (majorityReduction > 0) majorityReduction--;

            // When ChairmanReady is On, each box shows the keypad's own code rather than its
            // sequence number.
            bool accessCode = false;
            // The property string is compared with the enum name of RendererValue.On, so only that
            // exact text switches to keypad codes.
            if (getPropertyFromSlide(chairmansSlide, RendererProperty.ChairmanReady).Equals(RendererValue.On.ToString()))
            {
                accessCode = true;
            }

            // Every keypad is counted in the totals, including those outside the drawn window. A
            // vote or weight that does not parse skips that keypad entirely, because the whole
            // body sits in one try block.
            for (int i = 0; i < keypads.Length; i++)
            {
                // Both values are reset to 0 on each pass, so a keypad whose parse fails cannot
                // keep the previous keypad's vote.
                int numberVote = 0;
                int numberWeight = 0;
                try
                {
                    // If votes or weights is shorter than keypads, the index throws inside the
                    // try, and those extra keypads are neither counted nor drawn.
                    numberVote = Convert.ToInt32(votes[i]);
                    numberWeight = Convert.ToInt32(weights[i]);
                    // Worked example for the ChairmanYesAbs layout, where yesChoice is 3 and
                    // noChoice is 2. Vote 1 goes to Yes, vote 3 to No, vote 2 to Abstain, and vote
                    // 4 or 0 to No Vote.
                    if (numberVote == 1)
                    {
                        numberOccurences_yes++;
                        scoring_yes = scoring_yes + numberWeight;
                    }
                    else if (numberVote == yesChoice)
                    {
                        numberOccurences_no++;
                        scoring_no = scoring_no + numberWeight;
                    }
                    else if (numberVote == noChoice)
                    {
                        numberOccurences_abstain++;
                        scoring_abstain = scoring_abstain + numberWeight;
                    }
                    else
                    {
                        numberOccurences_novote++;
                        scoring_novote = scoring_novote + numberWeight;
                    }
                    // A keypad is drawn only when the offset is at most i and i is less than
                    // upperTriangle. Keypads that cast no vote keep their existing colour.
                    if (i >= majorityReduction)
                    {
                        if (i < upperTriangle)
                        {
                            // The counts above are already updated when this lookup runs, so a
                            // missing keypad box loses only the drawing, not the vote.
                            shape = chairmansSlide.Shapes["keypad" + (i + 1 - majorityReduction)];
                            if (accessCode)
                            {
                                shape.setText(keypads[i], -1);
                            }
                            else
                            {
                                // Without keypad codes, the box shows the 1-based keypad index,
                                // not its shifted box number. With an offset of 20, keypad1 shows
                                // "21".
                                shape.setText(Convert.ToString(i + 1), -1);
                            }
                            if (numberVote == 1)
                            {
                                shape.SetBackgroundColor(color_yes);
                            }
                            else if (numberVote == yesChoice)
                            {
                                shape.SetBackgroundColor(color_no);
                            }
                            else if (numberVote == noChoice)
                            {
                                shape.SetBackgroundColor(color_abstain);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Only Yes and No are compared for the result. A tie lights ChairmanNo. Neither
            // indicator is cleared first, so a colour set earlier stays until reset.
            if (numberOccurences_yes > numberOccurences_no)
            {
                // Example: 5 Yes and 5 No give a tie, so ChairmanNo is coloured. With no votes at
                // all, both counts are 0 and ChairmanNo is also coloured.
                shape = null;
                try
                {
                    shape = chairmansSlide.Shapes["ChairmanYes"];
                }
                catch (Exception)
                {
                }
                if (shape != null)
                {
                    shape.SetBackgroundColor(color_yes);
                }
            }
            else
            {
                shape = null;
                try
                {
                    shape = chairmansSlide.Shapes["ChairmanNo"];
                }
                catch (Exception)
                {
                }
                if (shape != null)
                {
                    shape.SetBackgroundColor(color_no);
                }
            }

            // The total includes No Vote. max is the largest single count and is passed on to
            // updateSlideBar.
            int total = numberOccurences_yes + numberOccurences_no + numberOccurences_abstain + numberOccurences_novote;
            // Example: 3 Yes, 2 No, 1 Abstain and 4 No Vote give a total of 10 and a max of 4.
            // Each bar receives its own count along with these shared values.
            int max = numberOccurences_yes;
            if (numberOccurences_no > max)
            {
                max = numberOccurences_no;
            }
            if (numberOccurences_abstain > max)
            {
                max = numberOccurences_abstain;
            }
            if (numberOccurences_novote > max)
            {
                max = numberOccurences_novote;
            }
            // The bars are indexed by their slide position, so the No and Abstain counts are sent
            // to positions yesChoice and noChoice to match the answer order on the slide.
            updateSlideBar(chairmansSlide, null, 1, numberOccurences_yes, total, max);
            // In the ChairmanYesAbs layout yesChoice is 3, so the No count goes to bar 3 and the
            // Abstain count to bar 2, matching where those labels are drawn.
            updateSlideBar(chairmansSlide, null, yesChoice, numberOccurences_no, total, max);
            updateSlideBar(chairmansSlide, null, noChoice, numberOccurences_abstain, total, max);
            updateSlideBar(chairmansSlide, null, 4, numberOccurences_novote, total, max);

            try
            {
                shape = chairmansSlide.Shapes["bar1-info"];
                // The info text is the count, three spaces, then the weighted total. For example,
                // 3 Yes votes with weights adding up to 7 show "3   7".
                shape.setText(numberOccurences_yes + "   " + scoring_yes, -1);
            }
            catch (Exception)
            {
            }
            // The info text on bars 2 and 3 is chosen by slide layout, so that each shows "count
            // weighted total" for the answer printed beside it.
            try
            {
                // With yesChoice 2 (ChairmanYesNo), bar 2 shows the No figures. With yesChoice 3
                // (ChairmanYesAbs), bar 2 shows the Abstain figures.
                shape = chairmansSlide.Shapes["bar2-info"];
                if (yesChoice == 2)
                {
                    shape.setText(numberOccurences_no + "   " + scoring_no, -1);
                }
                else
                {
                    shape.setText(numberOccurences_abstain + "   " + scoring_abstain, -1);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                shape = chairmansSlide.Shapes["bar3-info"];
                if (yesChoice == 3)
                {
                    shape.setText(numberOccurences_no + "   " + scoring_no, -1);
                }
                else
                {
                    shape.setText(numberOccurences_abstain + "   " + scoring_abstain, -1);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                shape = chairmansSlide.Shapes["bar4-info"];
                shape.setText(numberOccurences_novote + "   " + scoring_novote, -1);
            }
            catch (Exception)
            {
            }

            return true;
        }

        /// <summary>
        /// The reset looks for slides tagged "Chairman..." and restores the colours saved in the
        /// ResetColor tags. It also clears bars 1 to 4 and sets each info box to "-".
        /// </summary>
        private void ResetChairmansSlide()
        {
            // This search matches any tag that starts with "Chairman", while UpdateChairmansSlide
            // accepts only the two exact codes, so in a deck with several chairman slides the two
            // methods can pick different slides.
            PowerPointSlide chairmansSlide = null;

            for (int i = 1; i < pptMgr.GetNumberOfSlide() + 1; i++)
            {
                PowerPointSlide slide = pptMgr.GetSlide(i);
                if (slide.Tags[SLIDETYPETAG].StartsWith("Chairman"))
                {
                    chairmansSlide = slide;
                    break;
                }
            }
            if (chairmansSlide == null)
            {
                return;
            }
            PowerPointShape shape=null;
            try
            {
                shape = chairmansSlide.Shapes["ChairmanYes"];
                // The colour comes back from the tag as text and is converted to int, and any
                // failure in this step leaves the indicator unchanged.
                int resetColor = Convert.ToInt32(shape.Tags["ResetColor"]);
                shape.SetBackgroundColor(resetColor);
            }
            catch (Exception)
            {
            }
            try
            {
                shape = chairmansSlide.Shapes["ChairmanNo"];
                int resetColor = Convert.ToInt32(shape.Tags["ResetColor"]);
                shape.SetBackgroundColor(resetColor);
            }
            catch (Exception)
            {
            }
            // Keypad boxes 1 to 100 are restored. Any box that is missing or has no saved colour
            // is skipped.
            for (int i = 0; i < 100; i++)
            {
                // A failed lookup or conversion for one box is caught on its own, so the loop
                // still goes on to the remaining boxes.
                try
                {
                    shape = chairmansSlide.Shapes["keypad" + (i + 1)];
                    int resetColor = Convert.ToInt32(shape.Tags["ResetColor"]);
                    shape.SetBackgroundColor(resetColor);
                }
                catch (Exception)
                {
                }
            }
            // Bars 1 to 4 are cleared, and each call passes 4 as its second argument, matching the
            // four answer bars built by createSlideChaiman.
            resetSlideBar(chairmansSlide, 1, 4);
            resetSlideBar(chairmansSlide, 2, 4);
            resetSlideBar(chairmansSlide, 3, 4);
            resetSlideBar(chairmansSlide, 4, 4);
            try
            {
                shape = chairmansSlide.Shapes["bar1-info"];
                // "-" marks an empty result until the next update writes "count   weighted total"
                // again.
                shape.setText("-", -1);
            }
            catch (Exception)
            {
            }
            try
            {
                shape = chairmansSlide.Shapes["bar2-info"];
                shape.setText("-", -1);
            }
            catch (Exception)
            {
            }
            try
            {
                shape = chairmansSlide.Shapes["bar3-info"];
                shape.setText("-", -1);
            }
            catch (Exception)
            {
            }
            try
            {
                shape = chairmansSlide.Shapes["bar4-info"];
                shape.setText("-", -1);
            }
            catch (Exception)
            {
            }
            
        }


        private bool seatFirstShow = false;
        private int currentTime = 0;

        /// <summary>
        /// This constructor stores only the action listener. pptMgr and hotKeyMgr remain null, and
        /// no key listener is started.
        /// </summary>
        public PowerPointCtl(IEdiVoteActionListener ediVoteActionListener)
        {
            this.ediVoteActionListener = ediVoteActionListener;
        }

        /// <summary>
        /// The hotkey setup is loaded from XML first. An empty HotKeyMgr is used if loading returns
        /// null. The key listener is started before the action listener is passed on to pptMgr.
        /// </summary>
        public PowerPointCtl(object obj, IEdiVoteActionListener ediVoteActionListener)
        {
            // The manager receives this instance and obj through Initialization before anything
            // else runs. obj is passed on unchanged.
            pptMgr = new PowerPointMgr.PowerPointManager();
            pptMgr.Initialization(this, obj);
            if (hotKeyMgr == null)
            {
                hotKeyMgr = JaldaDex.HotKeyMgr.LoadXml();
            }
            if (hotKeyMgr == null)
            {
                hotKeyMgr = new HotKeyMgr();
            }

            // Starting the key listener before the action listener is stored means a key event in
            // that gap still sees the action listener as null.
            initPPTKeyEventListen();

            this.ediVoteActionListener = ediVoteActionListener;
            pptMgr.SetEdiVoteActionListener(ediVoteActionListener);
        }

        /// <summary>
        /// The finalizer stops the key listener when this object is collected.
        /// </summary>
        ~PowerPointCtl()
        {
            // A finalizer runs on the garbage collector's finalizer thread at no fixed time, so
            // the key listener can stay active long after the last use of this object.
            endPPTKeyEventListen();
        }

        public void setPPTEventListen(PPTEventListen listen)
        {
            eventListen = listen;
        }


        public bool IsPresenterViewMode()
        {
            return pptMgr.ShowPresenterView();
        }


        public bool saveAsModel(string fileName)
        {
            return pptMgr.SaveAsModel(fileName);
        }

        /// <summary>
        /// Any value other than "true" (case-insensitive) turns the flag off. NoZeroFlag is checked
        /// separately, so it is evaluated even after the other branches run.
        /// </summary>
        public bool setSlideParameter(RendererParameter param, string value)
        {
            // Example: "TRUE" or "True" set the flag because the value is lowercased first, while
            // "yes" or "1" clear it. A null value makes ToLower throw. Parameters that match none
            // of the branches change nothing, and the method returns true in every case that does
            // not throw.
            if (param == RendererParameter.ColumnGraphFlag)
            {
                if (value.ToLower().Equals("true"))
                {
                    mergeFlag = true;
                }
                else
                {
                    mergeFlag = false;
                }
            }
            else if (param == RendererParameter.TransitionFlag)
            {
                if (value.ToLower().Equals("true"))
                {
                    resultAnimationFlag = true;
                }
                else
                {
                    resultAnimationFlag = false;
                }
            }
            if (param == RendererParameter.NoZeroFlag)
            {
                if (value.ToLower().Equals("true"))
                {
                    noZeroFlag = true;
                }
                else
                {
                    noZeroFlag = false;
                }
            }
            return true;
        }

        /// <summary>
        /// noZeroFlag is not cleared here, so it carries over to the slides created after it.
        /// </summary>
        private void resetSlideParameter()
        {
            // Called by createSlide only after a successful create, so flags set before a failed
            // create still apply to the next attempt.
            mergeFlag = false;
            resultAnimationFlag = false;
        }

        public bool copySlide()
        {
            return pptMgr.CopySlide();
        }

        public bool pasteSlide()
        {
            return pptMgr.PasteSlide();
        }


        public bool insertSlideFromFile(string path)
        {
            try
            {
                // Any exception from the insert is swallowed and turned into a false result.
                insertSlideFile(path);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool saveAs(string path, bool slideOnly)
        {

            // The result is true on both branches, whatever SaveSlide or SavePresentation do.
            if (slideOnly)
            {
                pptMgr.SaveSlide(path);
            }
            else
            {
                pptMgr.SavePresentation(path);
            }
            return true;
        }

        public bool SaveSlide(string path, string filter, int width, int height)
        {
            return pptMgr.SaveSlide(path, filter, width, height);
        }
        public bool SaveSlide(string slideName, string path, string filter, int width, int height)
        {
            PowerPointSlide selectedSlide = null;
            // Slides are numbered from 1, and names are compared with string.Equals, which is
            // exact and case-sensitive. The first match is saved, and false means no slide has
            // that name.
            for (int i = 1; i < pptMgr.GetNumberOfSlide() + 1; i++)
            {
                PowerPointSlide slide = pptMgr.GetSlide(i);
                if (slide.Name.Equals(slideName))
                {
                    selectedSlide = slide;
                    break;
                }
            }
            if (selectedSlide != null)
            {
                return selectedSlide.SaveSlide(path, filter, width, height);
            }
            return false;
        }

        /// <summary>
        /// The new state is taken from the first timer, counter or not-responder shape found, which
        /// is toggled, and every such shape in the deck is set to match it. The visibility tag is
        /// written on every slide, even those with none of these shapes.
        /// </summary>
        public void showHideVotingShapes()
        {
            // value starts as true, so when the deck has no timer, counter or not-responder shape
            // at all, every slide ends up tagged "True" and no shape changes.
            bool value = true;
            bool first = true;
            for (int i = 1; i < pptMgr.GetNumberOfSlide() + 1; i++)
            {
                PowerPointSlide slide = pptMgr.GetSlide(i);
                for (int j = 0; j < 3; j++)
                {
                    PowerPointShape shape = null;
                    if (j == 0)
                    {
                        shape = slide.GetShape(timerName);
                    }
                    else if (j == 1)
                    {
                        shape = slide.GetShape(counterName);
                    }
                    else if (j == 2)
                    {
                        shape = slide.GetShape(notRespondName);
                    }
                    if (shape != null)
                    {
                        // Only the first shape found decides the new state. Example: if the first
                        // timer found is visible, value becomes false and every later timer,
                        // counter and not-responder shape is hidden, whatever its own state.
                        if (first)
                        {
                            if (shape.Visible)
                            {
                                value = false;
                            }
                            else
                            {
                                value =  true;
                            }
                            first = false;
                        }
                        shape.Visible = value;
                    }
                    // The tag is written on each of the three inner passes for every slide. Slides
                    // scanned before the first such shape is found keep the starting value "True"
                    // even when later shapes are hidden.
                    if (value)
                    {
                        slide.AddTag(VOTINGSHAPEVISIBLETAG, "True");
                    }
                    else
                    {
                        slide.AddTag(VOTINGSHAPEVISIBLETAG, "false");
                    }
                }
            }
        }

        public void showChartShapeOnAllSlides()
        {
            // Only slides whose ShowChart property reads the On value are touched, and the chart
            // is made visible, never hidden.
            for (int i = 1; i < pptMgr.GetNumberOfSlide() + 1; i++)
            {
                PowerPointSlide slide = pptMgr.GetSlide(i);
                if(getPropertyFromSlide(slide,RendererProperty.ShowChart).Equals(RendererValue.On.ToString()))
                {
                    SetShapeVisible(slide, RendererShapeName.MSGRAPH, -1, true);
                }
            }
        }

        /// <summary>
        /// Hiding needs a running show slide. Showing falls back to the slide selected in the
        /// editor. The stop box is only ever hidden here.
        /// </summary>
        public void setVotingShapesVisible(bool visible)
        {
            PowerPointSlide slide = pptMgr.GetShowSlide();
            if (slide == null)
            {
                if (visible == false)
                {
                    return;
                }
                slide = pptMgr.GetCurrentSlide();
            }
            if (slide == null)
            {
                return;
            }
            // The timer, counter and not-responder helpers get the same flag. The slide found
            // above only decides whether to go on at all.
            setTimerVisible(visible);
            setCounterVisible(visible);
            setNotRespondVisible(visible);

            PowerPointShape shape = null;
            // The start box follows the flag both ways, while the stop box below changes only when
            // hiding.
            shape = slide.GetShape(PERMANENTBOXSTARTTAG);
            if (shape != null)
            {
                shape.Visible = visible;
            }
            if (!visible)
            {
                shape = null;
                shape = slide.GetShape(PERMANENTBOXSTOPTAG);
                if (shape != null)
                {
                    shape.Visible = visible;
                }
            }
            
        }

        /// <summary>
        /// Voting shapes are hidden while the presentation runs full screen and shown otherwise. If
        /// the full-screen check throws, they stay visible.
        /// </summary>
        public void resetVotingShapesVisible()
        {
            bool visible = true;
            try
            {
                // A full-screen show hides the voting shapes, and an editor view, or a failure in
                // the check, shows them.
                if (pptMgr.PresIsFullScreen())
                {
                    visible = false;
                }
            }catch(Exception)
            {
            }
            // The slide serves only as a guard: with neither a show slide nor an editor selection,
            // the shapes are left as they are.
            PowerPointSlide slide = pptMgr.GetShowSlide();
            if (slide == null)
            {
                slide = pptMgr.GetCurrentSlide();
            }
            if (slide == null)
            {
                return;
            }
            setTimerVisible(visible);
            setCounterVisible(visible);
            setNotRespondVisible(visible);
        }

        public void SlideShowGotoSlide(int index, string name)
        {
            pptMgr.SlideShowGotoSlide(index, name);
        }

        public string getSelectedSlideName()
        {
            // Unlike getCurrentSlideName, there is no null check, so this call needs a slide to be
            // selected in the editor.
            PowerPointSlide slide = pptMgr.GetCurrentSlide();
            return slide.Name;
        }

        /// <summary>
        /// The running show slide is used first, then the editor selection. An empty string means
        /// neither exists.
        /// </summary>
        public string getCurrentSlideName()
        {
            PowerPointSlide slide = pptMgr.GetShowSlide();
            if (slide == null)
            {
                slide = pptMgr.GetCurrentSlide();
            }
            if (slide == null)
            {
                return "";
            }
            return slide.Name;
        }
        public string getPresentationName()
        {
            return pptMgr.PresentationName;
        }

        public string[] getSlideNameList()
        {
            // Names are returned in the order GetSlides gives, one entry per slide, and the array
            // is empty when the deck has no slides.
            PowerPointSlide[] slides = pptMgr.GetSlides();
            string[] names = new string[slides.Length];
            for (int i = 0; i < slides.Length; i++)
            {
                names[i] = slides[i].Name;
            }
            return names;
        }

        /// <summary>
        /// A deck counts as a voting show when any slide has a non-empty slide-type tag.
        /// </summary>
        public bool isVotingPowerPointShow()
        {
            PowerPointSlide[] slides = pptMgr.GetSlides();
            foreach (PowerPointSlide slide in slides)
            {
                // A null or empty tag means the slide has no voting code, and the loop goes on to
                // the next slide.
                string code = slide.Tags[SLIDETYPETAG];
                if ((code != null) && (!code.Equals("")))
                {
                    return true;
                }
            }
            
            return false;
        }




        /// <summary>
        /// For YesNo and YesNoBar the caller's answers are replaced with Yes and No before the
        /// switch. Seat1Part2, QATextingCat and SeatTable return early, so they skip the
        /// post-processing and addTag below.
        /// </summary>
        public bool createSlide(string code, string quest, int digits, string[] answers, bool[] rights, int[] weights, string template, bool bulletMode)
        {
            // The trace line records the code, question and digit count before any slide is built,
            // even for codes that later fail.
            Trace.WriteLine("Create slide " + code + "," + quest +","+ digits);
            if(answers!=null)
            {
                Trace.WriteLine("answers Length"+answers.Length);
            }
            // The replacement happens before the switch, so the YesNo builders and addTag see only
            // Yes and No, whatever the caller passed.
            if (code.Equals("YesNo") || code.Equals("YesNoBar"))
            {
                answers = new string[2];
                answers[0] = "Yes";
                answers[1] = "No";
            }
            // result stays false for a code that matches neither a case nor a prefix, so an
            // unknown code creates nothing and returns false.
            bool result = false;
            switch (code)
            {
                case "TofTest":
                    {
                        result = createTofTest(quest, answers, template);
                        break;
                    }
                case "Empty":
                    {
                        result = createEmpty(quest, answers, template);
                        break;
                    }
                case "Q":
                    {
                        // "Q" passes null answers and true as the fourth argument, while "A"
                        // passes the answers and false. The same builder handles both.
                        result = createSlideMulti(quest, null, template, true, bulletMode);
                        break;
                    }
                case "QA":
                case "Slot":
                case "QABH":
                case "QABV":
                case "QAMSVGraph":
                case "QAMSHGraph":
                case "QAMSPie":
                case "MultiRating":
                case "MultiPrio":
                case "MultiPrioDyn":
                case "MultiPrioHorBar":
                case "QABHAlpha":
                case "QAMSVGraphDemoComp":
                case "YesNoAbs+":
                    {
                        result = createSlideMulti(quest, answers, template, true, bulletMode);
                        break;
                    }
                case "YesNo":
                    {
                        result = createSlideYesNo(quest, null, template);
                        break;
                    }
                case "YesNoBar":
                    {
                        result = createSlideYesNoBar(quest, null, template);
                        break;
                    }
                case "MTMBarGraph":
                    {
                        result = createSlideMTMBarGraph(quest, null, template);
                        break;
                    }
                case "A":
                    {
                        result = createSlideMulti(quest, answers, template, false, bulletMode);
                        break;
                    }
                case "RightA":
                    {
                        result = createSlideRightAnswer(quest, answers, template);
                        break;
                    }
                case "Bars":
                case "PairedWeightingDistri":
                case "MultiPrioBar":
                case "MultiRatingBar":
                    {
                        // The four bar codes share one builder, which receives the answers and a
                        // fixed 2.
                        result = createSpecialSlideBar(quest, answers, template, 2);
                        break;
                    }
                case "Indiv50":
                case "Indiv150":
                case "Indiv250":
                case "Indiv50V":
                case "Indiv50Grid":
                    {
                        result = createIndividualSlide(code, quest, answers, template);
                        break;
                    }
                case "Seat1":
                    {
                        result = createSeatSlide(code, quest, answers, template);
                        break;
                    }
                case "Seat1Part2":
                    {
                        result = createSeatSlide(code, quest, answers, template);
                        return result;
                    }
                case "MultiPrioScoring":
                case "MultiPrioScoringTotal":
                case "MultiScoring":
                    {
                        // The scoring builders take only answers.Length, so answers must not be
                        // null for these codes.
                        result = createScoringSlidePrio(answers.Length, template);
                        break;
                    }
                case "MSGraph":
                case "MSPie":
                case "MSExplodedPie":
                case "ListProcDistri":
                    {
                        result = createSlideMSGraph(code, quest, answers, template);
                        break;
                    }
                case "MTMBar":
                case "MTMGraph":
                case "MTM++":
                    {
                        result = createSlideMomentToMoment(code, quest, answers, template);
                        break;
                    }
                case "MultiStakedBar":
                    {
                        result = createMSStackedBarGraph(code, answers, template);
                        break;
                    }
                case "MultiPrioStakedBar":
                    {
                        result = createMSPrioStackedBarGraph(code, digits, answers, template);
                        break;
                    }
                case "TestPage":
                    {
                        result = createTestSlide(code, "", template);
                        break;
                    }
                case "YesNoAbs+Distri":
                        {
                        result = createSlideYesNoGraph(code, quest, answers, template);
                        break;
                    }
                case "XYGraph":
                case "MultiRatingXYGraph":
                    {
                        // XYGraph codes pass the answer count, and the three codes in the next
                        // group also pass the answers themselves.
                        result = createMSXYGraph(answers.Length, quest, template);
                        break;
                    }
                case "ListProcXY":

                case "PairedWeightingXY":
                case "PairedWeightingSubXY":
                    {
                        result = createMSXYGraph(answers.Length, quest, template, answers);
                        break;
                    }
                case "MultiQ":
                    {
                        result = createSlideMultiQuestions(quest, answers, template);
                        break;
                    }
                case "DemoSliding":
                    {
                        result = createSlideDemoSliding(quest, answers, template);
                        break;
                    }
                case "AuctionCounter":
                case "AuctionValue":
                case "HCBAuctions":
                    {
                        // Auction slides are tagged with no answers, rights or weights.
                        result = createSlideAuction(code, quest, template);
                        // Nulling these locals means the later addTag call tags the auction slide
                        // with no answer, right or weight data.
                        answers = null;
                        rights = null;
                        weights = null;
                        break;
                    }
                case "ListProcHighscore":
                    {
                        result = createListProcessingSlideHit(quest, answers, template);
                        break;
                    }
                case "ListProcHighscoreGraph":
                    {
                        result = createListProcessingSlideHitGraph(quest, answers, template);
                        break;
                    }
                case "RiskSingle1":
                case "RiskSingle2":
                case "RiskSingle3":
                case "RiskMulti":
                case "RiskList":
                    {
                        result = createRiskSlide(code, quest, digits, answers, rights, weights, template);
                        break;
                    }
                case "Delegate":
                    {
                        result = createDelegateSlide(code, quest, answers, template);
                        break;
                    }
                case "Joker1":
                    {
                        result = createSlideJokerCategory(quest, answers, template);
                        break;
                    }
                case "Joker2":
                    {
                        result = createSlidePlayJoker(quest, template);
                        break;
                    }
                case "QATexting":
                    {
                        result = createTexting(quest, answers, template);
                        break;
                    }
                case "QATextingCat":
                    {
                        // QATextingCat is the one builder that returns the slide itself, so it is
                        // tagged here and returns before the post-processing switch.
                        PowerPointSlide slide = createTextingCat(quest, answers, template);
                        if (slide != null)
                        {
                            addTag(slide, code, quest, digits, answers, rights, weights);
                            return true;
                        }
                        return false;
                    }
                case "QAMSComparisonGraph":
                    {
                        result = createEmpty(quest, answers, template);
                        break;
                    }
                case "Bubble":
                    {
                        result = createEmpty(quest, answers, template);
                        break;
                    }
            }
            // Prefix codes are handled after the switch. A code matched by both the switch and a
            // prefix keeps the result of the prefix handler.
            if (code.StartsWith("Chairman"))
            {
                // A chairman code matches no case, so only this call builds it. addTag later
                // receives the caller's answers, because the four fixed choices are assigned only
                // inside createSlideChaiman.
                result = createSlideChaiman(code, quest, answers, template);
            }

            if (code.StartsWith("SeatTable"))
            {
                // SeatTable returns straight after its builder, so its slide gets no
                // post-processing, no tags from addTag and no flag reset here.
                result = createSlideSeatTable(code, quest, answers, template);
                return result;
            }
            if (code.StartsWith("RegionCountry"))
            {
                result = createSlideRegionCountry(code, quest, answers, template);
            }
            if (code.StartsWith("Slider"))
            {
                result = createSlideSlider(code, quest, answers, template);
            }
            if (code.StartsWith("SMSSlide"))
            {
                result = createSlideSMS(code, quest, answers, template);
            }
            // Post-processing assumes the new slide is the current one. Tags are written last, and
            // the per-slide flags are reset after each successful create.
            if (result)
            {
                // GetCurrentSlide is assumed to return the slide just built, and every shape added
                // below goes on it.
                PowerPointSlide slide = pptMgr.GetCurrentSlide();
                switch (code)
                {
                    case "QABH":
                    case "QABHAlpha":
                    case "MultiPrioHorBar":
                        {
                            // The YesNoAbs+ case below adds the same right-hand bars and then the
                            // Yes/No/Abstain info shapes.
                            addRightHorizontalBars(slide, code, answers, null);
                            break;
                        }
                    case "YesNoAbs+":
                        {
                            addRightHorizontalBars(slide, code, answers, null);
                            addSlideYesNoAbsInfo(slide);
                            break;
                        }
                    case "QABV":
                        {
                            addRightVerticalBars(slide, answers, null);
                            break;
                        }
                    case "Delegate":
                        {
                            createEdiVoteButton(slide);
                            // The pause text box sits at y = -20, above the top edge of the slide,
                            // with size 1 text, and the appear effect is added under the name
                            // "Pause".
                            PowerPointShape shape = shape = slide.Shapes.AddTextboxTextOrientationHorizontal(600, -20, 100, 50);
                            shape.setText("EdiVotePause", 1, false);
                            shape.Name = "EdiVotepause";
                            slide.AddAppearEffect(shape, 3, "Pause");
                            setProperty(RendererProperty.EdivotePause, "True");
                            break;
                        }
                    case "QAMSVGraph":
                    case "QAMSHGraph":
                    case "QAMSPie":
                    case "QAMSVGraphDemoComp":
                    case "QAMSComparisonGraph":
                    case "Bubble":
                        {
                            // These graph codes were built with the multi-answer builder or as
                            // empty slides, and the graph is added to the new slide only here.
                            addMSGraph(slide, code, answers);
                            break;
                        }
                    case "MultiRating":
                    case "MultiPrio":
                    case "MultiPrioDyn":
                    case "MultiRatingBar":
                        {
                            break;
                        }
                }
                // The prefix test also matches MultiPrioHorBar, MultiPrioBar, MultiPrioScoring,
                // MultiPrioScoringTotal, MultiPrioDyn and MultiPrioStakedBar, so all of them are
                // marked as multiple choice.
                if (code.StartsWith("MultiPrio"))
                {
                    setProperty(RendererProperty.MultipleChoice, "true");
                }
                // Tags are written after all shapes exist. The flag reset follows them, so the
                // flags count for this slide only, except noZeroFlag.
                addTag(slide, code, quest, digits, answers, rights, weights);
                resetSlideParameter();
            }
            return result;
        }


        /// <summary>
        /// Only a current slide tagged Seat1 gets the second seat part built from the given data.
        /// Any other slide type is ignored.
        /// </summary>
        public void setData(string quest, string[] answers)
        {
            // Only the editor's selected slide is used, not the running show slide, and without a
            // selection nothing happens.
            PowerPointSlide slide = pptMgr.GetCurrentSlide();
            if (slide == null)
            {
                return;
            }
            // Tags[SLIDETYPETAG] is compared with "Seat1" exactly, so a Seat1Part2 slide does not
            // pass this check.
            if (slide.Tags[SLIDETYPETAG].Equals("Seat1"))
            {
                showSeatPart2Slide(slide, quest, answers);
            }
        }

    }
}
