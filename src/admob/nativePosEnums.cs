/*
 * Integer-backed position choices whose values do not follow the name order.
 */
namespace admob {
public enum nativePosEnums : int
{
    /// <summary>
    /// Because BOTTOM_RIGHT is 0, it is the default value of this enum.
    /// </summary>
    BOTTOM_RIGHT = 0,
    ABSOLUTE = 1,
    TOP_LEFT = 2,
    TOP_CENTER = 3,
    TOP_RIGHT = 4,
    MIDDLE_LEFT = 5,
    MIDDLE_CENTER = 6,
    MIDDLE_RIGHT = 7,
    BOTTOM_LEFT = 8,
    BOTTOM_CENTER = 9
};
}
