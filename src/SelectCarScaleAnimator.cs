/*
 * Shrinks this object as the scroll panel's horizontal clip offset moves from zero; with range
 * 300, an offset of 150 gives half scale.
 */
using UnityEngine;

public class SelectCarScaleAnimator : MonoBehaviour
{
    public UIPanel scrollView;

    Transform _transform;
    public float range = 300;

    void Start()
    {
        _transform = transform;
    }
    void Update()
    {
        _transform.localScale = Mathf.Clamp(range - Mathf.Abs(scrollView.clipOffset.x), 0, range) / range * Vector3.one;
    }
}
