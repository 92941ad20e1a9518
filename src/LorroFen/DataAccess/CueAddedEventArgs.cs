/*
 * Event arguments that carry one Cue to event handlers.
 */
using System;

using LorroFen.Model;

// ReSharper disable once CheckNamespace
namespace LorroFen.DataAccess
{
	public class CueAddedEventArgs: EventArgs
	{
		public CueAddedEventArgs( Cue newCue )
		{
			// Stored without a null check, so NewCue may be null.
			NewCue = newCue;
		}

		public Cue NewCue { get; set; }
	}
}
