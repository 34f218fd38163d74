using UnityEngine;

public class PlayerInputController : MonoBehaviour
{
    /// <summary>
    /// Touch input is taken only while this is set.
    /// </summary>
    public bool isCanTouch = true;
}
