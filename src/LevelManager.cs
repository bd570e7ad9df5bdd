/// <summary>
/// Level menu state that CustomTween reads when the menu scene loads.
/// </summary>
public class LevelManager
{
    public static bool interfataDeschisa = false;
    // How the menu was reached: "withoutAD", "menuFromWin" or "menuFromLost".
    public static string numeMenuPress = "";
    public static bool hitMenu = false;
}
