/*
 * Forwards Unity EventSystem pointer and selection callbacks to public delegate fields, calling
 * each with this component's own GameObject rather than the event data. Callers obtain the
 * listener through Get and attach handlers with +=, and any delegate left null is skipped. Clicks
 * are split by button, so left and right go to separate delegates while a middle click calls
 * neither.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// UGUI按钮响应事件类
/// </summary>
public class EventTriggerListener : MonoBehaviour,
                                  IPointerEnterHandler,
                                  IPointerExitHandler,
                                  IPointerClickHandler,
                                  IUpdateSelectedHandler,
                                  ISelectHandler,
                                  IPointerDownHandler,
                                  IPointerUpHandler
{
    
    public delegate void ToolDelegate(GameObject triggers);
    public ToolDelegate onEnter;
    public ToolDelegate onLeftClick;
    public ToolDelegate onRightClick;
    public ToolDelegate onUp;
    public ToolDelegate onDown;

    public ToolDelegate onExit;
    public ToolDelegate onUpdateSelect;
    public ToolDelegate onSelect;

    /// <summary>
    /// 获得触发器
    /// </summary>
    static public EventTriggerListener Get(GameObject triggers)
    {
        EventTriggerListener listener = triggers.GetComponent<EventTriggerListener>();
        // Adds the component only when absent, so repeated Get calls on one object return the same
        // listener and handlers accumulate on it.
        if (listener == null) listener = triggers.AddComponent<EventTriggerListener>();
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            if (onLeftClick != null)
                onLeftClick(gameObject);
        }
        else if (eventData.button == PointerEventData.InputButton.Right)
        {
            if (onRightClick != null)
                onRightClick(gameObject);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null)
        {
            onEnter(gameObject);
        }        
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null)
            onExit(gameObject);
    }

    /// <summary>
    /// The EventSystem calls this every frame while the object stays selected, so onUpdateSelect
    /// fires repeatedly rather than once.
    /// </summary>
    public void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null)
            onUpdateSelect(gameObject);
    }

    public void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null)
            onSelect(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
            onDown(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
            onUp(gameObject);
    }
}
