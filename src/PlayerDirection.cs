namespace Coursework
{
    /// <summary>
    /// Grid facing of the player, in clockwise order.
    /// </summary>
    enum PlayerDirection
    {
        NORTH,
        EAST,
        SOUTH,
        WEST
    }
}
