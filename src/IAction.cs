/// <summary>
/// Act takes the Stage and returns nothing, so any effect happens through the stage or other state.
/// </summary>
public interface IAction
{
    // Create delegates for things to do then call them for readable code;
    void Act(Stage stage);
}
