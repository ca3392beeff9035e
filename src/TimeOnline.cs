using UnityEngine;
using System;

public partial class TimeOnline {
	/// <summary>
	/// Converts the local-time Value to UTC by adding the current UTC-minus-local offset.
	/// </summary>
	public static DateTime UTCValue {
		get { return Value + (DateTime.UtcNow - DateTime.Now); }
	}
}
