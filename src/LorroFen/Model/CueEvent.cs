using System;

// ReSharper disable once CheckNamespace
// ReSharper disable once InconsistentNaming
namespace LorroFen.Model
{
	public class CueEvent
	{
		/// <summary>
		/// Both parameters start at UInt32.MaxValue rather than zero, so an unset parameter can be
		/// told apart from a set zero.
		/// </summary>
		public CueEvent()
		{
			this.Parameter1 = UInt32.MaxValue;
			this.Parameter2 = UInt32.MaxValue;
		}

		/// <summary>
		/// The code that represents this event.
		/// </summary>
		public uint Code { get; set; }

		/// <summary>
		/// Number of Channel or Bus the event should act on
		/// </summary>
		public int ChannelNo { get; set; }

		public uint Parameter1 { get; set; }
		public uint Parameter2 { get; set; }
	}
}
