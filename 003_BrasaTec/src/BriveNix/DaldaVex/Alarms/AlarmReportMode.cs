namespace BriveNix.DaldaVex.Alarms
{
    /// <summary>
    /// Which alarms SDAlarmReporter.Alarms lists: those active now, or the recorded history.
    /// </summary>
    public enum AlarmReportMode
    {
        active,
        historical
    }

    /// <summary>
    /// Sort order of the alarms SDAlarmReporter lists.
    /// </summary>
    public enum AlarmOrder
    {
        StartTimeInc
    }
}
