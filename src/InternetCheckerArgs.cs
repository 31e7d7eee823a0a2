/*
 * An event payload pairing an INTERNET_STATUS with a message string. Both are set only through the
 * constructor and exposed as read-only properties.
 */
using System;

public class InternetCheckerArgs : EventArgs
{
    private INTERNET_STATUS _eventType = INTERNET_STATUS.CHECKING;
    private string _eventString;

    public InternetCheckerArgs(INTERNET_STATUS eventType, string eventString = "")
    {
        _eventType = eventType;
        _eventString = eventString;
    }

    public INTERNET_STATUS EventType { get { return _eventType; } }
    public string EventString { get { return _eventString; } }

}
