/*
 * Wraps a late-bound COM automation object. The object is either created from a ProgID or supplied
 * by the caller, and it must implement IDispatch. Its type information is read once, through
 * IDispatch, into a case-insensitive table that maps method names to MethodInfo. TryInvokeMethod
 * checks that table before calling, while InvokeMethod dispatches by name through reflection with
 * no check. Dispose releases the COM reference only when this instance was told it owns the
 * object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace WELTERIA.Client.VFP;

public class ComDispatcher : IDisposable {
    private Object _comObj;
    private readonly Boolean _autoDispose;
    private readonly Dictionary<string, MethodInfo> _methodInfoLut;

    public IEnumerable<MethodInfo> MethodInfos => _methodInfoLut.Values;

    public ComDispatcher(string progId) : this(Activator.CreateInstance(Type.GetTypeFromProgID(progId)), true) { }

    public ComDispatcher(Object comObj, Boolean autoDispose) {
        if (comObj == null)
            throw new ArgumentNullException(nameof(comObj));

        if(comObj is not IDispatch dispatch)
            throw new ArgumentException("Object does not implement COM IDispath interface.", nameof(comObj));

        _comObj = comObj;

        _autoDispose = autoDispose;

        // Enumeration is lazy, so this ToDictionary call is what actually queries the type info.
        // Two methods whose names differ only in case make ToDictionary throw ArgumentException.
        _methodInfoLut =
            EnumerateComMethods(dispatch).ToDictionary(m => m.Name, StringComparer.OrdinalIgnoreCase);
    }

    public void Dispose() {
        if(_autoDispose && _comObj != null) {
            Marshal.ReleaseComObject(_comObj);
        }

        _comObj = null;
    }

    [SuppressMessage("Maintainability", "CA1062:Validate arguments of public methods", Justification = "<Pending>")]
    public Object InvokeMethod(String methodName, params Object[] parameters) {
        return _comObj.GetType().InvokeMember(
            methodName,
            BindingFlags.InvokeMethod,
            Type.DefaultBinder,
            _comObj,
            parameters);
    }

    /// <summary>
    /// Returns false with a null result when the name is not in the table, which lets callers probe
    /// for optional methods. A name that is present is invoked normally and may still throw.
    /// </summary>
    public bool TryInvokeMethod(string methodName, out object returnValue, params object[] parameters)
    {
        if(_methodInfoLut.ContainsKey(methodName))
        {
            returnValue = InvokeMethod(methodName, parameters);
            return true;
        }

        returnValue = null;
        return false;
    }

    private static IEnumerable<MethodInfo> EnumerateComMethods(IDispatch dispatch) {
        var result = dispatch.GetTypeInfoCount(out var typeInfoCount);
        // A failing HRESULT is turned into the matching exception; zero means success.
        if(result != 0)
            Marshal.ThrowExceptionForHR(result);

        int lcid = CultureInfo.CurrentCulture.LCID;
        for(int i = 0; i < typeInfoCount; ++i) {
            dispatch.GetTypeInfo(0, lcid, out Type interfaceType);
            if(interfaceType != null) {
                var methodInfos = interfaceType.GetMethods();
                foreach(var methodInfo in methodInfos) {
                    yield return methodInfo;
                }
            }
        }
    }

    /// <summary>
    /// Members map to vtable slots after IUnknown's three, in declaration order, so they must not
    /// be reordered.
    /// </summary>
    [ComImport, Guid("00020400-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    private interface IDispatch {
        [PreserveSig]
        int GetTypeInfoCount(out int typeInfoCount);

        /// <summary>
        /// The custom marshaler turns the returned ITypeInfo into a managed Type, so that
        /// GetMethods can list its members.
        /// </summary>
        void GetTypeInfo(int typeInfoIndex, int lcid,
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.TypeToTypeInfoMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
            out Type typeInfo);

        [PreserveSig]
        int GetDispId(ref Guid riid, ref string name, int nameCount, int lcid, out int dispId);
    }
}
