using UnityEngine;
using DG.Tweening;

/// <summary>
/// Pops its object in from scale zero, or shrinks it back to zero, then calls back.
/// </summary>
public class UIDotweenEffect : MonoBehaviour
{
    [SerializeField]
    private float duration = 0.3f;

    public void DotweenEffectPlay(TweenCallback callBack)
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, duration).OnComplete(callBack);
    }

    public void DotweenEffectRewind(TweenCallback callBack)
    {
        transform.DOScale(Vector3.zero, duration).OnComplete(callBack);
    }
}
