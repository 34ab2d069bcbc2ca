/// <summary>
/// The level that the loading scene loads, as a build index.
/// </summary>
public class WhichLevelToLoad
{
    public static int curloadLevel;
}
