/*
 * Sets the drawing depth of the car's body and wheel widgets from a per-lane table, with the
 * wheels offset by wheelsFactor, whenever a left or right event fires.
 */
using UnityEngine;

[RequireComponent(typeof(CarMover))]
public class CarWidgetDepthSetter : MonoBehaviour
{
    public UIWidget[] bodyWidgets;
    public UIWidget[] wheelsWidgets;
    /// <summary>
    /// Indexed by CarMover's lane index, so it needs one entry per lane.
    /// </summary>
    public int[] depthValuesByLineId;
    public int wheelsFactor = 1;
    CarMover carMover;
    void Start()
    {
        carMover = GetComponent<CarMover>();
        Move(true);
    }

    void OnEnable()
    {
        carMover = GetComponent<CarMover>();
        Move(true);
        GameEventManager.left += Move;
        GameEventManager.right += Move;
    }

    void OnDisable()
    {
        GameEventManager.left -= Move;
        GameEventManager.right -= Move;
    }

    /// <summary>
    /// The pressed flag is ignored. The lane index is read when this handler runs, so if it runs
    /// before CarMover's handler for the same event, it uses the previous lane.
    /// </summary>
    void Move(bool pressed)
    {
        for (int i = 0; i < bodyWidgets.Length; i++)
        {
            bodyWidgets[i].depth = depthValuesByLineId[carMover.currentTrafficLineElementId];
        }
        for (int i = 0; i < wheelsWidgets.Length; i++)
        {
            wheelsWidgets[i].depth = depthValuesByLineId[carMover.currentTrafficLineElementId] + wheelsFactor;
        }
    }
}
