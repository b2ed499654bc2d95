/*
 * Contract for UI modules: parameters with a change event, sizing against a parent, child
 * transforms and visibility.
 */
using UnityEngine;

public interface IModuleInterface
{
    event FoldObject.ParameterChangeDel ParameterChange;

    object[] Parameters { get; set; }

    int HeightAllowance { set; }

    int DesiredWidth { get; }

    void SizeEvent(RectTransform Parent);

    Transform[] ChildrenTransform { get; }

    void ModuleShowControl(bool value);
}
