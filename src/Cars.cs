/// <summary>
/// The four car colours; Scenes builds one car object for each.
/// </summary>
public enum Cars
{
    Blue,
    Green,
    Red,
    Yellow
}
