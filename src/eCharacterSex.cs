// What Actor.GetPlayerSex returns.
public enum eCharacterSex
{
    Male = 1,
    Famale = 2,
}
