/// <summary>
/// The states a match moves through; StateManager and VersusStateManager show one object set each.
/// </summary>
public enum GameState {
    STARTING,
    RUNNING,
    PAUSED,
    LASTCHANCE,
    GAMEOVER
}
