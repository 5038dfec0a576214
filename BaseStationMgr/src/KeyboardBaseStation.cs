using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace BaseStationMgr
{
    /// <summary>
    /// Base station whose votes are typed on the keyboard of a host form.
    /// </summary>
    public class KeyboardBaseStation : BasicBaseStation
    {
        //------Instance Data---------//

        /// <summary>
        /// UI object where the data entry occurs.  If this object is null then
        /// the class is in simulation mode.
        /// </summary>
        Form host;

        /// <summary>
        /// Property setting from host
        /// </summary>
        bool preview;

        /// <summary>
        /// Connection flag
        /// </summary>
        bool connected = false;

        /// <summary>
        /// A flag indicating whether app is in polling state or not.
        /// </summary>
        bool polling = false;

        /// <summary>
        /// Place holder for the next point of entry data.
        /// </summary>
        int keypad = 0;

        /// <summary>
        /// This will indicate if host form will be destroyed.
        /// </summary>
        bool destroyHost;


        //------Constructors-------//

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="port">port number</param>
        public KeyboardBaseStation(int port) : this(port, new KeyboardBaseStationForm())
        {
            // The chained constructor already ran base(port); the id is set again here so GetPort
            // returns the port even if the base stores it differently.
            this.id = port;
            // Only the form created by this constructor is owned here; Dispose closes and disposes
            // it, while a caller-supplied form is left alone.
            destroyHost = true;
        }


        /// <summary>
        /// A constructor.
        /// </summary>
        /// <param name="port">com port if input is from a com port</param>
        /// <param name="host">UI where data input occurs</param>
        public KeyboardBaseStation(int port, Form host) : base(port)
        {
            // Attach detaches any earlier host first, then records the form's KeyPreview so
            // Disconnect can restore it.
            Attach(host);
        }


        //-------Public API---------//

        /// <summary>
        /// Get the port number for given base station
        /// </summary>
        /// <returns>port number</returns>
        public override int GetPort()
        {
            return this.id;
        }

        /// <summary>
        /// Only the base station can know the base station's serial number so 
        /// subclass must implement to get the serial number.
        /// Serial number is in the form xxxx.xxxx.xxxx.xxxx.
        /// </summary>
        /// <returns>serial number</returns>
        public override string GetSerialNumber()
        {
            return "";
        }

        /// <summary>
        /// Only the base station can know the base station's version so 
        /// subclass must implement to get the base station's version.
        /// </summary>
        /// <returns>base's version</returns>
        public override string GetBaseVersion()
        {
            return "";
        }

        /// <summary>
        /// Only the base station can know the base station's product so 
        /// subclass must implement to get the base station's product.
        /// </summary>
        /// <returns>base's product</returns>
        public override string GetProduct()
        {
            return "KEYBOARD";
        }

        public virtual void Attach(Form host)
        {
            // Detach disconnects before the host is dropped, so the old form's key handlers are
            // removed and its KeyPreview restored.
            Detach();
            this.host = host;
            // Saved before Connect forces KeyPreview on; Disconnect puts this value back.
            this.preview = host != null && host.KeyPreview;
        }

        /// <summary>
        /// Allow the client to change the host being used after construction
        /// if it is ever disassociated from the host.
        /// </summary>
        public virtual void Detach()
        {
            if (this.host == null)
                return;
            // Must run while host is still set, because Disconnect does nothing when host is null.
            Disconnect();
            host = null;
        }


        /// <summary>
        ///Dispose 
        /// </summary>
        public override void Dispose()
        {
            // The owned form is closed before Detach, so Disconnect still has the host and unhooks
            // the handlers from it.
            if (this.host != null && destroyHost)
            {
                this.host.Close();
                this.host.Dispose();
            }
            Detach();
            base.Dispose();
        }

        /// <summary>
        /// Check whether the base station is connected.
        /// </summary>
        public override bool IsConnected()
        {
            // Both are needed: Detach clears host without going through a connected check of its
            // own.
            return (host != null && connected);
        }

        /// <summary>
        /// Connect to the base station.
        /// </summary>
        public override bool Connect()
        {
            base.Connect();

            // The connected check stops a second Connect from subscribing the key handlers twice,
            // which would process each key twice.
            if (host != null && !connected)
            {
                // KeyPreview lets the form see keys before the focused control, so digits are
                // caught whichever control has focus.
                host.KeyPreview = true;
                host.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
                host.KeyDown += new KeyEventHandler(this.OnKeyDown);
                connected = true;

                //fire base station connected
                RaiseBaseStationConnected(this, new BaseStationConnectedEvent(GetId()));
            }
            return connected;
        }

        /// <summary>
        /// Disconnect the host from the base station.
        /// </summary>
        public override void Disconnect()
        {
            if (host != null && connected)
            {
                // A new delegate with the same target and method removes the one added in Connect.
                host.KeyPress -= new KeyPressEventHandler(this.OnKeyPress);
                host.KeyDown -= new KeyEventHandler(this.OnKeyDown);
                host.KeyPreview = this.preview;
                connected = false;

                RaiseBaseStationDisconnected(this, new BaseStationDisconnectedEvent(GetId()));
            }
        }

        /// <summary>
        /// Begin collecting votes.
        /// </summary>
        /// <param name="buffering">time out buffering</param>
        public override void StartPolling(bool buffering)
        {
            //assign the id of all available keypads.
            if (keypads == null || keypads.Count == 0)
                AddKeypads("1-10");

            //get ready
            base.StartPolling(buffering);

            // Connect is a no-op when already connected, so polling repeatedly does not stack
            // handlers.
            this.Connect();
            polling = true;

            if (host != null) 
            {
                if (!host.Visible)
                    host.Show();
                host.Focus();

                try
                {
                    // Controls are found by name; a form lacking "KBInput", "keypads", "votes" or
                    // "partial_votes" throws, and the rest of the setup is skipped and only
                    // traced.
                    host.Controls["KBInput"].Text = "";

                    ((ComboBox)host.Controls["keypads"]).Items.Clear();
                    // The combo box items follow keypads order, so a combo index is also an index
                    // into keypads.
                    for (int i = 0; i < keypads.Count; i++)
                        ((ComboBox)host.Controls["keypads"]).Items.Add(keypads[i]);
                    ((ComboBox)host.Controls["keypads"]).SelectedIndex = 0;
                    ((ComboBox)host.Controls["keypads"]).SelectedIndexChanged +=
                        new EventHandler(this.OnSelectedIndexChanged);

                    ((ListBox)host.Controls["votes"]).Items.Clear();

                    ((ListBox)host.Controls["partial_votes"]).Items.Clear();
                    ((ListBox)host.Controls["partial_votes"]).SelectedIndexChanged +=
                        new EventHandler(this.OnSelectedIndexChanged);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Keybaord StartPolling(bool buffering)>> " + ex.Message); 
                }
            }

            // Entry restarts at the first keypad in the list.
            keypad = 0;
        }

        /// <summary>
        /// Stop polling, ie, stop accepting votes.
        /// </summary>
        public override void StopPolling()
        {
            // Cleared first so key events arriving during shutdown are ignored.
            polling = false;
            if (host != null)
            {
                try
                {
                    host.Controls["KBInput"].Text = "";
            
                    ((ListBox)host.Controls["partial_votes"]).SelectedIndexChanged -=
                        new EventHandler(this.OnSelectedIndexChanged);

                    ((ComboBox)host.Controls["keypads"]).SelectedIndexChanged -=
                        new EventHandler(this.OnSelectedIndexChanged);

                }
                catch (Exception ex)
                {
                    Trace.WriteLine(">> StopPolling " + ex.Message); 
                }

                // Hide rather than Close, so the same form can be shown again by the next
                // StartPolling.
                host.Hide();
            }
            base.StopPolling();
        }

        /// <summary>
        /// Display a message to keypad display
        /// </summary>
        /// <param name="message">text message to be displayed</param>
        public override void DisplayKeypadMessage(string message)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        /// <summary>
        /// Display a message to particular keypad display
        /// </summary>
        /// <param name="message">text message to be displayed</param>
        /// <param name="keypadNum">the number of keypad to be displayed</param>
        public override void DisplayKeypadMessage(string message, int keypadNum)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        /// <summary>
        /// let function to know base station is ready(deviceInfo is set) or not.
        /// </summary>
        /// <returns>True if base station device info is set</returns>
        public override bool IsBaseReady()
        {
            return true;
        }

        public override void SelectMomentToMomentVoting(int count,
                MomentToMomentVotingResolution res)
        {
            // Moment-to-moment voting is taken as single-digit entry with the last digit kept.
            SelectSingleDigitVoting(false);
        }

        /// <summary>
        /// Set soft key to YES/NO/ABS in moment-to-moment voting
        /// </summary>
        public override void SetSoftKeyYesNoAbsFlag()
        {
        }

        /// <summary>
        /// Set the SMS flag
        /// </summary>
        public override void SetSmsFlag()
        {
        }

        public override void SelectSpeedScoringVoting(int count)
        {
        }

        /// <summary>
        /// Change to one digit voting
        /// </summary>
        /// <param name="firstDigit">flag to identify that the first digit is the intended vote</param>
        public override void SelectSingleDigitVoting(bool firstDigit)
        {
            base.SelectSingleDigitVoting(firstDigit);
        }

        /// <summary>
        /// Select multiple digit voting in range [min, max].
        /// </summary>
        /// <param name="min">minimum digits</param>
        /// <param name="max">maximum digits</param>
        public override void SelectMultipleDigitVoting(int min, int max)
        {
            base.SelectMultipleDigitVoting(min, max);
        }

        /// <summary>
        /// Force the base station to use the given set of channels.
        /// </summary>
        /// <param name="channels">channels to use.</param>
        public override void SetActiveChannels(string channels)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        /// <summary>
        /// Return the current channel. 
        /// </summary>
        public override int GetChannel()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        /// <summary>
        /// Force the base station to change channels immediately.  
        /// </summary>
        public override void SetChannel(int channel)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        /// <summary>
        /// Unlock those keys in the given range
        /// </summary>
        /// <param name="range">the range of number to be unlocked, e.g. 1~3</param>
        public override void UnLockKeys(string range)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        /// <summary>
        /// Lock all keys.
        /// </summary>
        public override void LockAllKeys()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        /// <summary>
        /// Add new vote, used for collection of informaiton like statistics
        /// </summary>
        protected override Vote AddNewVote(int baseId, int kid,
                                           string value, string serialNumber)
        {
            Vote v = base.AddNewVote(baseId, kid, value, serialNumber);

            try
            {
                // The entry box is cleared and the new vote listed as partial; a form without
                // these controls is ignored so the vote is still returned.
                host.Controls["KBInput"].Text = "";
                ((ListBox)host.Controls["partial_votes"]).Items.Add(v);
            }
            catch (Exception) { }

            return v;
        }

        /// <summary>
        /// Notifies the host UI of any changes 
        /// </summary>
        /// <param name="v"></param>
        private void UpdateForm(Vote v)
        {
            //no UI!, serve a prompt/vote and move on...
            if (v == null)
                return;

            // On a complete vote, entry moves to the next keypad; after the last one it searches
            // from the start for the first keypad without a complete vote.
            if (v.VoteComplete)
            {
                Vote nextVote = null;
                keypad = keypad + 1;
                // Example with 3 keypads: finishing index 2 makes keypad 3, so the search scans
                // 0..2; if all are complete keypad stays 3.
                if (keypad >= keypads.Count) //wrap around!
                {
                    for (int i = 0; i < keypads.Count; i++)
                    {
                        nextVote = GetVote(GetId(), keypads[i]);
                        if (nextVote == null || !nextVote.VoteComplete)
                        {
                            keypad = i;
                            break;
                        }
                    }
                }
                // keypad past the end means every keypad has a complete vote, so polling stops and
                // further keys are ignored.
                if (keypad >= keypads.Count) //no more votes!
                    polling = false;

                try
                {
                    // Setting SelectedIndex to keypads.Count would be out of range, so it is set
                    // only while polling.
                    if (polling)
                        ((ComboBox)host.Controls["keypads"]).SelectedIndex = keypad;
                    // nextVote is only set by the wrap-around search; moving to the next keypad in
                    // order leaves the box empty.
                    host.Controls["KBInput"].Text = nextVote == null ? "" : nextVote.Value;
                    ((ListBox)host.Controls["votes"]).Items.Add(v);
                    ((ListBox)host.Controls["partial_votes"]).Items.Remove(v);
                }
                catch (Exception) { }
            }
            else
            {
                try
                {
                    // Reassigning the same item in place makes the ListBox redraw its text with
                    // the updated value.
                    host.Controls["KBInput"].Text = v.Value;
                    ((ListBox)host.Controls["partial_votes"]).Items[
                        ((ListBox)host.Controls["partial_votes"]).Items.IndexOf(v)] = v;
                    ((ListBox)host.Controls["partial_votes"]).SelectedItem = v;
                }
                catch (Exception) {}
            }
        }


        //------Event Handlers-------//

        /// <summary>
        /// Process normal input such as 0 through 9 and return. 
        /// </summary>
        void OnKeyPress(object sender, KeyPressEventArgs ev)
        {
            if (!polling)
                return;

            // Space and newline act as Enter: they are turned into a carriage return, which
            // ProcessDigits is given as the end of a vote.
            if (ev.KeyChar == ' ' || ev.KeyChar == '\n')
                ev.KeyChar = '\r';
            else if (!Char.IsDigit(ev.KeyChar))
                return;

            // Handled stops the digit from also being typed into the focused control.
            ev.Handled = true;
            Vote v = ProcessDigits(keypads[keypad], Convert.ToString(ev.KeyChar), "");
            UpdateForm(v);
        }

        /// <summary>
        /// Process the return key.
        /// </summary>
        void OnKeyDown(object sender, KeyEventArgs ev)
        {
            if (!polling)
                return;

            // Return is handled here because KeyPress may not report it for every focused control.
            if (ev.KeyCode != Keys.Return)
                return;

            ev.Handled = true;
            Vote v = ProcessDigits(keypads[keypad], "\r", "");
            UpdateForm(v);
        }

        void OnSelectedIndexChanged(object sender, EventArgs ev)
        {
            try
            {
                // One handler serves both lists; the sender tells which list changed.
                if (sender == host.Controls["partial_votes"])
                {
                    Vote v = (Vote)((ListBox)host.Controls["partial_votes"]).SelectedItem;
                    if (v != null)
                    {
                        // Selecting a partial vote jumps entry to its keypad so typing continues
                        // that vote.
                        keypad = keypads.IndexOf(v.KeypadId);
                        ((ComboBox)host.Controls["keypads"]).SelectedIndex = keypad;
                        host.Controls["KBInput"].Text = v.Value;
                    }
                }
                else if (sender == host.Controls["keypads"])
                {
                    int j = ((ComboBox)host.Controls["keypads"]).SelectedIndex;
                    // A keypad whose vote is complete cannot be reselected; the combo box snaps
                    // back to the current keypad.
                    Vote v = GetVote(-2, keypads[j]);
                    if (v == null || !v.VoteComplete)
                    {
                        host.Controls["KBInput"].Text = v == null ? "" : v.Value;
                        keypad = j;
                    }
                    else
                        ((ComboBox)host.Controls["keypads"]).SelectedIndex = keypad;
                }
            }
            catch (Exception) { } //something our of WinForm control, skip it
        }
    }
}
