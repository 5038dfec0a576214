/*
 * Prepares and drives voting for a session. StartPollingByThread connects the optional info
 * station, preferring the internal session name, and then starts base-station polling. processPrio
 * reads renderer properties to switch on preference-order voting and to give the current question
 * its dynamic-priority flag and vote weights. InternalVoteSimulation builds a new question from
 * the current slide and feeds one random answer per voter through AddVote, packed as base-station
 * events.
 */
using System;
using JaldaDex;
using BaseStationMgr;
using System.Xml.Xsl;
using System.Diagnostics;
using System.Security.Cryptography;

namespace ShowSessionMgr {
    public partial class Session : PPTEventListen, BasicBaseStationListener {
        /********************************/
        /** BASE STATION  **/

        public static int MAXSHARINGVOTES = 10;

        /** POLLING THROUGH THREAD **/

        public void StartPollingByThread() {
            // The info-station connect runs only when that station is present; polling on the next
            // lines starts either way.
            if (bsmgr.InfoMantisBSContains()) {
                if (!string.IsNullOrEmpty(data.InternalSessionName)) {
                    bsmgr.InfoMantisBS.ConnectInfo(data.InternalSessionName, "PelraTia");
                } else {
                    bsmgr.InfoMantisBS.ConnectInfo(data.getSessionName(), "PelraTia");
                }
            }
            bsmgr.StartPolling();
        }

        private void processPrio(String code) {

            String prolongedString = Config.getRenderer().getProperty(RendererProperty.PROLONGED_VOTING);
            // Preference-order voting is switched on only when prolonged voting is exactly "true"
            // and validation is being sent. A missing validation property counts as not
            // NO_VALIDATION.
            if (prolongedString != null && prolongedString.Equals("true") &&
                    !RendererValue.NO_VALIDATION.ToString().Equals(Config.getRenderer().getProperty(RendererProperty.SEND_VALIDATION))) {
                bsmgr.SelectPrefrenceOrderVoting(true);
            }

            // Only these six slide codes set dynamic priority; any other code leaves the
            // question's flag as it was.
            if (code.Equals("MultiPrioDyn") || code.Equals("MultiPrioV") ||
           code.Equals("MultiPrioH") || code.Equals("MultiPrioVGraph") ||
           code.Equals("MultiPrioPieGraph") || code.Equals("MultiPrioHGraph")) {
                currentQuestion.setDynamicPrio(true);
            }

            String prioWeights = Config.getRenderer().getProperty(RendererProperty.PrioWeights);
            Trace.WriteLine("RendererProperty.PRIOWEIGHTS " + prioWeights);
            // The weights are separated by semicolons, so "3;2;1" gives [3,2,1]. A null property
            // makes Split throw and the weights stay null. A bad entry such as "3;x" stops the
            // loop with the array already made, so [3,0] is passed on.
            int[] weightsForVoters = null;
            try {
                String[] weights = prioWeights.Split(';');
                weightsForVoters = new int[weights.Length];
                for (int i = 0; i < weights.Length; i++) {
                    weightsForVoters[i] = Convert.ToInt32(weights[i]);
                }
            } catch (Exception e) {
                Trace.WriteLine("processPrio Exception " + e);
            }
            currentQuestion.setDynamicPrioWeights(weightsForVoters);

        }

        //** Simulate Vote by moderate mode */

        public void InternalVoteSimulation(bool duringShow) {
            // Builds a fresh question from the current slide and replaces any question already in
            // progress; its counter starts again, as startVote starts it for a new question.
            currentQuestion = new QuestionEntry();
            counter = 0;
            currentQuestion.SlideCode = Config.getRenderer().getSlideCode();
            try {
                // Convert.ToInt32 turns a null string into 0, while a non-numeric value throws and
                // is ignored, so MinDigit keeps the value QuestionEntry gave it.
                currentQuestion.MinDigit = Convert.ToInt32(Config.getRenderer().getProperty(RendererProperty.SlideMinDigits));
            } catch (Exception) { }
            this.InitQuestionFromSlide(currentQuestion);
            Random rnd = new Random();

            int answerNumber = Config.getRenderer().getAnswerNumber();
            foreach (VoterEntry voter in this.data.GetSortedVoters(false)) {

                int channel = voter.GetBaseStationInfo().Channel;
                // Next excludes its upper bound, so with 4 answers each vote is 1 to 4. With 0
                // answers it always returns 1, and a negative count makes it throw out of this
                // method.
                int randomInt = rnd.Next(1, answerNumber + 1);
                // The simulated vote has the shape of real base-station data: the voter's channel,
                // its keypad id and the answer as text.
                BaseStationDataReceivedEvent e = new BaseStationDataReceivedEvent(channel, voter.GetKeypadId(), randomInt.ToString());
                this.AddVote(e, false);
            }
        }
    }
}
