/// <summary>
/// Two-member enum whose values default to ints: None is 0 and LockLevel is 1.
/// </summary>
public enum AndroidToolEnum
{
    None,
    LockLevel,
}
