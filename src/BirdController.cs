using UnityEngine;

/// <summary>
/// The bird of the bird stage. Nothing in the game sets GameController.isStageBird, so no bird is
/// ever spawned; only the fields SpawnController sets are here.
/// </summary>
public class BirdController : MonoBehaviour
{
    public SpawnController _spawnController;
    public UIController _uiController;
    public bool _firstBird;
    public bool _secondBird;
}
