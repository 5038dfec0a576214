using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaDex
{
    /// <summary>
    /// The licence level names that the level string of a licence holds.
    /// </summary>
    public static class SecurityLevelString
    {
        public const string FULL = "FULL";
        public const string PROFESSIONAL = "PROFESSIONAL";
        public const string ADVANCED = "ADVANCED";
    }

    public enum SecurityLevelFlag
    {
        INTERMEDIATE,
        ADVANCED,
        PROFESSIONAL,
        FULL
    }

    /// <summary>
    /// The colour of a control refused to the licence, telling which level opens it.
    /// </summary>
    public static class SecurityColor
    {
        public static readonly Color INTERMEDIATECOLOR = Color.Green;
        public static readonly Color ADVANCEDCOLOR = Color.Blue;
        public static readonly Color PROFESSIONALCOLOR = Color.DarkOrange;
        public static readonly Color FULLCOLOR = Color.Red;
        public static readonly Color MODULECOLOR = Color.Gray;
    }

    public static class SecurityCursor
    {
        public static readonly Cursor NOTACCESSIBLE = Cursors.No;
    }

    /// <summary>
    /// The licence rights of this installation, read by the permission gates. No licence reader
    /// hands a level on to them (the program's licence records stay in WelvoNia), so the level
    /// string is empty and no module is granted: only what every user has stays open.
    /// </summary>
    public static class SecurityData
    {
        public static string GetData()
        {
            return "";
        }

        public static Hashtable GetLevelPermission()
        {
            return new Hashtable();
        }

        public static Hashtable GetLevelInformation()
        {
            return new Hashtable();
        }
    }

    /// <summary>
    /// A permission gate: which codes (control names) the licence allows.
    /// </summary>
    public interface SecurityInterface
    {
        bool SetSecurityData(string data);
        string GetSecurityString();
        bool SetLevelPermission(Hashtable rights);
        bool SetLevelInformation(Hashtable info);
        bool isLevelAllowed(string code);
        bool isButtonAllowed(string code, Button button);
        bool isTabPageAllowed(string code, TabPage button);
    }
}
