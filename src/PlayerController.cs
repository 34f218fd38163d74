/// <summary>
/// Scene singleton that holds the player's PlayerInputController, linked by the scene builder.
/// </summary>
public class PlayerController : SingletonMonoBehaviour<PlayerController>
{
    public PlayerInputController playerInputController;
}
