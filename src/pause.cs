/*
 * A pause button whose pausegame flips one static flag shared by every instance.
 */
using UnityEngine;

public class pause : MonoBehaviour {
    public static bool isPause;

    public virtual void pausegame() {
        isPause = !isPause;
    }
}
