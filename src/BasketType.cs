/*
 * Declares BasketType, whose only value is Normal (0).
 */
namespace Assets.Scripts
{
    public enum BasketType
    {
        Normal
    }
}
