/*
 * Builds the byte payloads of numbered outgoing messages. Each class keeps its settings in public
 * fields, and its GetSendBytes packs them into a fixed-layout byte array. That array, the message
 * number and the payload length go to a TWRS970 created for the call, which the using block
 * disposes right after, and whatever FormatSend returns is passed back. The decimal message number
 * matches the hexadecimal suffix of the class name, so TMTC1D sends 29 and TMTC27 sends 39.
 * Callers set the fields first and then call GetSendBytes; flags are packed as bits and text is
 * copied one char per byte and cut to a fixed length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.Net.Mail;
using System.Runtime.InteropServices;

namespace ReplyPlusAPI
{
    /// <summary>
    /// Settings for message 6. The constructor fills in defaults (band All, ping timer Off, dynamic
    /// address timeout Off), so GetSendBytes works without every field being set.
    /// </summary>
    class TMTC6
    {
        public TBasePowerLevel PowerLevel;
        public TAddressMode Addressing;
        public TBand AvoidWifi;
        public TMenuAccess MenuAccessLevel;
        public bool ReceiveArrow;
        public bool ShowReceived;
        public bool ShowSending;
        public bool AutoConnect;
        public TPingTimer PingTimer;
        public TDynamicAddressTimeout DynamicAddressTimeout;
        public bool HideBatteryIcon;
        public bool HideAntennaIcon;

        public TMTC6()
        {
            PowerLevel = TBasePowerLevel.High;
            Addressing = TAddressMode.Dynamic;
            AvoidWifi = TBand.All;
            MenuAccessLevel = TMenuAccess.Standard;
            ReceiveArrow = true;
            ShowReceived = true;
            ShowSending = true;
            AutoConnect = false;
            PingTimer = TPingTimer.Off;
            HideBatteryIcon = false;
            HideAntennaIcon = false;
            DynamicAddressTimeout = TDynamicAddressTimeout.Off;
        }

        /// <summary>
        /// Packs eight bytes: power level, address mode, menu access with the dynamic-address
        /// timeout, a flag byte, and four band bytes. Enum values are cast straight to bytes, so
        /// each enum's numbering is its value in the payload.
        /// </summary>
        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[8];

                bytes[0] = (byte)PowerLevel;
                bytes[1] = (byte)Addressing;
                bytes[2] = (byte)MenuAccessLevel;
                // The timeout shares byte 2 with the menu access value. Off adds nothing, and
                // Min3, Min60 and Min240 add 0x10, 0x20 and 0x30, so a menu access value of 1 with
                // Min60 gives 0x21.
                if (DynamicAddressTimeout == TDynamicAddressTimeout.Min3)
                    bytes[2] += 0x10;
                else if (DynamicAddressTimeout == TDynamicAddressTimeout.Min60)
                    bytes[2] += 0x20;
                else if (DynamicAddressTimeout == TDynamicAddressTimeout.Min240)
                    bytes[2] += 0x30;

                // Each flag owns one bit of byte 3. Bits 0–3 are ReceiveArrow, ShowReceived,
                // ShowSending and AutoConnect, bits 4–5 hold the ping timer code 1–3 (Off is 0),
                // bit 6 hides the battery icon and bit 7 the antenna icon. With the constructor
                // defaults only the first three are set, giving 0x07.
                bytes[3] = 0;
                if (ReceiveArrow)
                    bytes[3] += 0x01;
                if (ShowReceived)
                    bytes[3] += 0x02;
                if (ShowSending)
                    bytes[3] += 0x04;
                if (AutoConnect)
                    bytes[3] += 0x08;
                if (PingTimer == TPingTimer.Min2)
                    bytes[3] += 0x10;
                else if (PingTimer == TPingTimer.Min15)
                    bytes[3] += 0x20;
                else if (PingTimer == TPingTimer.Min60)
                    bytes[3] += 0x30;
                if (HideBatteryIcon)
                    bytes[3] += 0x40;
                if (HideAntennaIcon)
                    bytes[3] += 0x80;

                // Bytes 4–7 are cleared first, so a band value that matches no case sends four
                // zeros.
                bytes[4] = 0;
                bytes[5] = 0;
                bytes[6] = 0;
                bytes[7] = 0;
                // Each band writes two pairs, bytes 4–5 and bytes 6–7, each pair a lower value
                // then an upper one. Every case except Below25_Above50_Below50_Above75 writes the
                // same pair twice; that case sends two different pairs.
                switch (AvoidWifi)
                {
                    case TBand.All:
                        bytes[4] = 0x01;
                        bytes[5] = 0x4B;
                        bytes[6] = 0x01;
                        bytes[7] = 0x4B;
                        break;

                    case TBand.Above50:
                        bytes[4] = 0x32;
                        bytes[5] = 0x4B;
                        bytes[6] = 0x32;
                        bytes[7] = 0x4B;
                        break;

                    case TBand.Below50:
                        bytes[4] = 0x19;
                        bytes[5] = 0x32;
                        bytes[6] = 0x19;
                        bytes[7] = 0x32;
                        break;

                    case TBand.Below25:
                        bytes[4] = 0x01;
                        bytes[5] = 0x19;
                        bytes[6] = 0x01;
                        bytes[7] = 0x19;
                        break;

                    case TBand.Below25_Above50:
                        bytes[4] = 0x19;
                        bytes[5] = 0x4B;
                        bytes[6] = 0x19;
                        bytes[7] = 0x4B;
                        break;

                    case TBand.Below25_Above50_Below50_Above75:
                        bytes[4] = 0x01;
                        bytes[5] = 0x19;
                        bytes[6] = 0x32;
                        bytes[7] = 0x4B;
                        break;

                    case TBand.Below50_Above75:
                        bytes[4] = 0x01;
                        bytes[5] = 0x32;
                        bytes[6] = 0x01;
                        bytes[7] = 0x32;
                        break;

                    case TBand.Above75:
                        bytes[4] = 0x01;
                        bytes[5] = 0x4B;
                        bytes[6] = 0x01;
                        bytes[7] = 0x4B;
                        break;
                }

                // Message number 6 with an 8-byte payload; the formatter is disposed when the
                // using block exits after the result is returned.
                return WRS970.FormatSend(6, bytes, 8);
            }
        }

    }
    class TMTC7
    {
        public byte[] GetSendBytes(string baseVersion)
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[1];

                bytes[0] = 0;
                // baseVersion is parsed as a float with the invariant culture, so "3.0" and "3.10"
                // both give 0x01 and "2.9" gives 0. A decimal comma or non-numeric text makes
                // float.Parse throw before anything is formatted.
                if (float.Parse(baseVersion, System.Globalization.CultureInfo.InvariantCulture) >= 3)
                    bytes[0] = 0x01;

                return WRS970.FormatSend(7, bytes, 1);
            }
        }
    }
    /// <summary>
    /// Carries three timing bytes for message 15. Disposing only runs the empty Destroy, so Dispose
    /// releases nothing.
    /// </summary>
    class TMTC0F : IDisposable
    {
        public byte SeqLinkPackets;
        public byte AnswerPeriod;
        public byte MessagePeriod;

        public TMTC0F()
        {
            // These defaults are sent unchanged and in this order unless the caller overwrites
            // them.
            SeqLinkPackets = 8;
            AnswerPeriod = 3;
            MessagePeriod = 3;
        }

        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[3];

                bytes[0] = SeqLinkPackets;
                bytes[1] = AnswerPeriod;
                bytes[2] = MessagePeriod;

                return WRS970.FormatSend(15, bytes, 3);
            }

        }

        private void Destroy()
        {
        }

        /// <summary>
        /// Dispose pattern: the flag is true when called from Dispose(), and only then does Destroy
        /// run. The MarshalAs attribute only affects interop marshalling of the bool.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
                Destroy();
        }

        /// <summary>
        /// SuppressFinalize tells the runtime that no finalizer run is needed for this object after
        /// explicit disposal.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Settings for message 16. PollingGroups is not set by the constructor, so it sends 0 unless
    /// assigned.
    /// </summary>
    class TMTC10
    {
        public byte PollingGroups;
        public bool KeypadsOn;
        public bool PowerKeyDisabled;
        public bool ScrollFaster;

        public TMTC10()
        {
            KeypadsOn = false;
            PowerKeyDisabled = false;
            ScrollFaster = false;
        }

        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                // Byte 0 is the polling group value unchanged and byte 1 is always zero. Byte 2
                // holds KeypadsOn in bit 0, PowerKeyDisabled in bit 1 and ScrollFaster in bit 2,
                // so all three set gives 0x07.
                byte[] bytes = new byte[3];

                bytes[0] = PollingGroups;
                bytes[1] = 0;
                bytes[2] = 0;
                if (KeypadsOn)
                    bytes[2] += 0x01;
                if (PowerKeyDisabled)
                    bytes[2] += 0x02;
                if (ScrollFaster)
                    bytes[2] += 0x04;

                return WRS970.FormatSend(16, bytes, 3);
            }

        }
    }
    /// <summary>
    /// One bool per keypad key. TMTC11 treats true as enabled and sets a payload bit only for keys
    /// that are false.
    /// </summary>
    class TKeys
    {
        public bool Key1;
        public bool Key2;
        public bool Key3;
        public bool Key4;
        public bool Key5;
        public bool Key6;
        public bool Key7;
        public bool Key8;
        public bool Key9;
        public bool Key0;
        public bool Sym;
        public bool Alert;
        public bool SoftLeft;
        public bool SoftMid;
        public bool SoftRight;
        public bool Scan;
        public bool Link;
    }
    class TMTC11 : IDisposable
    {
        public TKeys Keys;
        public TAnswerType AnswerType;
        public TLineOnePrompt LineOne;
        public byte QuestionNumber;
        public string Answer;
        public bool SMSEntry;

        public TMTC11()
        {
            // All keys start enabled, so both key-mask bytes are zero if the keys are left
            // unchanged.
            Keys = new TKeys();
            Keys.Key0 = true;
            Keys.Key1 = true;
            Keys.Key2 = true;
            Keys.Key3 = true;
            Keys.Key4 = true;
            Keys.Key5 = true;
            Keys.Key6 = true;
            Keys.Key7 = true;
            Keys.Key8 = true;
            Keys.Key9 = true;
            Keys.Sym = true;
            Keys.Alert = true;
            Keys.SoftLeft = true;
            Keys.SoftMid = true;
            Keys.SoftRight = true;
            Keys.Scan = true;
            Keys.Link = true;
            Answer = "";
            SMSEntry = false;
        }

        /// <summary>
        /// Builds an 18-byte payload for message 17: two key-mask bytes, an SMS entry flag, answer
        /// type, line-one prompt, question number, and answer text in bytes 6–17.
        /// </summary>
        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[18];
                int i;

                // Answer positions past the text must be zero; the clearing loop guarantees that.
                for (i = 0; i < 18; i++)
                    bytes[i] = 0;

                // Bits are inverted relative to the fields, so a disabled key sets its bit.
                // Disabling only Key3 and Key9 gives byte 0 = 0x08 and byte 1 = 0x02.
                if (!Keys.Key0)
                    bytes[0] += 0x01;  // Update protocol had 0 as the first bit and all else in order
                if (!Keys.Key1)
                    bytes[0] += 0x02;
                if (!Keys.Key2)
                    bytes[0] += 0x04;
                if (!Keys.Key3)
                    bytes[0] += 0x08;
                if (!Keys.Key4)
                    bytes[0] += 0x10;
                if (!Keys.Key5)
                    bytes[0] += 0x20;
                if (!Keys.Key6)
                    bytes[0] += 0x40;
                if (!Keys.Key7)
                    bytes[0] += 0x80;
                // End update protocol order

                if (!Keys.Key8)
                    bytes[1] += 0x01;
                if (!Keys.Key9)
                    bytes[1] += 0x02;
                if (!Keys.Sym)
                    bytes[1] += 0x04;
                if (!Keys.Alert)
                    bytes[1] += 0x08;
                if (!Keys.SoftLeft)
                    bytes[1] += 0x10;
                if (!Keys.SoftMid)
                    bytes[1] += 0x20;
                if (!Keys.SoftRight)
                    bytes[1] += 0x40;
                // Scan and Link share bit 7 of byte 1. The bit is set if either key is disabled,
                // and the payload does not show which one.
                if (!Keys.Scan || !Keys.Link)
                    bytes[1] += 0x80;

                if (SMSEntry)
                    bytes[2] += 0x01;
                bytes[3] = (byte)AnswerType;
                bytes[4] = (byte)LineOne;
                bytes[5] = QuestionNumber;

                int j;

                // At most 12 characters are sent, so the text ends at byte 17. Each char is cut to
                // its low byte, '@' becomes 0, and positions past the answer stay 0. For example
                // "AB@C" fills bytes 6–9 with 0x41, 0x42, 0x00, 0x43.
                i = Answer.Length;
                if (i > 12)
                    i = 12;
                if (i > 0)
                    for (j = 0; j < i; j++)
                    {
                        if (Answer[j] != '@')
                            bytes[j + 6] = (byte)Answer[j];
                        else
                            bytes[j + 6] = 0;
                    }


                return WRS970.FormatSend(17, bytes, 18);
            }

        }

        private void Destroy()
        {
        }

        /// <summary>
        /// Runs the empty Destroy only when called through Dispose(), so disposing has no further
        /// effect.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
                Destroy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Message 19 has no payload: a null array with length 0 is passed to FormatSend.
    /// </summary>
    class TMTC13
    {
        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                return WRS970.FormatSend(19, null, 0);
            }

        }
    }
    /// <summary>
    /// Sends a group, an address and up to 22 characters of text as message 20.
    /// </summary>
    class TMTC14 : IDisposable
    {
        public string CustomMessage;
        public byte Group;
        public byte Address;

        public TMTC14()
        {
            Group = 0;
            Address = 0;
            CustomMessage = "";
        }

        private void Destroy()
        {
        }

        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                // The layout is group at byte 0, address at byte 1 and text at bytes 2–23. The cap
                // of 22 keeps the last character at index 23. '@' is sent as 0, and unused text
                // bytes stay 0.
                byte[] bytes = new byte[24];
                int i, j;

                for (i = 0; i < 24; i++)
                    bytes[i] = 0;

                i = CustomMessage.Length;
                if (i > 22)
                    i = 22;

                bytes[0] = Group;
                bytes[1] = Address;
                if (i > 0)
                    for (j = 0; j < i; j++)
                    {
                        if (CustomMessage[j] != '@')
                            bytes[j + 2] = (byte)CustomMessage[j];
                        else
                            bytes[j + 2] = 0;
                    }

                return WRS970.FormatSend(20, bytes, 24);
            }

        }

        /// <summary>
        /// Destroy is empty, so the dispose path does no work beyond the call chain.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
                Destroy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Payload for message 21: a session group byte followed by up to 8 characters of session text.
    /// Unlike the text in TMTC14, '@' is copied as it is.
    /// </summary>
    class TMTC15 : IDisposable
    {
        public string Session;
        public byte SessionGroup;

        public TMTC15()
        {
            SessionGroup = 0;
            Session = "";
        }


        public byte[] GetSendBytes()
        {

            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[9];
                int i, j;

                for (i = 0; i < 9; i++)
                    bytes[i] = 0;

                bytes[0] = SessionGroup;
                // A 10-character session name is cut to its first 8 characters in bytes 1–8. A
                // shorter one leaves the trailing bytes at 0.
                i = Session.Length;
                if (i > 8)
                    i = 8;
                if (i > 0)
                    for (j = 0; j < i; j++)
                        bytes[j + 1] = (byte)Session[j];

                return WRS970.FormatSend(21, bytes, 9);
            }

        }

        private void Destroy()
        {

        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
                Destroy();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Message 22 carries one byte: 0x01 when ForceMenu is set, otherwise 0.
    /// </summary>
    class TMTC16
    {
        public bool ForceMenu;

        public TMTC16()
        {
            ForceMenu = false;
        }


        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[1];

                bytes[0] = 0;
                if (ForceMenu)
                    bytes[0] = 0x01;

                return WRS970.FormatSend(22, bytes, 1);
            }
        }
    }
    /// <summary>
    /// Message 23 carries one byte: 0x01 when KeypadsBeep is set, otherwise 0.
    /// </summary>
    class TMTC17
    {
        public bool KeypadsBeep;

        public TMTC17()
        {
            KeypadsBeep = false;
        }

        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[1];

                bytes[0] = 0;
                if (KeypadsBeep)
                    bytes[0] = 0x01;

                return WRS970.FormatSend(23, bytes, 1);
            }

        }
    }
    /// <summary>
    /// Message 24 has no payload: null with length 0 goes to FormatSend.
    /// </summary>
    class TMTC18
    {
        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                return WRS970.FormatSend(24, null, 0);
            }

        }
    }
    /// <summary>
    /// SoftKeys has no initializer, so it must be assigned before GetSendBytes; reading Length on
    /// null throws NullReferenceException.
    /// </summary>
    class TMTC19
    {
        public string SoftKeys;

        public byte[] GetSendBytes()
        {

            using (TWRS970 WRS970 = new TWRS970())
            {
                // Byte 0 is always 0, and up to 12 characters follow in bytes 1–12. Characters are
                // copied without '@' substitution, and any unused tail stays zero because new
                // arrays start zeroed.
                byte[] bytes = new byte[13];
                int i, j;

                bytes[0] = 0;
                i = SoftKeys.Length;
                if (i > 12)
                    i = 12;

                if (i > 0)
                    for (j = 0; j < i; j++)
                        bytes[j + 1] = (byte)SoftKeys[j];

                return WRS970.FormatSend(25, bytes, 13);
            }

        }
    }
    /// <summary>
    /// One keypad entry read by TMTC1D. PacketNumber is sent masked to its low 5 bits, so 37
    /// becomes 5. MorePackets adds 0x40 and CodePacketNumber adds 0x80 to the same byte.
    /// </summary>
    class TLongMessages
    {
        public string Message;
        public byte KeypadGroup;
        public byte KeypadAddress;
        public bool MorePackets;
        public byte PacketNumber;
        public byte MessageCounter;
        public bool CodePacketNumber;
    }
    /// <summary>
    /// Collects long keypad messages in KeypadMessages, which GetSendBytes lays out as fixed
    /// 23-byte records.
    /// </summary>
    class TMTC1D
    {
        public string Message;
        public byte NumberOfMessages;
        public List<TLongMessages> KeypadMessages;
        public TMTC1D()
        {
            Message = "";
            NumberOfMessages = 0;
            KeypadMessages = new List<TLongMessages>();
        }
        /// <summary>
        /// The buffer size comes from numbOfMessages, not from the list. A 2-byte header is
        /// followed by 23-byte records (group, address, 19 text bytes, counter, packet byte), so 3
        /// messages make 71 bytes. Records are written in list order starting at offset 2.
        /// </summary>
        public byte[] GetSendBytes(int numbOfMessages)
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                int i, k, temp2;
                byte[] bytes;
                int temp;
                TLongMessages Messages;

                temp = numbOfMessages * 23 + 2;
                bytes = new byte[temp];

                for (k = 0; k < temp; k++)
                {
                    bytes[k] = 0;
                }

                // The header holds numbOfMessages cast to a byte, so values above 255 wrap,
                // followed by a zero byte.
                bytes[0] = (byte)numbOfMessages;
                bytes[1] = 0;

                i = 2;
                foreach (TLongMessages tempLongMessages in KeypadMessages)
                {
                    Messages = tempLongMessages;
                    bytes[i] = Messages.KeypadGroup;
                    i++;
                    bytes[i] = Messages.KeypadAddress;
                    i++;
                    if (Messages.Message.Length > 0)
                    {
                        // The text is capped at 19 characters so it stays inside its own text
                        // field.
                        for (temp2 = 0; temp2 < Messages.Message.Length && temp2 < 19; temp2++)
                        {
                            // '@' is sent as 0 and a carriage return (char 13) as 0x8F; every
                            // other char is cut to its low byte.
                            if (Messages.Message[temp2] != '@')
                                bytes[i] = (byte)(Messages.Message[temp2]);
                            else
                                bytes[i] = 0;

                            if (Messages.Message[temp2] == (char)13)
                                bytes[i] = 0x8f;
                            i++;
                        }
                    }
                    // The skip moves i to the end of the 19-byte field: a 5-character text writes
                    // 5 bytes and skips 14, so i advances 19 past the address. Texts of 19 or more
                    // characters are cut by the loop and need no skip.
                    if (Messages.Message.Length < 19)
                    {
                        i += 19 - Messages.Message.Length;
                    }

                    // Each record ends with the message counter and then the packet byte, whose
                    // low 5 bits are the packet number.
                    bytes[i] = Messages.MessageCounter;
                    i++;
                    bytes[i] = (byte)(Messages.PacketNumber & 31);
                    if (Messages.MorePackets)
                        bytes[i] += (byte)0x40;
                    if (Messages.CodePacketNumber)
                        bytes[i] += (byte)0x80;

                    i++;

                }



                return WRS970.FormatSend(29, bytes, temp);
            }
        }
    }

    /// <summary>
    /// Message 32 has no payload: null with length 0 goes to FormatSend.
    /// </summary>
    class TMTC20
    {
        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                return WRS970.FormatSend(32, null, 0);
            }
        }
    }
    /// <summary>
    /// Message 33: a keypad address split into a hundreds part and a remainder, plus a logged-in
    /// flag.
    /// </summary>
    class TMTC21
    {
        public int Address;
        public bool LoggedIn;

        public TMTC21()
        {
            Address = 0;
            LoggedIn = false;
        }

        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[3];
                byte temp;
                int i;

                // The hundreds part counts the hundreds that lie strictly below Address, capped at
                // 4, and byte 1 holds the rest. For example 250 gives 2 and 50, 100 gives 0 and
                // 100, and 101 gives 1 and 1. The cast keeps only the low 8 bits of the remainder.
                temp = 0;
                i = Address;
                if (i > 100)
                    temp = 1;
                if (i > 200)
                    temp = 2;
                if (i > 300)
                    temp = 3;
                if (i > 400)
                    temp = 4;

                bytes[0] = temp;
                bytes[1] = (byte)((uint)(Address - temp * 100));
                if (LoggedIn)
                    bytes[2] = 1;
                else
                    bytes[2] = 0;

                return WRS970.FormatSend(33, bytes, 3);
            }
        }
    }
    /// <summary>
    /// Message 34 ties a keypad serial to a group and address, with a login flag in the last byte.
    /// </summary>
    class TMTC22
    {
        public string Serial;
        public byte Group;
        public byte Address;
        public bool Login;

        public TMTC22()
        {
            Serial = "";
            Group = 0;
            Address = 0;
            Login = false;
        }

        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[6];
                int i;

                // Serial is parsed as hexadecimal and its low 24 bits are sent high byte first, so
                // "1A2B3C" becomes 0x1A, 0x2B, 0x3C. The default empty Serial, or any non-hex
                // text, makes int.Parse throw FormatException, so Serial must be set first.
                i = int.Parse(Serial, System.Globalization.NumberStyles.HexNumber);
                bytes[0] = (byte)(i >> 16);
                bytes[1] = (byte)(i >> 8);
                bytes[2] = (byte)i;
                bytes[3] = Group;
                bytes[4] = Address;
                bytes[5] = (byte)(Login ? 1 : 0);

                return WRS970.FormatSend(34, bytes, 6);
            }
        }
    }

    /// <summary>
    /// Message 35: training mode and power level. PowerLevel is not set by the constructor, so it
    /// sends the enum's zero value unless assigned.
    /// </summary>
    class TMTC23
    {
        public TTrainingMode TrainingMode;
        public TBasePowerLevel PowerLevel;

        public TMTC23()
        {
            TrainingMode = TTrainingMode.Off;
        }

        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[2];


                // Off sends 0, OnNoBackground 0x01 and On 0x02. Only one of the two checks can
                // match, because TrainingMode holds a single value.
                bytes[0] = 0;
                if (TrainingMode == TTrainingMode.OnNoBackground)
                    bytes[0] += 0x01;
                if (TrainingMode == TTrainingMode.On)
                    bytes[0] += 0x02;

                bytes[1] = (byte)PowerLevel;

                return WRS970.FormatSend(35, bytes, 2);
            }
        }
    }

    /// <summary>
    /// Message 36 uses the same serial, group and address layout as TMTC22, with a base ID in byte
    /// 5 in place of the login flag. The same hex parsing rules apply to Serial.
    /// </summary>
    class TMTC24
    {
        public string Serial;
        public byte Group;
        public byte Address;
        public byte BaseID;

        public TMTC24()
        {
            Serial = string.Empty;
            Group = 0;
            Address = 0;
            BaseID = 0;
        }

        public byte[] GetSendBytes()
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                byte[] bytes = new byte[6];
                int i;

                i = int.Parse(Serial, System.Globalization.NumberStyles.HexNumber);
                bytes[0] = (byte)(i >> 16);
                bytes[1] = (byte)(i >> 8);
                bytes[2] = (byte)i;
                bytes[3] = Group;
                bytes[4] = Address;
                bytes[5] = BaseID;

                return WRS970.FormatSend(36, bytes, 6);
            }
        }
    }

    /// <summary>
    /// Group, address and text for one TMTC27 record.
    /// </summary>
    class TMessages
    {
        public byte FGroup;
        public byte FAddress;
        public string FMessage;
    }

    /// <summary>
    /// Keeps a private list of messages, filled through AddMessage and read back by index through
    /// GetRecord.
    /// </summary>
    class TMTC27
    {
        List<TMessages> FPadMessages;
        public TMTC27()
        {
            FPadMessages = new List<TMessages>();
        }

        public void AddMessage(TMessages newMessage)
        {
            FPadMessages.Add(newMessage);
        }

        /// <summary>
        /// Returns null for an index at or past the end of the list. A negative index reaches the
        /// List indexer, which throws ArgumentOutOfRangeException.
        /// </summary>
        public TMessages GetRecord(int getRecordIndex)
        {
            TMessages returnResult = null;

            if (getRecordIndex < FPadMessages.Count)
                returnResult = FPadMessages[getRecordIndex];

            return returnResult;
        }

        /// <summary>
        /// The payload is one count byte followed by 14-byte records, so numbOfMessages 2 gives 29
        /// bytes. Each record puts the group at i-1, the address at i and up to 12 text bytes from
        /// i+1. Because i starts at 2, the first record covers bytes 1–14 and the second covers
        /// bytes 15–28.
        /// </summary>
        public byte[] GetSendBytes(int numbOfMessages)
        {
            using (TWRS970 WRS970 = new TWRS970())
            {
                int i, j;
                byte[] bytes;
                TMessages Message;
                int temp;

                temp = numbOfMessages * 14 + 1;
                bytes = new byte[temp];

                bytes[0] = (byte)numbOfMessages;

                i = 2;
                foreach (TMessages tempMessage in FPadMessages)
                {
                    Message = tempMessage;
                    bytes[i - 1] = Message.FGroup;
                    bytes[i] = Message.FAddress;

                    // The text is truncated to 12 characters, and nothing is written for '@'
                    // substitution here.
                    for (j = 0; j < Message.FMessage.Length && j < 12; j++)
                        bytes[i + 1 + j] = (byte)Message.FMessage[j];

                    i += 14;
                }
                return WRS970.FormatSend(39, bytes, temp);
            }
        }
    }

    class TVote
    {
        public string FSerialNumber;
        public int FAddress;
        public int FTimeStamp;
        public string FFirmwareVersion;
        public byte FBatteryLevel;
        public int FQuestionNumber;
        public int FPacketIndex;
        public byte FKeypadType;
        public string FData;
        public DateTime FReceived;
        public bool FPacketZeroReceived;
    }

}
