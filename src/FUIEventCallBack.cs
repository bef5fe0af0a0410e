/*
 * Holds one button registration: its owning window, clicked object, name, index, extra data and
 * delegate.
 */
using FairyGUI;

public delegate void CustomEventDelegate(FUIEventCallBack callBack);

public class FUIEventCallBack
{
    public CustomEventDelegate del;

    public FUIWindowBase windowObject;

    public GObject sender;

    public string name;

    public object data;

    public int index;
}
