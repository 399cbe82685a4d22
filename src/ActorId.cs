/// <summary>
/// Byte-sized actor identifiers spaced by ten, with zero reserved for None.
/// </summary>
public enum ActorId : byte
{
    None = 0,
    Russian = 10,
    American = 20
}
