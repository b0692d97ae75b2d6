// Stand-in for the tween add-on: each tween applies its end state at once (a punch, shake or "from"
// ends where it started; ScaleTo sets the scale) and sends its "oncomplete" message.
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void Stop(GameObject target) { }

    static void Done(GameObject target, Hashtable args)
    {
        if (args != null && args["oncomplete"] is string message) target.SendMessage(message);
    }

    public static void PunchScale(GameObject target, Hashtable args) => Done(target, args);
    public static void PunchScale(GameObject target, Vector3 amount, float time) { }
    public static void PunchRotation(GameObject target, Hashtable args) => Done(target, args);
    public static void PunchPosition(GameObject target, Hashtable args) => Done(target, args);
    public static void ShakePosition(GameObject target, Hashtable args) => Done(target, args);
    public static void ShakeRotation(GameObject target, Vector3 amount, float time) { }
    public static void ColorFrom(GameObject target, Hashtable args) => Done(target, args);
    public static void ScaleTo(GameObject target, Vector3 scale, float time) => target.transform.localScale = scale;
    public static void ScaleFrom(GameObject target, Vector3 scale, float time) { }
}
