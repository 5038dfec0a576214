using System;
using System.Media; //Needed to play .wav files
using System.IO; //Needed to locate the .wav file.
using WMPLib;
using NAudio.Wave;
using System.Diagnostics;

namespace JaldaDex {
    /// <summary>
    /// Holds one sound file for up to three playback back ends. Each call acts on every back end
    /// that is set and skips the null ones.
    /// </summary>
    public class EdiMediaSound {

        private SoundPlayer player;
        private WMPLib.WindowsMediaPlayer wplayer;
        private IWavePlayer waveOutDevice;
             
        private AudioFileReader audioFileReader;        
        private string url;
        private bool looping;
        
        /// <summary>
        /// Constructor of EdiMeida class
        /// </summary>
        /// <param name="url">the path of sound files</param>
        public EdiMediaSound(string url) {            
            this.InitializeSound(url);
        }

        private void InitializeSound(string url) {
            Trace.WriteLine("InitializeSound 1 "+url);
            // AudioFileReader opens the file here, so a missing or unreadable path throws from the
            // constructor. The reader must stay open while the device plays from it.
            waveOutDevice = new WaveOut();
            audioFileReader = new AudioFileReader(url);            
            waveOutDevice.Init(audioFileReader);            
            waveOutDevice.PlaybackStopped += waveOutDevice_PlaybackStopped;
            this.url = url;
        }

        /// <summary>
        /// Load Sound Synchronously using SoundPlayer .Load()
        /// </summary>
        /// <returns>Return the result of load</returns>
        public bool LoadSync() {
            // Returns true when no SoundPlayer is set. Only an exception from Load gives false.
            try {
                if (player != null) {
                    player.Load();
                }
                return true;
            } catch (Exception) {
            }
            return false;
        }

        /// <summary>
        /// Load Sound Asynchronously using SoundPlayer .LoadAsync()
        /// </summary>
        /// <returns>Return the result of laod</returns>
        public bool LoadAsync() {
            // Same rule as LoadSync: without a SoundPlayer the result is true.
            try {
                if (player != null) {
                    player.LoadAsync();
                }
                return true;
            } catch (Exception) {
            }
            return false;
        }

        /// <summary>
        /// Play once the specified sound provided that a valid Stream 
        /// or fileName is supplied. Playback occurs synchronously
        /// </summary>
        public void PlayOnceSync() {            
            if (player != null) {
                Trace.WriteLine("Playing .wav file synchronously.");
                player.PlaySync();  //// Plays the .wav file synchronously once.
                Trace.WriteLine("Finished playing .wav file synchronously.");
            }
            if (wplayer != null) {                
                wplayer.controls.play();
            }
            // WaveOut.Play returns at once, so only the SoundPlayer path blocks until the sound
            // ends.
            if (waveOutDevice != null) {
                waveOutDevice.Play();
            }
        }

        /// <summary>
        /// Play once the specified sound provided that a valid Stream 
        /// or fileName is supplied. Playback occurs asynchronously
        /// </summary>
        public void PlayOnceAsync() {
            Trace.WriteLine("Playing file asynchronously.");
            if (player != null) {
                player.Play();  // Plays the .wav file asynchronously once.
            }
            if (wplayer != null) {                
                wplayer.controls.play();
            }
            if (waveOutDevice != null) {
                waveOutDevice.Play();
            }
        }

        /// <summary>
        /// Plays the sound continuously and asynchronously
        /// </summary>
        public void PlayLoopAsync() {
            Trace.WriteLine("Looping .wav file asynchronously.");
            if (player != null) {
                player.PlayLooping();   // Plays the .wav file asynchronously and continuously.
            }
            if (wplayer != null) {
                wplayer.controls.play();
            }
            // The NAudio path restarts from the beginning each time playback ends, until Stop.
            if (waveOutDevice != null) {
                looping = true;
                waveOutDevice.Play();
            }
        }

        /// <summary>
        /// Stop player
        /// </summary>
        public void Stop() {
            Trace.WriteLine("Stop Sound " + url);
            if (player != null) {
                player.Stop();
            }
            Trace.WriteLine("Stopped by user.");
            if (wplayer != null) {
                wplayer.controls.stop();
            }
            if (waveOutDevice != null) {
                // Stop the device before disposing the reader it reads from. Nulling the device
                // makes later play calls skip NAudio and makes a second Stop skip the disposal.
                looping = false;
                waveOutDevice.Stop();                
                audioFileReader.Dispose();                
                waveOutDevice.Dispose();
                waveOutDevice = null;
            }
        }

        private void waveOutDevice_PlaybackStopped(object sender, StoppedEventArgs e) {
            if (looping && waveOutDevice != null && e.Exception == null) {
                audioFileReader.Position = 0;
                waveOutDevice.Play();
            }
        }

        private void player_LoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e) {
            String info = String.Format("LoadCompleted: {0}", url);
            Trace.WriteLine(info);
        }

        private void player_LocationChanged(object sender, EventArgs e) {
            String info = String.Format("SoundLocationChanged: {0}",
                                          player.SoundLocation);
            Trace.WriteLine(info);
        }
    }
}
