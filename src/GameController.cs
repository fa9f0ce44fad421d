using UnityEngine;

/// <summary>
/// Holds the state of the game; the controller in the scene is Instance.
/// </summary>
public class GameController : MonoBehaviour
{
    public enum GameState
    {
        Ready,
        Gaming
    }

    public static GameController Instance
    {
        get; private set;
    }

    public GameState State
    {
        get; set;
    }

    private void Awake()
    {
        GameController.Instance = this;
    }
}
