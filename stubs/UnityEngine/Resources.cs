// Stand-in for UnityEngine.Resources, TextAsset, Font and AudioClip: Load reads src/Resources/ as
// copied next to the build: .txt/.bytes give a TextAsset, .wav an AudioClip with its samples,
// .ttf a Font. AudioClip keeps its samples: Create, GetData (wrapping round the clip), SetData.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset(byte[] data) { this.data = data; }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data; } }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        float[] data;
        int channelCount, rate;

        public int samples { get { return data.Length / channelCount; } }
        public int frequency { get { return rate; } }
        public float length { get { return (float)samples / rate; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, data = new float[lengthSamples * channels], channelCount = channels, rate = frequency };
        }

        public bool GetData(float[] target, int offsetSamples)
        {
            if (data.Length == 0) return false;
            for (int i = 0; i < target.Length; i++) target[i] = data[(offsetSamples * channelCount + i) % data.Length];
            return true;
        }

        public bool SetData(float[] source, int offsetSamples)
        {
            for (int i = 0; i < source.Length && offsetSamples * channelCount + i < data.Length; i++) data[offsetSamples * channelCount + i] = source[i];
            return true;
        }

        // Reads a 16-bit PCM RIFF/WAVE file.
        internal static AudioClip FromWav(string name, byte[] wav)
        {
            int channels = BitConverter.ToInt16(wav, 22), rate = BitConverter.ToInt32(wav, 24), pos = 12;
            while (Encoding.ASCII.GetString(wav, pos, 4) != "data") pos += 8 + BitConverter.ToInt32(wav, pos + 4);
            int size = Math.Min(BitConverter.ToInt32(wav, pos + 4), wav.Length - pos - 8) / 2;
            AudioClip clip = Create(name, size / channels, channels, rate, false);
            for (int i = 0; i < size; i++) clip.data[i] = BitConverter.ToInt16(wav, pos + 8 + 2 * i) / 32768f;
            return clip;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object o)) return o;
            string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(basePath + ".txt")) o = new TextAsset(File.ReadAllBytes(basePath + ".txt"));
            else if (File.Exists(basePath + ".bytes")) o = new TextAsset(File.ReadAllBytes(basePath + ".bytes"));
            else if (File.Exists(basePath + ".wav")) o = AudioClip.FromWav(name, File.ReadAllBytes(basePath + ".wav"));
            else if (File.Exists(basePath + ".ttf")) o = new Font(name);
            if (o != null) o.name = name;
            return loaded[path] = o;
        }

        public static Object GetBuiltinResource(Type type, string path)
        {
            // The type argument is ignored and a Font named after the file is given for any path,
            // unlike Unity, which gives the built-in resource of the type asked for.
            return new Font(Path.GetFileNameWithoutExtension(path));
        }
    }
}
