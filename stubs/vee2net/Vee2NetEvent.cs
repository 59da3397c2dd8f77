// Stand-in for vee2net.dll's Vee2NetEvent: subscribes to the named events of a .NET object given by
// its IUnknown and hands each raised event to Managed2Vee.CallVeeUserFunction. A pointer that Mono
// can't resolve to an object of its own is answered with false. Mono can't carry the IntPtr[] of
// CallVeeUserFunction from one domain to another (NotSupportedException in its cross-domain message
// path), so this class travels by value: GetVee2NetEvent hands a copy to the caller's domain, where
// it works beside the Managed2Vee.
using System;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// One per VEE .NET AppDomain. Each connected object is keyed by its IUnknown; handlerNames are
/// the names of its events, which are also the names under which the engine finds the user
/// function (getDotNetEventHandlerUF).
/// </summary>
[Serializable]
public class Vee2NetEvent
{
    private class Connection
    {
        public object Target;
        public IntPtr IdNPort;
        public ArrayList Events = new ArrayList();
        public ArrayList Handlers = new ArrayList();
    }

    private readonly object m_managed2Vee;
    [NonSerialized]
    private Hashtable m_connections;

    public Vee2NetEvent(object managed2Vee)
    {
        m_managed2Vee = managed2Vee;
    }

    /// <summary>
    /// Connects the object behind pIUnknown: each named event calls its user function through the
    /// port idNPort. False when the pointer resolves to no object or an event is missing.
    /// </summary>
    public bool AddToEvent(IntPtr assemTypeInfo, IntPtr pIUnknown, IntPtr idNPort, string[] handlerNames)
    {
        object target = ObjectForIUnknown(pIUnknown);
        if (target == null)
        {
            return false;
        }
        RemoveFromEvent(pIUnknown);
        Connection connection = new Connection();
        connection.Target = target;
        connection.IdNPort = idNPort;
        Connections[pIUnknown] = connection;
        return Hook(connection, handlerNames);
    }

    /// <summary>
    /// Takes every handler off the object; false when it was not connected.
    /// </summary>
    public bool RemoveFromEvent(IntPtr pIUnknown)
    {
        Connection connection = Connections[pIUnknown] as Connection;
        if (connection == null)
        {
            return false;
        }
        Unhook(connection);
        Connections.Remove(pIUnknown);
        return true;
    }

    /// <summary>
    /// Replaces the handled events of a connected object; false when it is not connected.
    /// </summary>
    public bool AddEventHandlers(IntPtr pIUnknown, string[] handlerNames)
    {
        Connection connection = Connections[pIUnknown] as Connection;
        if (connection == null)
        {
            return false;
        }
        Unhook(connection);
        return Hook(connection, handlerNames);
    }

    private Hashtable Connections
    {
        get
        {
            if (m_connections == null)
            {
                m_connections = new Hashtable();
            }
            return m_connections;
        }
    }

    /// <summary>
    /// Mono keeps its own table of the IUnknowns it made (GetObjectForCCW); anything else would be
    /// called through as a foreign COM object, which Mono can't do, so it resolves to null.
    /// </summary>
    private static object ObjectForIUnknown(IntPtr pIUnknown)
    {
        if (pIUnknown == IntPtr.Zero)
        {
            return null;
        }
        MethodInfo forCcw = typeof(Marshal).GetMethod("GetObjectForCCW", BindingFlags.NonPublic | BindingFlags.Static);
        if (forCcw != null)
        {
            return forCcw.Invoke(null, new object[] { pIUnknown });
        }
        return Marshal.GetObjectForIUnknown(pIUnknown);
    }

    private bool Hook(Connection connection, string[] handlerNames)
    {
        bool allFound = true;
        foreach (string eventName in handlerNames)
        {
            EventInfo eventInfo = connection.Target.GetType().GetEvent(eventName);
            if (eventInfo == null)
            {
                allFound = false;
                continue;
            }
            Delegate handler = MakeHandler(eventInfo.EventHandlerType, connection.IdNPort, eventName);
            eventInfo.AddEventHandler(connection.Target, handler);
            connection.Events.Add(eventInfo);
            connection.Handlers.Add(handler);
        }
        return allFound;
    }

    private static void Unhook(Connection connection)
    {
        for (int i = 0; i < connection.Events.Count; i++)
        {
            ((EventInfo)connection.Events[i]).RemoveEventHandler(connection.Target, (Delegate)connection.Handlers[i]);
        }
        connection.Events.Clear();
        connection.Handlers.Clear();
    }

    /// <summary>
    /// A delegate of the event's own type that boxes its arguments and calls OnEvent.
    /// </summary>
    private Delegate MakeHandler(Type handlerType, IntPtr idNPort, string eventName)
    {
        ParameterInfo[] parameters = handlerType.GetMethod("Invoke").GetParameters();
        ParameterExpression[] arguments = parameters.Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        int[] isByRefs = parameters.Select(p => p.ParameterType.IsByRef ? 1 : 0).ToArray();
        Expression body = Expression.Call(Expression.Constant(this),
            typeof(Vee2NetEvent).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance),
            Expression.Constant(idNPort), Expression.Constant(eventName),
            Expression.NewArrayInit(typeof(object), arguments.Select(a => Expression.Convert(a, typeof(object)))),
            Expression.Constant(isByRefs));
        Type returnType = handlerType.GetMethod("Invoke").ReturnType;
        if (returnType != typeof(void))
        {
            body = Expression.Block(body, Expression.Default(returnType));
        }
        return Expression.Lambda(handlerType, body, arguments).Compile();
    }

    /// <summary>
    /// Hands the event's arguments, as VARIANTs, to Managed2Vee.CallVeeUserFunction. An argument that can't be made a VARIANT here goes as VT_EMPTY.
    /// </summary>
    private void OnEvent(IntPtr idNPort, string eventName, object[] args, int[] isByRefs)
    {
        int variantSize = 8 + 2 * IntPtr.Size;
        IntPtr[] variants = new IntPtr[args.Length];
        IntPtr retVal = AllocVariant(variantSize);
        try
        {
            for (int i = 0; i < args.Length; i++)
            {
                variants[i] = AllocVariant(variantSize);
                try
                {
                    Marshal.GetNativeVariantForObject(args[i], variants[i]);
                }
                catch (Exception)
                {
                }
            }
            m_managed2Vee.GetType().GetMethod("CallVeeUserFunction").Invoke(m_managed2Vee,
                new object[] { variants, idNPort, eventName, retVal, isByRefs });
        }
        finally
        {
            foreach (IntPtr variant in variants)
            {
                Marshal.FreeHGlobal(variant);
            }
            Marshal.FreeHGlobal(retVal);
        }
    }

    private static IntPtr AllocVariant(int size)
    {
        IntPtr variant = Marshal.AllocHGlobal(size);
        Marshal.Copy(new byte[size], 0, variant, size);
        return variant;
    }
}
