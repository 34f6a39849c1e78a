/// <summary>
/// The keys of the game's saved values.
/// </summary>
public static class AppPersistence {
    public const string USER_DATA = "USER_DATA";
}
