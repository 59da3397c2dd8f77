// Stand-in for vee2net.dll's Vee2Net: the object that lives in the VEE .NET AppDomain, holds the
// Managed2Vee of the IDE's domain, the engine's images, and the Vee2NetEvent that joins .NET events
// to user functions.
using System;
using System.Collections;

/// <summary>
/// Made by Vee2NetWrapper with CreateInstanceAndUnwrap("vee2net", "Vee2Net") and the arguments
/// {Managed2Vee, path of the Managed2Vee assembly}; used from the IDE's domain through a proxy.
/// </summary>
public class Vee2Net : MarshalByRefObject
{
    private readonly object m_managed2Vee;
    private readonly string m_vee2NetAssemblyPath;
    private ArrayList m_rawImages;
    private ArrayList m_rawToolBarImages;
    private Vee2NetEvent m_vee2NetEvent;

    /// <summary>
    /// managed2Vee is the Managed2Vee (a proxy into the IDE's domain) that events are handed to.
    /// </summary>
    public Vee2Net(object managed2Vee, string vee2NetAssemblyPath)
    {
        m_managed2Vee = managed2Vee;
        m_vee2NetAssemblyPath = vee2NetAssemblyPath;
    }

    /// <summary>
    /// Lives as long as its domain, like the Managed2Vee it calls.
    /// </summary>
    public override object InitializeLifetimeService()
    {
        return null;
    }

    /// <summary>
    /// The engine's bitmaps, one byte[] each.
    /// </summary>
    public ArrayList RawImages
    {
        set { m_rawImages = value; }
    }

    /// <summary>
    /// The engine's toolbar bitmaps, one byte[] each.
    /// </summary>
    public ArrayList RawToolBarImages
    {
        set { m_rawToolBarImages = value; }
    }

    /// <summary>
    /// The one Vee2NetEvent of this domain, made on first use.
    /// </summary>
    public Vee2NetEvent GetVee2NetEvent()
    {
        if (m_vee2NetEvent == null)
        {
            m_vee2NetEvent = new Vee2NetEvent(m_managed2Vee);
        }
        return m_vee2NetEvent;
    }
}
