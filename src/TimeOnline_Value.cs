using System;

public partial class TimeOnline
{
    /// <summary>
    /// The time now. This player asks no time server, so it is the device's clock.
    /// </summary>
    public static DateTime Value { get { return DateTime.Now; } }
}
