/// <summary>
/// The order gives MusicOperator's source ids: 0 Menu, 1 Winter, 2 Summer, 3 Autumn.
/// </summary>
public enum Season
{
    Menu,
    Winter,
    Summer,
    Autumn
}
