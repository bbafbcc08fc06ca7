// Stand-in for Unity's audio: AudioClip (mono samples), AudioSource (a play position that advances
// with real frame time; Pause, UnPause, Stop, PlayOneShot, PlayScheduled, mute, volume;
// GetSpectrumData as a windowed FFT of the clip at the play position, through FftSharp), and WWW
// loading a WAV file into an AudioClip (through NAudio).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NAudio.Wave;

namespace UnityEngine
{
    public enum FFTWindow { BlackmanHarris }

    public class AudioClip : Object
    {
        internal float[] data = new float[0];
        public int frequency { get; private set; } = 44100;
        public float length { get { return (float)data.Length / frequency; } }

        /// <summary>A mono clip of the given samples (the host's and the loader's part).</summary>
        public static AudioClip Create(string name, float[] samples, int frequency)
        {
            return new AudioClip { name = name, data = samples, frequency = frequency };
        }

        /// <summary>Reads a WAV file, mixing its channels to mono.</summary>
        public static AudioClip FromWav(string path)
        {
            using (var reader = new WaveFileReader(path))
            {
                ISampleProvider provider = reader.ToSampleProvider();
                int ch = provider.WaveFormat.Channels;
                var all = new List<float>();
                float[] buffer = new float[4096 * ch];
                int read;
                while ((read = provider.Read(buffer.AsSpan())) > 0)
                    for (int i = 0; i + ch <= read; i += ch)
                    {
                        float sum = 0;
                        for (int c = 0; c < ch; c++) sum += buffer[i + c];
                        all.Add(sum / ch);
                    }
                return Create(Path.GetFileNameWithoutExtension(path), all.ToArray(), provider.WaveFormat.SampleRate);
            }
        }
    }

    public static class AudioSettings
    {
        public static double dspTime { get { return Time.unscaledTime; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        float position;
        double scheduledAt = -1;
        bool playing, paused;

        /// <summary>Every one-shot played (clip, volume), so the sounds a script played can be checked.</summary>
        public readonly List<(AudioClip clip, float volume)> OneShots = new List<(AudioClip, float)>();

        public bool isPlaying { get { return playing && !paused && scheduledAt < 0; } }

        public void Play()
        {
            if (paused && playing) { paused = false; return; }
            PlayScheduled(-1);
        }
        /// <summary>Plays the clip from its start once dspTime is reached (-1: at once).</summary>
        public void PlayScheduled(double dspTime)
        {
            if (clip == null) return;
            playing = true;
            paused = false;
            position = 0;
            scheduledAt = dspTime;
        }
        public void Pause() { if (playing) paused = true; }
        public void UnPause() { paused = false; }
        public void Stop() { playing = false; paused = false; scheduledAt = -1; position = 0; }
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
        public void PlayOneShot(AudioClip c, float volumeScale) { OneShots.Add((c, volumeScale)); }

        internal void Advance(float realDelta)
        {
            if (!playing || paused || clip == null) return;
            if (scheduledAt >= 0)
            {
                if (AudioSettings.dspTime < scheduledAt) return;
                scheduledAt = -1;
            }
            position += realDelta;
            if (position >= clip.length) { playing = false; position = 0; }
        }

        /// <summary>Magnitudes of a windowed FFT of 2 * samples.Length clip samples at the play position,
        /// scaled so that a full-scale sine reads about 1 unwindowed (Unity's 0..1 linear scale); zeros
        /// while not playing. FftSharp's Blackman window is the Blackman-Harris one.</summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            Array.Clear(samples, 0, samples.Length);
            if (clip == null || !isPlaying) return;
            int n = samples.Length * 2;
            int start = (int)(position * clip.frequency);
            double[] block = new double[n];
            for (int i = 0; i < n; i++)
            {
                int k = start + i;
                block[i] = k < clip.data.Length ? clip.data[k] : 0;
            }
            if (window == FFTWindow.BlackmanHarris) new FftSharp.Windows.Blackman().ApplyInPlace(block);
            System.Numerics.Complex[] spectrum = FftSharp.FFT.Forward(block);
            for (int i = 0; i < samples.Length; i++) samples[i] = (float)(spectrum[i].Magnitude / n * 2);
        }

        internal override Component CloneComponent()
        {
            AudioSource a = (AudioSource)base.CloneComponent();
            a.playing = a.paused = false;
            return a;
        }

        static AudioSource() { Engine.AfterFrame += dt => { foreach (AudioSource s in Engine.Objects.SelectMany(g => g.GetComponents<AudioSource>()).ToList()) s.Advance(dt); }; }
    }

    public class WWW
    {
        readonly AudioClip clip;
        public bool isDone { get { return true; } }
        public AudioClip audioClip { get { return clip; } }

        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }

        /// <summary>Loads a "file://" URL of a WAV file.</summary>
        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            try { clip = AudioClip.FromWav(path); }
            catch (Exception e) { Debug.LogError("WWW: " + e.Message); }
        }
    }
}
