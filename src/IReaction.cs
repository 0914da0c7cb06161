/// <summary>
/// Implementers respond to a given Stage through React, which returns nothing.
/// </summary>
public interface IReaction
{
    void React(Stage stage);
}
