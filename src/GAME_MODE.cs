/// <summary>
/// CLASSIC is 0 and so the default value; TIMEATTACK follows as 1.
/// </summary>
public enum GAME_MODE
{
    CLASSIC = 0,
    TIMEATTACK,
};
