// Stand-in for the Windows Media Player COM interop (WMPLib), which exists only on Windows.
// JaldaDex.EdiMediaSound declares a field of this type and calls controls.play()/stop() on it
// when it is set; nothing sets it, so this stand-in only gives the type its called members.
namespace WMPLib
{
    public class WindowsMediaPlayer
    {
        public IWMPControls controls { get; } = new IWMPControls();
    }

    public class IWMPControls
    {
        public bool Playing { get; private set; }

        public void play()
        {
            Playing = true;
        }

        public void stop()
        {
            Playing = false;
        }
    }
}
