/*
 * Each frame, clamps this object's world position to bounds that arrive through messages: x
 * against the horizontal pair and z against the vertical pair. An axis is clamped only while its
 * flag is on. Each message handler replaces one pair of bounds, and Update applies whatever bounds
 * are current.
 */
using DentedPixel;
using UnityEngine;

public class BindLerpByTrigger2D : MonoBehaviour
{
    #region Properties 
    private Vector3 currentPosition;
    /// <summary>
    /// Each bound is held as (min, max) in x and y. Awake sets both to zero, so an enabled axis is
    /// held at 0 until a message supplies bounds.
    /// </summary>
    private Vector2 horizontalBounds;
    private Vector2 verticalBounds;

    public bool BoundHorizontal { get; set; }
    public bool BoundVertical { get; set; }
    #endregion

    #region Methods    
    private void Awake()
    {
        horizontalBounds = Vector2.zero;
        verticalBounds = Vector2.zero;
    }

    private void Update()
    {
        if (BoundHorizontal)
        {
            BindHorizontal();
        }
        if (BoundVertical)
        {
            BindVertical();
        }
    }

    /// <summary>
    /// msg.Data must hold a boxed Vector2 as (min, max); any other type makes the unboxing cast
    /// throw.
    /// </summary>
    public void SetHorizontalBounds(com.ootii.Messages.IMessage msg)
    {
        horizontalBounds = (Vector2)(msg.Data);
    }

    public void SetVerticalBounds(com.ootii.Messages.IMessage msg)
    {
        verticalBounds = (Vector2)(msg.Data);
    }

    private void BindHorizontal()
    {
        currentPosition = transform.position;
        currentPosition.x = Mathf.Clamp(currentPosition.x, horizontalBounds.x, horizontalBounds.y);
        transform.position = currentPosition;
    }

    private void BindVertical()
    {
        currentPosition = transform.position;
        // Vertical bounds apply to world z, not y; for example, bounds (-5, 5) move z = 8 to 5.
        currentPosition.z = Mathf.Clamp(currentPosition.z, verticalBounds.x, verticalBounds.y);
        transform.position = currentPosition;
    }
    #endregion
}
