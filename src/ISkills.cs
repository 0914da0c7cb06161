/// <summary>
/// Five skill operations; only Refresh takes an argument, an int named min.
/// </summary>
public interface ISkills
{
    void Hint();
    void Refresh(int min);
    void AllShot();
    void Unlock();
    void AnimateLevelup();
}
