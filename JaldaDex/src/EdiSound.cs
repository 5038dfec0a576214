/*
 * Plays a sound through the Windows winmm PlaySound function, passing the file name and flags
 * straight through with no module handle.
 */
using System;
using System.Runtime.InteropServices;

namespace JaldaDex
{
    public class EdiSound
    {
        [DllImport("winmm.dll")]
        private static extern bool PlaySound(
              string szSound,
              IntPtr hMod,
              PlaySoundFlags flags);

        /// <summary>
        /// Play sound
        /// </summary>
        /// <param name="strFileName">sound file path</param>
        /// <param name="soundFlags">playback flags</param>
        public static void Play(string strFileName, PlaySoundFlags soundFlags)
        {            
            // The Boolean result is discarded.
            PlaySound(strFileName, IntPtr.Zero, soundFlags);
        }
    }
}
