/*
 * Declares the contract for a renderer behind a voting presentation. It covers creating,
 * converting and updating question, demographic and scoring slides, and reading their question
 * data back. It also covers adding and setting shapes, counters, timers and bars, showing results
 * and scores, and driving the slide show. Callers depend only on these signatures, and a
 * non-abstract class implementing the interface has to supply each member, since none has a
 * default body.
 */
namespace JaldaDex
{
    /// <summary>
    /// Many members return bool, while a few setters return void and give the caller nothing to
    /// check.
    /// </summary>
    public interface SolteMexRendererInterface
    {
        // presentation
        bool createSlide(string code, string quest, int digits, string[] answers, bool[] rights, int[] weights, string template, bool bulletMode);
        // properties
        bool setSlideParameter(RendererParameter param, string value);
        // show slide only
        bool copySlide();
        // check if vote show
        bool isVotingPowerPointShow();
        // paste slide create
        bool pasteSlide();
        // util
        string getSlideCode();
        /// <summary>
        /// Returns an int where most other slide operations here return bool.
        /// </summary>
        int ChangeSlideCode(string code);
        string getSelectedSlideName();
        string getCurrentSlideName();
        string getPresentationName();
        string[] getSlideNameList();
        // display the results of the current question with answer number
        bool showResult(string answer, int answerNum, double voteNumber, int numberOfVoter, int voteMax, object[] criteria, int criteriaNumber);
        bool displayResult();
        bool resetSlideShowView();
        // select and move to page (ppt or doc)
        bool selectPage(string pageName);
        // reset bar 
        bool resetResult(bool full);
        // get page info
        string getPageInfo();
        // add a label 
        bool addLabel(string text);
        bool addLogo(string path);
        // get the correct digits number for the current int page (ppt or doc)
        int getDigitsNumber();
        /// <summary>
        /// Shape properties travel as an untyped Hashtable, so the compiler does not check which
        /// keys or value types an implementation expects.
        /// </summary>
        bool addShape(RendererShapeName name, System.Collections.Hashtable properties, string value);
        /// <summary>
        /// The optional parameters default to null, 0 and 0, so callers can pass only the shape
        /// name.
        /// </summary>
        bool setShape(RendererShapeName name, string value = null, int maxValue = 0, int index = 0);
        bool deleteShape(RendererShapeName name, int index);
        bool containsShape(RendererShapeName name, int index);
        // visible or hidden  shape
        bool SetShapeVisible(RendererShapeName name, int index, bool visible);
        bool IsShapeVisible(RendererShapeName name, int index);
        /// <summary>
        /// Returns an array of Hashtables rather than one, in the same untyped form that addShape
        /// accepts.
        /// </summary>
        System.Collections.Hashtable[] getShapeProperties(RendererShapeName name, int index);
        bool insertSlideFromFile(string path);
        bool saveAs(string path, bool slideOnly);
        // save the selected slidde to a file
        bool SaveSlide(string path, string filter, int width, int height);
        /// <summary>
        /// This overload names the slide explicitly, while the four-argument overload above works
        /// on the selected slide.
        /// </summary>
        bool SaveSlide(string slideName, string path, string filter, int width, int height);
        // to update a slide with a different number of answer
        bool updateSlide(string quest, int weight, string[] answers, bool[] rights, int[] weights,bool resetBar);
        /// <summary>
        /// These getters return the same kinds of values that updateSlide takes: question, weight,
        /// answer count, answers, rights and weights.
        /// </summary>
        string getQuestion();
        int getWeight();
        int getAnswerNumber();
        string[] getAnswers();
        bool[] getRights();
        int[] getWeights();

