/*
 * A ScrollRect whose current drag can be cut off from code: StopDrag sets a flag, and the next
 * drag event ends the drag instead of moving content.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Stopable scroll view
/// </summary>
public class StoppableScroll : ScrollRect
{
    /// <summary>
    /// Determine stop drag
    /// </summary>
    private bool dragStop;

    /// <summary>
    /// Stops drag
    /// </summary>
    public void StopDrag()
    {
        /// Stop drag
        dragStop = true;
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        // Each new gesture starts unstopped, so StopDrag affects only the drag in progress.
        dragStop = false;
        base.OnBeginDrag(eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (dragStop)
        {
            eventData.dragging = false;
            OnEndDrag(eventData);
        }
        else
        {
            base.OnDrag(eventData); //let the normal dragging do its thing 
        }
    }
}
