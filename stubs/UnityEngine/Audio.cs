// Stand-in for the Unity engine: audio. No sound is made; a source's time runs over frames.
using System;
using System.IO;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; }

		// Reads the length from a WAV file's header: data bytes / bytes per second
		internal static AudioClip FromWav(string name, string file)
		{
			using BinaryReader reader = new BinaryReader(File.OpenRead(file));
			reader.BaseStream.Seek(28, SeekOrigin.Begin);
			int byteRate = reader.ReadInt32();
			reader.BaseStream.Seek(40, SeekOrigin.Begin);
			int dataSize = reader.ReadInt32();
			return new AudioClip { name = name, length = (float) dataSize / byteRate };
		}
	}

	public class AudioSource : MonoBehaviour
	{
		bool playing;
		bool paused;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float panStereo { get; set; }
		public bool loop { get; set; }
		public float time { get; set; }

		public bool isPlaying => playing && !paused;

		public void Play()
		{
			playing = clip != null;
			paused = false;
			time = 0;
		}

		public void Stop()
		{
			playing = false;
			paused = false;
			time = 0;
		}

		public void Pause()
		{
			paused = true;
		}

		public void UnPause()
		{
			paused = false;
		}

		private void Update()
		{
			if (!isPlaying)
			{
				return;
			}
			time += Time.deltaTime;
			if (time >= clip.length)
			{
				if (loop)
				{
					time -= clip.length;
				}
				else
				{
					Stop();
				}
			}
		}
	}

	// Reverb is the sound engine's part: the zone only marks where it applies
	public class AudioReverbZone : Behaviour
	{
	}
}
