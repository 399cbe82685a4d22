/// <summary>
/// Byte-sized actor categories spaced by ten, with zero reserved for None.
/// </summary>
public enum ActorType : byte
{
    None = 0,
    Player = 10,
    Ally = 20,
    Neutral = 30,
    Hazard = 40,
    Objective = 50
}
