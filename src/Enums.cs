public class Enums {
    /// <summary>
    /// A local axis of a sprite: Up is +y, Down -y, Left -x, Right +x.
    /// </summary>
    public enum Directions {
        Up,
        Down,
        Left,
        Right
    }
}
