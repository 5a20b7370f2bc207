// Stands in for the PlayStation Mobile SDK's audio: there is no device, so playing and stopping
// print a line naming the file.
using System;

namespace Sce.PlayStation.Core.Audio
{
	public enum BgmStatus
	{
		Stopped,
		Playing,
		Paused
	}

	public enum SoundStatus
	{
		Stopped,
		Playing
	}

	public class Bgm : IDisposable
	{
		private string name;

		public Bgm (string fileName)
		{
			name = Files.Require (fileName);
		}

		public BgmPlayer CreatePlayer ()
		{
			return new BgmPlayer (name);
		}

		public void Dispose ()
		{
		}
	}

	public class BgmPlayer : IDisposable
	{
		private string name;

		internal BgmPlayer (string name)
		{
			this.name = name;
		}

		public bool Loop { get; set; }

		public float Volume { get; set; }

		public BgmStatus Status { get; private set; }

		public void Play ()
		{
			Status = BgmStatus.Playing;
			Console.WriteLine ("bgm play " + name);
		}

		public void Stop ()
		{
			Status = BgmStatus.Stopped;
			Console.WriteLine ("bgm stop " + name);
		}

		public void Pause ()
		{
			if (Status == BgmStatus.Playing)
				Status = BgmStatus.Paused;
		}

		public void Resume ()
		{
			if (Status == BgmStatus.Paused)
				Status = BgmStatus.Playing;
		}

		public void Dispose ()
		{
		}
	}

	public class Sound : IDisposable
	{
		private string name;

		public Sound (string fileName)
		{
			name = Files.Require (fileName);
		}

		public SoundPlayer CreatePlayer ()
		{
			return new SoundPlayer (name);
		}

		public void Dispose ()
		{
		}
	}

	public class SoundPlayer : IDisposable
	{
		private string name;

		internal SoundPlayer (string name)
		{
			this.name = name;
		}

		/// <summary>
		/// With no device, a sound is over as soon as it is played.
		/// </summary>
		public SoundStatus Status {
			get { return SoundStatus.Stopped; }
		}

		public void Play ()
		{
			Console.WriteLine ("sound play " + name);
		}

		public void Dispose ()
		{
		}
	}
}
