/// <summary>
/// A date in plain fields, so that it is saved as JSON with UserData.
/// </summary>
[System.Serializable]
public class CustomDate {
    public int year;
    public int month;
    public int day;
    public int hour;
    public int minute;
    public int second;
}
