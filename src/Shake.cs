/*
 * On each enable, loops a scale tween toward total on all axes, toward XS on X, or toward YS on Y,
 * depending on which of shakeX and shakeY are set. With neither set, nothing runs.
 */
using UnityEngine;
using DG.Tweening;

public class Shake : MonoBehaviour
{
    [Range(1f, 10f)]
    public float YS = 1;
    [Range(1f, 10f)]
    public float XS = 1;
    [Range(1f, 10f)]
    public float total = 1;
    public float duration;
    public bool shakeY;
    public bool shakeX;
    public bool randomDuration = true;
    /// <summary>
    /// Passed to SetLoops, where -1 loops forever.
    /// </summary>
    public int times = -1;

    private void OnEnable()
    {
        if (shakeX && shakeY)
        {
            // With randomDuration, the time is drawn from 80% to 120% of duration; for example,
            // duration 1 gives 0.8 to 1.2, so several copies drift out of step.
            if (randomDuration)
                transform.DOScale(total, Random.Range(duration * 0.8f, duration * 1.2f)).SetLoops(times);
            else
                transform.DOScale(total, duration).SetLoops(times);
        }
        else if (shakeX && !shakeY)
        {
            if (randomDuration)
                transform.DOScaleX(XS, Random.Range(duration * 0.8f, duration * 1.2f)).SetLoops(times);
            else
                transform.DOScaleX(XS, duration).SetLoops(times);
        }
        else if (shakeY && !shakeX)
        {
            if (randomDuration)
                transform.DOScaleY(YS, Random.Range(duration * 0.8f, duration * 1.2f)).SetLoops(times);
            else
                transform.DOScaleY(YS, duration).SetLoops(times);
        }
    }

}
