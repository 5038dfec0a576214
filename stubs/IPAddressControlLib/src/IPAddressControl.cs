// Stand-in for the outside IPAddressControlLib library (its IPAddressControl, an IP address
// entry box), which no served package provides. The hot-backup dialog uses only its text, its
// ReadOnly flag and the common control properties, which a text box has.
namespace IPAddressControlLib
{
    public class IPAddressControl : System.Windows.Forms.TextBox
    {
    }
}
