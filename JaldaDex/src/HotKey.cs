using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JaldaDex
{
    public class HotKeyArgs : EventArgs
    {
        private string action;

        public HotKeyArgs(string action)
        {
            this.action = action;
        }

        public string Action
        {
            get { return action; }
        }
    }

    /// <summary>
    /// Key combinations, each with an action, raised as HotKeyPress when pressed. On Windows they
    /// are system hot keys of the given form's window (user32), so they work while PowerPoint has
    /// the focus; elsewhere, where user32 does not exist, the key presses reaching the program's
    /// own windows are watched instead.
    /// </summary>
    public class HotKey : NativeWindow, IMessageFilter
    {
        [Flags]
        public enum HotKeyModifiers
        {
            Alt = 1,
            Control = 2,
            Shift = 4
        }

        public delegate void HotKeyHandler(object sender, HotKeyArgs args);
        public event HotKeyHandler HotKeyPress;

        private const int WM_HOTKEY = 0x0312;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private static readonly bool user32 = Environment.OSVersion.Platform == PlatformID.Win32NT;

        // combination (key | modifiers << 16) -> action
        private Hashtable actions = new Hashtable();

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, int modifiers, int key);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        public HotKey(Form form)
        {
            if (user32)
            {
                AssignHandle(form.Handle);
            }
            else
            {
                Application.AddMessageFilter(this);
            }
        }

        private static int Combination(Keys key, HotKeyModifiers modifiers)
        {
            return (int)key | ((int)modifiers << 16);
        }

        public void RegisterHotKey(Keys key, HotKeyModifiers modifiers, string action)
        {
            int id = Combination(key, modifiers);
            if (user32 && !RegisterHotKey(Handle, id, (int)modifiers, (int)key))
            {
                throw new InvalidOperationException("Hot key already registered: " + modifiers + "+" + key);
            }
            actions[id] = action;
        }

        public void UnregisterHotKey(Keys key, HotKeyModifiers modifiers)
        {
            int id = Combination(key, modifiers);
            if (user32 && actions.ContainsKey(id))
            {
                UnregisterHotKey(Handle, id);
            }
            actions.Remove(id);
        }

        public void Clear()
        {
            foreach (int id in new ArrayList(actions.Keys))
            {
                UnregisterHotKey((Keys)(id & 0xFFFF), (HotKeyModifiers)(id >> 16));
            }
        }

        private bool Raise(int id)
        {
            string action = (string)actions[id];
            if (action == null)
            {
                return false;
            }
            HotKeyPress?.Invoke(this, new HotKeyArgs(action));
            return true;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY)
            {
                int value = m.LParam.ToInt32();
                Raise((value >> 16) | ((value & 0xFFFF) << 16));
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Where there are no system hot keys: a key pressed in a window of the program, with
        /// the modifiers held at that moment.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
            {
                return false;
            }
            Keys held = Control.ModifierKeys;
            HotKeyModifiers modifiers = 0;
            if ((held & Keys.Alt) != 0) modifiers |= HotKeyModifiers.Alt;
            if ((held & Keys.Control) != 0) modifiers |= HotKeyModifiers.Control;
            if ((held & Keys.Shift) != 0) modifiers |= HotKeyModifiers.Shift;
            return Raise(Combination((Keys)(m.WParam.ToInt32() & 0xFFFF), modifiers));
        }
    }
}
