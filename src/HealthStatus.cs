/// <summary>
/// Four ordered health levels, VeryGood at 0 down to Bad at 3.
/// </summary>
public enum HealthStatus
{
    VeryGood,
    Good,
    Mid,
    Bad
}
