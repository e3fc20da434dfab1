/// <summary>
/// Internal three-member enum whose values default to ints: X is 0, Y is 1 and X_AND_Y is 2.
/// </summary>
internal enum Axis
{
    X,
    Y,
    X_AND_Y,
}
