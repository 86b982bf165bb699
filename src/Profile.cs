/// <summary>
/// The player's profile.
/// </summary>
public class Profile
{
    public static string Language = "English";
}
