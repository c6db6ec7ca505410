using UnityEngine;

/// <summary>
/// Static class that holds shared game state and data.
/// </summary>
public static class GameManager
{
    /// <summary>
    /// Where the game is heading next (e.g. "menu").
    /// </summary>
    public static string kamJdu;

    /// <summary>
    /// The currently selected weapon.
    /// </summary>
    public static int weaponSelected;

    /// <summary>
    /// The currently selected level.
    /// </summary>
    public static int levelSelected;

    /// <summary>
    /// The death count of the player.
    /// </summary>
    public static int deathCount;

    /// <summary>
    /// Whether the game has been won.
    /// </summary>
    public static bool gameWin;

    /// <summary>
    /// Whether the game has been lost.
    /// </summary>
    public static bool gameLost;

    /// <summary>
    /// Whether the game has been started.
    /// </summary>
    public static bool gameStarted;

    /// <summary>
    /// Flag for the Uzi weapon.
    /// </summary>
    public static bool uzi;

    /// <summary>
    /// Flag for the shotgun weapon.
    /// </summary>
    public static bool shotgun;

    /// <summary>
    /// Flag for the plasma weapon.
    /// </summary>
    public static bool plasma;

    /// <summary>
    /// Flag for the sniper weapon.
    /// </summary>
    public static bool sniper;

    /// <summary>
    /// The number of stars the player has.
    /// </summary>
    public static int Stars;
}
