/*
 * Declares ThemeType: Normal 0, Christmas 1, Halloween 2.
 */
namespace Assets.Scripts
{
    public enum ThemeType
    {
        Normal,
        Christmas,
        Halloween
    }
}
