/*
 * Builds a table from names to serialized VEE object text by reflecting over the public static
 * fields of SerializedVeeObject. It then asks the native VEE runtime to create an object from such
 * text, leaving placement to the user. Creating by name just looks the text up in that table and
 * passes it on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide.Services
{
    internal class VeeObjectFactory : MarshalByRefObject, SVeeObjectFactory, IVeeObjectFactory
    {
        #region private stuff
        private Dictionary<String, String> m_veeObjectDict;
        private ReadOnlyCollection<String> m_objectNames;
        #endregion

        public VeeObjectFactory()
        {
            m_veeObjectDict = new Dictionary<string, string>();
            // Each public static field becomes one entry keyed by the field's name. A field whose
            // value is not a string makes the cast throw InvalidCastException.
            FieldInfo[] fields = typeof(SerializedVeeObject).GetFields(BindingFlags.Static | BindingFlags.Public);
            foreach (FieldInfo fi in fields)
            {
                m_veeObjectDict.Add(fi.Name, (string)fi.GetValue(null));
            }
        }

        public ReadOnlyCollection<String> ObjectNames
        {
            get
            {
                // Built on first access. The table is filled only in the constructor, so this
                // cached snapshot stays in step with it.
                if (m_objectNames == null)
                {
                    String[] names = new String[m_veeObjectDict.Count];
                    m_veeObjectDict.Keys.CopyTo(names, 0);
                    m_objectNames = new ReadOnlyCollection<String>(names);
                }
                return m_objectNames;
            }
        }

        public String GetSerializedObjectByName(string objectName)
        {
            // An unknown name throws KeyNotFoundException, and so does
            // CreateObjectByNameWithUserPlacement.
            return m_veeObjectDict[objectName];
        }

        public void CreateObjectWithUserPlacement(string serializedVeeObject)
        {
            // Resolves the createObject: selector, then finds the command target that handles it,
            // and sends it the serialized text; nothing is returned.
            IntPtr sel = VeerunNativeMethods.ocmsgGetSelector("createObject:");
            IntPtr receiver = VeerunNativeMethods.ocmsgFindCmdTargetReceiverForSelector(sel);
            VeerunNativeMethods.ocmsgCallMethodWithParmsStringReturningVoid(receiver, sel, serializedVeeObject);
        }


        public void CreateObjectByNameWithUserPlacement(string objectName)
        {
            CreateObjectWithUserPlacement(m_veeObjectDict[objectName]);
        }
    }
    /// <summary>
    /// The constructor above reflects only over SerializedVeeObject, so this field is not part of
    /// the factory's table.
    /// </summary>
    internal static class SerializedFormattedVeeObject
    {
        public static readonly string IfThenElse = @"(component 0 ""IfThenElse"" (interface (input 1 (name ""A"") (optional yes) ) (output 1 (name ""Then"") (lock name constraints) ) (output 2 (name ""Else"") (lock name constraints))) (implementation (expr ""0<=A AND A<10"")) (views (icon) (detail) (terminals on) (active detail))) ";
    }

}
