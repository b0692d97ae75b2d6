using UnityEngine;

public class Utils {
    /// <summary>
    /// Turns the transform about z so that its local axis points along direction; a zero direction
    /// leaves it as it is.
    /// </summary>
    public static void SetAxisTowards(Enums.Directions axis, Transform transform, Vector2 direction) {
        if (direction == Vector2.zero) return;

        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        switch (axis) {
            case Enums.Directions.Up:
                angle -= 90f;
                break;
            case Enums.Directions.Down:
                angle += 90f;
                break;
            case Enums.Directions.Left:
                angle += 180f;
                break;
            default:
                break;
        }
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
    }
}