        // Set property for normal or demographic voting slide
        void setProperty(RendererProperty name, string value);
        /// <summary>
        /// Reads back a property by the same RendererProperty key that setProperty writes.
        /// </summary>
        string getProperty(RendererProperty name);
        string[] getCategories();
        string getCategory();
        void setData(string quest, string[] answers);
        void NextAction();
        /// <summary>
        /// Neither setCounter nor setTimer takes a code, unlike addCounter and addTimer, so the
        /// caller does not name which counter or timer to update.
        /// </summary>
        bool addCounter(string code, int max);
        bool setCounter(int counter, int byopad);

        bool addTimer(string code, int max, bool dynamic);
        bool setTimer(int time);

        /// <summary>
        /// setNotRespond takes ids and votes as two separate arrays, and the signature does not
        /// require their lengths to match.
        /// </summary>
        bool addNotRespond(string code, int max);
        bool setNotRespond(int[] ids, string[] votes);
        // to modify bar type
        void toggleBarType();
        void setBarPreferences(RendererBarValueType value, RendererBarPosition position,bool name,bool group);
        bool addBar(string name, System.Collections.Hashtable properties, int left, int top, int width, int height);
        void setBarName(int barNum, string name);
        void setBarInfo(int barNum, string info);

        System.Collections.ArrayList extractPotentialQuestionList();
        System.Collections.ArrayList extractPotentialAnswerList();

        /// <summary>
        /// Returns an int, where createSlide and convertDemographicSlide return bool.
        /// </summary>
        int ConvertSlide(string code, string q, string[] a, bool[] right, bool keepBullet);

        // with demographic voting
        string[] getDemographies();
        bool createDemographicSlide(string code, string name, string[] choices, string template);
        bool convertDemographicSlide(string code, string name);
        string getDemographicName();
        void setDemographicName(string name);
        string[] getDemographicValues();
        string[] getAllDemographicValues();

        bool createScoringSlide(string code, int scoreNumber, string template, string[] defaultValues);

        /// <summary>
        /// The rights array and the separate int right are both passed, together with a multi flag.
        /// </summary>
        bool showScores(string[] keypads, double[] scores, string[] votes, bool[] rights, int right, int nextCounter,bool multi);
        // for multi 
        bool showScores(string[] keypads, double [,] scores, string[] votes, int nextCounter);
        /// <summary>
        /// Returns an int array rather than a single digits count like getDigitsNumber.
        /// </summary>
        int[] getMomentToMomentDigits();
        bool showTestPage(int port, string product, string version, string serial, int channel, int[] votes, int[] batteryLevels);

        // Chairman's Menu specific functions on the slide
        bool UpdateChairmansSlide(int timer, int counter, string[] keypads, string[] votes, string[] weights);

        void Test();

        void updateSelectedShapeInThePresentation();

        void updateSelectedShapeInThePresentationNew();

        // Turn result animation on/off
        bool setResultAnimation(bool animation);

        // Show/Hide shapes of all vote
        void showHideVotingShapes();
        /// <summary>
        /// The bool here sets visibility directly, whereas showHideVotingShapes takes no argument.
        /// </summary>
        void setVotingShapesVisible(bool visible);
        void resetVotingShapesVisible();
        void showChartShapeOnAllSlides();

        void setResultShapesVisible(bool visible);
        void setPPTEventListen(PPTEventListen listen);

        RendererShowSlide getShowSlideStatus();
        /// <summary>
        /// Both an index and a name are passed, so the method receives two ways to identify the
        /// target slide.
        /// </summary>
        void SlideShowGotoSlide(int index, string name);
        void gotoSlideShowAnimationCount(int index);
        void gotoSlideShowStartAnimation();
        void forceSlideShowRefresh();
        bool UpdateChart();
        void resetVoteDoneFlag();
        void ForceNewChart();
        void ForceCurrentAnimationPosition();
        void setSpecialForceUpdate(bool b);

        bool showResultTextSlide(string[] answers);
        /// <summary>
        /// Three score arrays are passed side by side with one labels array.
        /// </summary>
        bool showBubbleScores(string[] answers, double[] scores1, double[] scores2, double[] scores3, string[] labels);

        bool IsPresenterViewMode();
    }
}
