/*
 * Lists the player's resources, whose names PlayerManager uses as PlayerPrefs keys; Gold is the
 * only one.
 */
namespace PlayerData
{
    public enum PlayerResourceType
    {
        Gold
    }
}
