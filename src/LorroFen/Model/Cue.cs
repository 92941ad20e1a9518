using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System;

using static SharedResources.StaticCueData;

// ReSharper disable once CheckNamespace
namespace LorroFen.Model
{
	/// <summary>
	/// Data for one cue in a show. Missing fields are reported through IDataErrorInfo, so bound UI
	/// fields can flag them without exceptions.
	/// </summary>
	public class Cue: IDataErrorInfo
	{
		private string _Reference;

		public string Name { get; set; }
		public string Description { get; set; }
		public string Number { get; set; }
		
		public string Reference 
		{
			get
			{
			    return _Reference;
			}
			set
			{
			    // The stored value is the combined path, so reading Reference returns more than was
			    // assigned. Assigning a stored path again would nest it a second time. A missing value
			    // is kept as it is, so the missing-reference check still sees it.
			    _Reference = IsStringMissing( value ) ? value : Path.Combine( EcoProp.ProjectActiveLocation, EcoProp.ShowActiveName, value );
			}
		}
		public bool IsLocked { get; set; }
		public List<CueEvent> EventList { get; set; } // This one can be null.
		public bool HasEvents { get; set; }
		public CueStatus Status { get; set; }
		public string Time { get; set; }
		public bool Valid { get; set; }
		public ulong ReplayScopeMask { get; set; }
		public int AutofadeUpTime { get; set; }
		public int AutofadeDownTime { get; set; }
		public byte[] AutoFadeChannels { get; set; }
		public byte[] AutoFadeBusses { get; set; }

		public Cue()
		{

		}

		public List<CueFilterSelection> FilterSelectionList { get; set; } // This one can be null.

		#region IDataErrorInfo members

		/// <summary>
		/// Null means the object as a whole has no error; only per-property checks apply.
		/// </summary>
		string IDataErrorInfo.Error
		{
			get { return null; }
		}

		string IDataErrorInfo.this[ string propertyName ]
		{
			get { return this.GetValidationError( propertyName ); }
		}

		#endregion // IDataErrorInfo members

		#region Validation

		/// <summary>
		/// Returns true if this object has no validation errors.
		/// </summary>
		public bool IsValid
		{
			get
			{
				// Checks every name in ValidatedProperties, so a property added to that array is
				// covered here too.
				foreach ( string property in ValidatedProperties ) {
					if ( GetValidationError( property ) != null ) {
						return false;
					}
				}

				return true;
			}
		}

		/// <summary>
		/// Names must match the property names exactly, because IDataErrorInfo passes them in as
		/// plain strings.
		/// </summary>
		static readonly string[] ValidatedProperties =
		    {
		        "Number",
		        "Name",
		        "Time",
		        "Reference"
		    };

		/// <summary>
		/// Returns a message describing any problem with the specified property.
		/// </summary>
		/// <param name="propertyName">
		/// The name of the property to test for a problem.
		/// NB: names are UpperCamelCase, matching the names of the Cue class' corresponding properties.
		/// </param>
		/// <returns>A string error code, or null if there is no problem.</returns>
		private string GetValidationError( string propertyName )
		{
			// Properties not listed are always valid, so bindings on other fields never see an
			// error.
			if ( Array.IndexOf( ValidatedProperties, propertyName ) < 0 ) {
				return null;
			}


			string error = null;

			switch ( propertyName ) {
				case "Number":
					error = ValidateNumber();
					break;

				case "Name":
					error = ValidateName();
					break;

				case "Time":
					error = ValidateTime();
					break;

				case "Reference":
					error = ValidateReference();
					break;

				// Only reached if a name is listed in ValidatedProperties but has no case here.
				default:
					Debug.Fail( "Unexpected property being validated: " + propertyName );
					break;
			}

			return error;
		}

		/// <summary>
		/// Returns a message describing any problem with the Cue's Name property value.
		/// </summary>
		private string ValidateName()
		{
			if ( IsStringMissing( Name ) ) {
				// Indicate that the Name is invalid.
				return "Cue_Error_MissingName";
			}
			return null;
		}


		/// <summary>
		/// Returns a message describing any problem with the Cue's Number property value.
		/// </summary>
		private string ValidateNumber()
		{
			if ( IsStringMissing( Number ) ) {
				// Indicate that the Number is invalid.

				return "Cue_Error_MissingNumber";
			}
			return null;
		}


		/// <summary>
		/// Returns a message describing any problem with the Reference.
		/// </summary>
		private string ValidateReference()
		{
			if ( IsStringMissing( Reference ) ) {
				// Indicate that the Reference is invalid.

				return "Cue_Error_MissingReference";
			}

			return null;
		}

		/// <summary>
		/// Returns a message describing any problem with the Cue's Time property value.
		/// </summary>
		private string ValidateTime()
		{
			if ( IsStringMissing( Time ) ) {
				// Indicate that the Time is invalid.

				return "Cue_Error_MissingTime";
			}

			return null;
		}

		// Returns True if the specified string is null, empty or all whitespace.
		static bool IsStringMissing( string value )
		{
			// A Time of spaces only counts as missing, so "  " returns an error code.
			return value == null || value.Trim() == string.Empty;
		}

		#endregion // Validation
	}
}
