/// <summary>
/// Static counts of knocked boxes, enemies and friends, kept across scene loads.
/// </summary>
public class GlobalAchievementManager{
    [System.NonSerialized]
    public static int knockedBoxes;
    [System.NonSerialized]
    public static int knockedEnemies;
    [System.NonSerialized]
    public static int knockedFriends;
}
