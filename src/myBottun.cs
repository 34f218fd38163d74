/*
 * A button that shrinks to 0.9 of its resting scale while pressed and returns when released,
 * tweened over tweenDuration by one ScaleTween coroutine. OnEnable records the resting scale and
 * OnDisable restores it. Each pointer handler sets a start scale and target scale and resets the
 * elapsed time; a running tween picks up these values, and otherwise a new one starts. Leaving the
 * button while held returns it to rest, and re-entering shrinks it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class MyBottun : Button
{
    /// <summary>
    /// Tween length in seconds; zero or less snaps the scale instantly.
    /// </summary>
    public float tweenDuration = 0.1f;

    /// <summary>
    /// When false, a press gives a one-shot pulse instead of holding the shrunk scale.
    /// </summary>
    public bool canButtonBeHeldDown = true;

    private Vector3 tweenTargetScale = Vector3.one;

    private Vector3 tweenStartingScale = Vector3.one;

    /// <summary>
    /// Resting scale, captured in OnEnable. The pressed scale is this times onDownScale, so a rest
    /// of (2,2,2) shrinks to (1.8,1.8,1.8).
    /// </summary>
    private Vector3 onUpScale;

    private float onDownScale = 0.9f;

    [SerializeField]
    private bool useOnReleaseInsteadOfOnUp = false;

    /// <summary>
    /// Guards against a second ScaleTween; handlers only retarget the running one by rewriting its
    /// start and target fields and restarting its elapsed time.
    /// </summary>
    private bool internalTweenInProgress;

    private float tweenTimeElapsed;

    /// <summary>
    /// True from pointer down to pointer up; enter and exit react only while it is set.
    /// </summary>
    private bool isDown = false;

    public bool UseOnReleaseInsteadOfOnUp
    {
        get
        {
            return useOnReleaseInsteadOfOnUp;
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // A tween cut off by deactivation never cleared the flag; resetting it here lets the next
        // press start a tween.
        internalTweenInProgress = false;
        tweenTimeElapsed = 0.0f;
        // Captured on every enable, so the scale at enable time becomes the new rest.
        onUpScale = transform.localScale;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Restores the resting scale so a button disabled mid-press doesn't return shrunk and
        // record that as its rest in OnEnable.
        transform.localScale = onUpScale;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        isDown = true;
        if (tweenDuration <= 0)
        {
            transform.localScale = onUpScale * onDownScale;
        }
        else
        {
            // Snaps back to rest first, so each press shrinks from full size even if a release
            // tween was still running.
            transform.localScale = onUpScale;
            tweenTargetScale = onUpScale * onDownScale;
            tweenStartingScale = transform.localScale;
            tweenTimeElapsed = 0.0f;
            if (!internalTweenInProgress)
            {
                StartCoroutine(ScaleTween());
                internalTweenInProgress = true;
            }
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        if (tweenDuration <= 0)
        {
            transform.localScale = onUpScale;
        }
        else
        {
            tweenTargetScale = onUpScale;
            tweenStartingScale = transform.localScale;
            // Starts from the current, possibly half-shrunk scale and restarts the progress, so
            // the return always takes the full duration.
            tweenTimeElapsed = 0.0f;
            if (!internalTweenInProgress)
            {
                StartCoroutine(ScaleTween());
                internalTweenInProgress = true;
            }
        }
        // Cleared last, so a pointer exit after release leaves the scale alone.
        isDown = false;
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        if (isDown == false)
            return;
        if (tweenDuration <= 0)
        {
            transform.localScale = onUpScale;
        }
        else
        {
            tweenTargetScale = onUpScale;
            tweenStartingScale = transform.localScale;
            tweenTimeElapsed = 0.0f;
            if (!internalTweenInProgress)
            {
                StartCoroutine(ScaleTween());
                internalTweenInProgress = true;
            }
        }
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        base.OnPointerEnter(eventData);
        if (isDown == false)
            return;
        if (tweenDuration <= 0)
        {
            transform.localScale = onUpScale * onDownScale;
        }
        else
        {
            // As in OnPointerDown, the shrink restarts from the resting scale.
            transform.localScale = onUpScale;
            tweenTargetScale = onUpScale * onDownScale;
            tweenStartingScale = transform.localScale;
            tweenTimeElapsed = 0.0f;
            if (!internalTweenInProgress)
            {
                StartCoroutine(ScaleTween());
                internalTweenInProgress = true;
            }
        }
    }

    private IEnumerator ScaleTween()
    {
        tweenTimeElapsed = 0.0f;
        while (tweenTimeElapsed < tweenDuration)
        {
            // The fraction is elapsed / duration, so 0.05 s into a 0.1 s tween gives the halfway
            // scale.
            transform.localScale = Vector3.Lerp(tweenStartingScale, tweenTargetScale, tweenTimeElapsed / tweenDuration);
            yield return null;
            // Time is added after the yield, so the first frame shows the start scale and the loop
            // ends on the first frame at or past the duration.
            tweenTimeElapsed += Time.deltaTime;
        }
        // Sets the exact target, since the last lerp step stops short of 1.
        transform.localScale = tweenTargetScale;
        internalTweenInProgress = false;

        // When holding is not allowed, a finished shrink immediately chains a tween back to rest,
        // giving a one-shot pulse; a finished return to rest ends there.
        if (!canButtonBeHeldDown && tweenTargetScale != onUpScale)
        {
            if (tweenDuration <= 0)
            {
                transform.localScale = onUpScale;
            }
            else
            {
                tweenTargetScale = onUpScale;
                tweenStartingScale = transform.localScale;
                // The chained tween begins at zero elapsed time because ScaleTween resets it on
                // entry.
                StartCoroutine(ScaleTween());
                internalTweenInProgress = true;
            }
        }
    }

    public void InternalSetUseOnReleaseInsteadOfOnUp(bool state)
    {
        useOnReleaseInsteadOfOnUp = state;
    }
}
