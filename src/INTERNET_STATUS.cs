/// <summary>
/// The states InternetChecker reports through InternetCheckerArgs.
/// </summary>
public enum INTERNET_STATUS { CHECKING, INTERNET_AVAILABLE, INTERNET_UNAVAILABLE }
