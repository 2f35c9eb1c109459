/*
 * Declares eleven RoundStyle values, None through BottomLeftOrTopRight, numbered implicitly from
 * zero to ten.
 */
namespace Setup.Controls
{
    public enum RoundStyle
    {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomRight,
        BottomLeft,
        BottomLeftOrTopRight
    }
}
