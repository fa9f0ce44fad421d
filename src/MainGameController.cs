using UnityEngine;

/// <summary>
/// Holds the player; PreparePlayer puts a skin in its place.
/// </summary>
public class MainGameController : MonoBehaviour
{
    [SerializeField]
    private GameObject player;

    public static MainGameController Instance
    {
        get; private set;
    }

    private void Awake()
    {
        MainGameController.Instance = this;
    }

    /// <summary>
    /// The current player is replaced by an active instance of the skin prefab under this
    /// controller.
    /// </summary>
    public void PreparePlayer(GameObject skinPrefab)
    {
        if (this.player != null)
        {
            Destroy(this.player);
        }
        this.player = Instantiate(skinPrefab, this.transform);
        this.player.SetActive(true);
    }
}
