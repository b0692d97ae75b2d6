/// <summary>
/// The kinds of enemy counted by KillEnemy; non marks an object whose death is not counted.
/// </summary>
public enum EnemyType {
    non,
    WANDERER,
    GHOST,
    LAZY,
    THREEQUARTER
}
