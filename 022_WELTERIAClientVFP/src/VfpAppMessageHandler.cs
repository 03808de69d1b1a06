/*
 * Serves RPC calls by forwarding them to methods of a VFP COM server, reached through
 * ComDispatcher. The constructor may first register the server DLL. It then creates the
 * dispatcher, drops the "Welteria" system hooks and builds two call conventions that precompute,
 * for each method, an array of parameter builders keyed by COM parameter names. InvokeMethodAsync
 * picks the convention that matches the JSON shape of the parameters, converts them to VFP data,
 * builds the arguments and maps the result back to JSON. System hooks are called through
 * TryInvokeMethod only when the server defines them. Disposal releases the COM object before any
 * optional unregistration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using WELTERIA.Client.MessageHandlers;
using WELTERIA.Core;
using WELTERIA.Core.Configuration;
using WELTERIA.Core.Text;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client.VFP;

public partial class VfpAppMessageHandler : AppMessageHandler {
    private readonly String _autoRegComFilepath;
    private readonly bool _autoUnregCom;

    /// <summary>
    /// Set to null by OnDispose, which keeps a second disposal from releasing or unregistering
    /// again.
    /// </summary>
    private ComDispatcher _vfpDispatcher;
    /// <summary>
    /// InvokeMethodAsync checks these in order, named convention first. One accepts only JSON
    /// objects and the other only arrays, so at most one matches a given call.
    /// </summary>
    private readonly IMethodCallConvention[] _callConventionArr;

    /// <summary>
    /// Matches parameterless stdcall exports such as DllRegisterServer and DllUnregisterServer,
    /// which return a status code where zero means success.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate uint DllRegUnRegAPI();

    [DllImport("Kernel32.dll", EntryPoint = "LoadLibrary", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string strLibraryName);

    [DllImport("Kernel32.dll", EntryPoint = "FreeLibrary", CallingConvention = CallingConvention.StdCall)]
    private static extern int FreeLibrary(IntPtr hModule);

    [DllImport("Kernel32.dll", EntryPoint = "GetProcAddress", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

    protected override ILog Log { get; }

    public override string AppId { get;}

    public VfpAppMessageHandler(ILog log, [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2254:The logging message template should not vary between calls to 'LoggerExtensions.Error(ILogger, string?)'", Justification = "<Pending>")] AppConfig config, String progId, String autoRegComFilepath, bool autoUnregCom) {
        // Registration happens only when a DLL path is given. Without one, the ProgID must already
        // resolve, and unregistration on dispose is forced off.
        if(autoRegComFilepath.NotBlank()) {
            _autoRegComFilepath = autoRegComFilepath;
            if(!Path.IsPathRooted(_autoRegComFilepath)) {
                // get the app path value from config
                _autoRegComFilepath = Path.Combine(config.GetDefaultBasePathOrDefault(Environment.CurrentDirectory), _autoRegComFilepath);
            }

            // Runs before the dispatcher is created, so that a ProgID registered by this DLL can
            // be resolved by Activator.
            RunComServerAction<DllRegUnRegAPI>(_autoRegComFilepath, "DllRegisterServer", RegisterUnregisterVfpDll);
            _autoUnregCom = autoUnregCom;
        } else {
            _autoRegComFilepath = null;
            _autoUnregCom = false;
        }

        _vfpDispatcher = new ComDispatcher(progId);
        AppId = progId;
        // The log is created from the root log using AppId, so this line must follow the AppId
        // assignment.
        Log = log.Root.CreateSubLog(AppId);

        // Each builder below supplies the value for a COM parameter whose name matches its
        // ParamName, ignoring case. The logger and response factory are single shared instances,
        // while the object and list writers are obtained on every call from that call's Response.
        FixParamBuilder<IVfpLogger> logParamBuilder = new("welteriaLogger", new VfpLogger(Log));
        FixParamBuilder<IVfpResponseFactory> responseFactoryParamBuilder = new("welteriaResponseFactory", new VfpResponseFactory());
        InstanceParamBuilder<IVfpObjectWriter> objParamBuilder = new("welteriaResponseObject", (vfpContext, vfpMethodParam) => vfpContext.Response.WithObject());
        InstanceParamBuilder<IVfpListWriter> listParamBuilder = new("welteriaResponseList", (vfpContext, vfpMethodParam) => vfpContext.Response.WithList());
        // Both names yield the same VfpMessageContext, so a VFP method may declare either one.
        ContextParamBuilder messageContextParamBuilder = new("welteriaMessageContext");
        ContextParamBuilder contextParamBuilder = new("welteriaContext");
        AppContextParamBuilder appContextParamBuilder = new();
        AppContextIdParamBuilder appContextIdParamBuilder = new();
        UserInfoParamBuilder userInfoParamBuilder = new();
        MethodParamBuilder methodParamBuilder = new();

        var rpcMethodInfos = new List<System.Reflection.MethodInfo>();
        foreach(var methodInfo in _vfpDispatcher.MethodInfos) {
            // Methods whose names start with "Welteria" are system hooks such as
            // WelteriaSysPopulateAppInfo and cannot be called remotely.
            if(!methodInfo.Name.StartsWith("Welteria", StringComparison.OrdinalIgnoreCase)) {
                rpcMethodInfos.Add(methodInfo);
            }
        }

        // ToArray fixes the conventions once, so each method's parameter builders are computed
        // here and not on every call.
        _callConventionArr = GetSupportedCallConventions(rpcMethodInfos,
            logParamBuilder, responseFactoryParamBuilder, objParamBuilder, listParamBuilder,
            messageContextParamBuilder, contextParamBuilder, appContextParamBuilder, appContextIdParamBuilder,
            userInfoParamBuilder, methodParamBuilder).ToArray();
    }

    protected override void OnDispose(bool disposing) {
        if(_vfpDispatcher != null) {
            _vfpDispatcher.Dispose();
            _vfpDispatcher = null;

            // Unregistration runs only after the COM reference has been released. It also needs
            // both a stored DLL path and the AutoUnreg flag from construction.
            if(!String.IsNullOrEmpty(_autoRegComFilepath) && _autoUnregCom) {
                RunComServerAction<DllRegUnRegAPI>(_autoRegComFilepath, "DllUnregisterServer", RegisterUnregisterVfpDll);
            }

            Log.Debug("Disposed");
        }

        base.OnDispose(disposing);
    }

    protected override void PopulateAppInfo(ClientAppInfo appInfo) {
        IVfpResponseFactory responseFactory = new VfpResponseFactory();
        IVfpAppInfoSetter infoSetter = new VfpAppInfoConfigurator(Log, appInfo);

        // The hook is optional. If the server has no such method, TryInvokeMethod returns false
        // and appInfo is not touched here; the hook's return value is discarded.
        _vfpDispatcher.TryInvokeMethod("WelteriaSysPopulateAppInfo", out var _, infoSetter, responseFactory);
    }

    protected override Task PopulateAppContextListAsync(List<ClientAppContext> appContextList, IJsonValue requestorContext) {
        IVfpResponseFactory responseFactory = new VfpResponseFactory();
        IVfpAppContextListSetter listSetter = new VfpAppContextListConfigurator(Log, appContextList, requestorContext);

        // As with the app info hook, a missing method leaves the list unchanged. The call is
        // synchronous, so a completed task is returned.
        _vfpDispatcher.TryInvokeMethod("WelteriaSysPopulateAppContextList", out var _, listSetter, responseFactory);
        return Task.CompletedTask;
    }

    protected override Task<IJsonValue> InvokeMethodAsync(IMessageContext context, string methodName, IJsonValue methodParam) {
        try {
            // For example, params {"id":5} match only the named convention and [5] only the
            // sequence one. A scalar or null matches neither and falls through to the
            // MissingMethodException below.
            foreach (var callConvention in _callConventionArr) {
                if (callConvention.TryGetMethodInvoker(context, methodName, methodParam, out MethodInvoker invoker)) {
                    VfpMessageContext vfpContext = new(context);
                    Object vfpMethodParam = VfpDataMapper.MapFrom(methodParam);

                    Object vfpResponse = invoker.Invoke(_vfpDispatcher, vfpContext, vfpMethodParam);

                    // Data written through the response writer parameters takes precedence. The
                    // COM method's return value is used only when ResponseData was left null.
                    if (vfpContext.ResponseData != null)
                        return Task.FromResult(VfpDataMapper.MapToJson(vfpContext.ResponseData));
                    else
                        return Task.FromResult(VfpDataMapper.MapToJson(vfpResponse));
                }
            }
        } catch(MissingMethodException x) {
            // Only MissingMethodException is translated into AppMessageHandlerException.
            // MissingFieldException, ArgumentException and IndexOutOfRangeException from the
            // parameter builders propagate unchanged. So does the MissingMethodException thrown
            // below, because it lies outside the try.
            throw new AppMessageHandlerException(methodName, methodParam, x.Message);
        }

        // means no method invoker configured for the method invoked..
        throw new MissingMethodException(AppId, methodName);
    }

    /// <summary>
    /// Both conventions receive the same system builder dictionary, so a name like welteriaLogger
    /// maps to the same builder instance under either one.
    /// </summary>
    private static IEnumerable<IMethodCallConvention> GetSupportedCallConventions(
            IEnumerable<System.Reflection.MethodInfo> rpcMethodInfos,
            params SysParamBuilder[] sysParamBuilders) {

        var sysParamBuilderDict = SysParamBuilderDictCreator(sysParamBuilders);

        yield return new NamedParamMethodCallConvention(rpcMethodInfos, sysParamBuilderDict);
        yield return new SequenceParamMethodCallConvention(rpcMethodInfos, sysParamBuilderDict);
    }

    /// <summary>
    /// Keys are case-insensitive, and Add throws ArgumentException if two builders share a name, so
    /// every ParamName passed in must be distinct when case is ignored.
    /// </summary>
    private static Dictionary<string, IParamBuilder> SysParamBuilderDictCreator(params SysParamBuilder[] sysParamBuilders) {
        var dict = new Dictionary<string, IParamBuilder>(StringComparer.OrdinalIgnoreCase);

        foreach(var sysParamBuilder in sysParamBuilders) {
            dict.Add(sysParamBuilder.ParamName, sysParamBuilder);
        }

        return dict;
    }

    private static void RegisterUnregisterVfpDll(DllRegUnRegAPI delegateAction, string procName)
    {
        // A nonzero status is treated as failure and shown in hex. For example, a return of 0x1F
        // gives "Error executing 'DllRegisterServer': Error 1F".
        var ret = delegateAction() ;
        if (ret  != 0)
        {
            throw new COMException($"Error executing '{procName}': Error {ret:X}");
        }
    }

    /// <summary>
    /// Passed to the WelteriaSysPopulateAppInfo hook. Each setter writes straight into the
    /// ClientAppInfo and returns this, so VFP code can chain calls.
    /// </summary>
    private class VfpAppInfoConfigurator : IVfpAppInfoSetter {
        private readonly ClientAppInfo _appInfo;

        public IVfpLogger Log { get; }

        public VfpAppInfoConfigurator(ILog log, ClientAppInfo appInfo) {
            _appInfo = appInfo;
            Log = new VfpLogger(log);
        }

        public IVfpAppInfoSetter SetAppName(string appName) {
            _appInfo.AppName = appName;
            return this;
        }

        public IVfpAppInfoSetter AddAppType(string appType) {
            _appInfo.AppTypes.Add(appType);
            return this;
        }

        public IVfpAppInfoSetter SetState(Object vfpData) {
            // The VFP data is converted to JSON at the moment it is set.
            _appInfo.AppState = VfpDataMapper.MapToJson(vfpData);
            return this;
        }
    }

    /// <summary>
    /// Passed to the WelteriaSysPopulateAppContextList hook. It appends contexts to the caller's
    /// list and exposes the requestor context, converted to VFP data once at construction.
    /// </summary>
    private class VfpAppContextListConfigurator : IVfpAppContextListSetter {
        private readonly List<ClientAppContext> _appContextList;

        public IVfpLogger Log { get; }

        public Object RequestorContext { get; }

        public VfpAppContextListConfigurator(ILog log, List<ClientAppContext> appContextList, IJsonValue requestorContext) {
            _appContextList = appContextList;
            Log = new VfpLogger(log);
            RequestorContext = VfpDataMapper.MapFrom(requestorContext);
        }

        /// <summary>
        /// The new context starts with exactly one type and is appended at once. It is returned
        /// wrapped in a setter that shares this logger, so further types and data can be added to
        /// it.
        /// </summary>
        public IVfpAppContextSetter AddAppContext(string contextId, string contextName, string contextType) {
            ClientAppContext appContext = new() { ContextId = contextId, ContextName = contextName };
            appContext.ContextTypes.Add(contextType);

            _appContextList.Add(appContext);
            return new VfpAppContextConfigurator(Log, appContext);
        }

        private class VfpAppContextConfigurator : IVfpAppContextSetter {
            private readonly ClientAppContext _appContext;
            public IVfpLogger Log { get; }

            public VfpAppContextConfigurator(IVfpLogger vfpLogger, ClientAppContext appContext) {
                _appContext = appContext;
                Log = vfpLogger;
            }

            public IVfpAppContextSetter AddContextType(String contextType) {
                _appContext.ContextTypes.Add(contextType);
                return this;
            }

            public IVfpAppContextSetter SetData(Object vfpData) {
                _appContext.ContextState = VfpDataMapper.MapToJson(vfpData);
                return this;
            }
        }
    }

    /// <summary>
    /// Handles calls whose parameters are a JSON object: each non-system COM parameter is read from
    /// the object field with the same name.
    /// </summary>
    private class NamedParamMethodCallConvention : IMethodCallConvention {
        private Dictionary<string, MethodInvoker> _methodInvokerDict = new(StringComparer.OrdinalIgnoreCase);

        public NamedParamMethodCallConvention(IEnumerable<System.Reflection.MethodInfo> methodInfos, Dictionary<string, IParamBuilder> systemParamBuilderDict) {
            foreach(var methodInfo in methodInfos) {
                MethodInvoker methodInvoker = new MethodInvoker(
                    methodInfo.Name,
                    CreateParamBuilders(methodInfo.GetParameters(), systemParamBuilderDict).ToArray());

                // Names are already unique when case is ignored, because the dispatcher's lookup
                // table is keyed that way, so Add never meets a duplicate here.
                _methodInvokerDict.Add(methodInvoker.MethodName, methodInvoker);
            }
        }

        public IEnumerable<IParamBuilder> CreateParamBuilders(System.Reflection.ParameterInfo[] paramInfoArr, Dictionary<string, IParamBuilder> systemParamBuilderDict) {
            foreach(var paramInfo in paramInfoArr) {
                // For example, for Save(welteriaLogger, customerId) the first parameter gets the
                // shared logger builder and the second gets a NamedParamBuilder that reads field
                // "customerId".
                if(systemParamBuilderDict.TryGetValue(paramInfo.Name, out IParamBuilder paramBuilder)) {
                    yield return paramBuilder;
                } else {
                    yield return new NamedParamBuilder(paramInfo.Name);
                }
            }
        }

        public bool TryGetMethodInvoker(IMessageContext context, string methodName, IJsonValue methodParam, out MethodInvoker invoker) {
            if(methodParam is JsonObject) {
                return _methodInvokerDict.TryGetValue(methodName, out invoker);
            }

            invoker = null;
            return false;
        }
    }

    /// <summary>
    /// Handles calls whose parameters are a JSON array. Only non-system parameters use up an index,
    /// so with (welteriaLogger, a, b) parameter a reads element 0 and b reads element 1.
    /// </summary>
    private class SequenceParamMethodCallConvention : IMethodCallConvention {
        private Dictionary<string, MethodInvoker> _methodInvokerDict = new(StringComparer.OrdinalIgnoreCase);

        public SequenceParamMethodCallConvention(IEnumerable<System.Reflection.MethodInfo> methodInfos, Dictionary<string, IParamBuilder> systemParamBuilderDict) {
            foreach(var methodInfo in methodInfos) {
                MethodInvoker methodInvoker = new MethodInvoker(
                    methodInfo.Name,
                    CreateParamBuilders(methodInfo.GetParameters(), systemParamBuilderDict).ToArray());

                _methodInvokerDict.Add(methodInvoker.MethodName, methodInvoker);
            }
        }

        public IEnumerable<IParamBuilder> CreateParamBuilders(System.Reflection.ParameterInfo[] paramInfoArr, Dictionary<string, IParamBuilder> systemParamBuilderDict) {
            int paramIndex = 0;
            foreach(var paramInfo in paramInfoArr) {
                if(systemParamBuilderDict.TryGetValue(paramInfo.Name, out IParamBuilder paramBuilder)) {
                    yield return paramBuilder;
                } else {
                    yield return new IndexedParamBuilder(paramIndex++);
                }
            }
        }

        public bool TryGetMethodInvoker(IMessageContext context, string methodName, IJsonValue methodParam, out MethodInvoker invoker) {
            // Only a JSON array selects this convention; an object is left to the named one.
            if(methodParam is JsonArray) {
                return _methodInvokerDict.TryGetValue(methodName, out invoker);
            }

            invoker = null;
            return false;
        }
    }

    /// <summary>
    /// Holds one COM method's name and the builders for its parameters, in declaration order.
    /// </summary>
    private class MethodInvoker {
        private readonly IParamBuilder[] _paramBuilderArr;

        public String MethodName { get; }

        public MethodInvoker(String methodName, IParamBuilder[] paramBuilderArr) {
            MethodName = methodName;
            _paramBuilderArr = paramBuilderArr;
        }

        public Object Invoke(ComDispatcher comObj, VfpMessageContext vfpContext, Object vfpMethodParam) {
            // Arguments are rebuilt on every call, in the COM method's parameter order, and passed
            // by position through ComDispatcher.InvokeMethod.
            return comObj.InvokeMethod(MethodName,
                _paramBuilderArr.Select(b => b.BuildParam(vfpContext, vfpMethodParam)).ToArray());
        }
    }

    private interface IMethodCallConvention {
        IEnumerable<IParamBuilder> CreateParamBuilders(System.Reflection.ParameterInfo[] paramInfoArr, Dictionary<string, IParamBuilder> systemParamBuilderDict);

        bool TryGetMethodInvoker(IMessageContext context, string methodName, IJsonValue methodParam, out MethodInvoker invoker);
    }

    private interface IParamBuilder {
        Object BuildParam(VfpMessageContext vfpContext, Object vfpMethodParam);
    }

    /// <summary>
    /// Base for parameters that the host fills in rather than the RPC payload. ParamName is the key
    /// matched against COM parameter names.
    /// </summary>
    private abstract class SysParamBuilder : IParamBuilder {
        public String ParamName { get; }

        public SysParamBuilder(String paramName) {
            ParamName = paramName;
        }

        public abstract Object BuildParam(VfpMessageContext vfpContext, Object vfpMethodParam);
    }

    private class ContextParamBuilder : SysParamBuilder {
        public ContextParamBuilder(String paramName = "welteriaContext") : base(paramName) { }

        public override Object BuildParam(VfpMessageContext vfpContext, Object vfpMethodParam) {
            return vfpContext;
        }
    }

    /// <summary>
    /// This builder and the next two pass request header values through as they are held on the
    /// context.
    /// </summary>
    private class AppContextParamBuilder : SysParamBuilder {
        public AppContextParamBuilder() : base("welteriaAppContext") { }

        public override Object BuildParam(VfpMessageContext vfpContext, Object vfpMethodParam) {
            return vfpContext.Request.Headers.AppContext;
        }
    }

    private class AppContextIdParamBuilder : SysParamBuilder {
        public AppContextIdParamBuilder() : base("welteriaAppContextId") { }

        public override Object BuildParam(VfpMessageContext vfpContext, Object vfpMethodParam) {
            return vfpContext.Request.Headers.AppContextId;
        }
    }

    private class UserInfoParamBuilder : SysParamBuilder {
        public UserInfoParamBuilder() : base("welteriaUserInfo") { }

        public override Object BuildParam(VfpMessageContext vfpContext, Object vfpMethodParam) {
            return vfpContext.Request.Headers.UserInfo;
        }
    }

    /// <summary>
    /// welteriaRpcParam receives the whole converted payload, so a method can take all its
    /// parameters as one VFP object or list.
    /// </summary>
    private class MethodParamBuilder : SysParamBuilder {
        public MethodParamBuilder() : base("welteriaRpcParam") { }

        public override Object BuildParam(VfpMessageContext vfpContext, Object vfpMethodParam) {
            return vfpMethodParam;
        }
    }

    /// <summary>
    /// Returns the same instance on every call, so that value is shared by all invocations.
    /// </summary>
    private class FixParamBuilder<T> : SysParamBuilder {
        private readonly T _paramValue;

        public FixParamBuilder(String paramName, T paramValue) : base(paramName) {
            _paramValue = paramValue;
        }

        public override Object BuildParam(VfpMessageContext vfpContext, Object vfpMethodParam) {
            return _paramValue;
        }
    }

    private class InstanceParamBuilder<T> : SysParamBuilder {
        private readonly Func<VfpMessageContext, Object, T> _instanceCreator;

        public InstanceParamBuilder(String paramName, Func<VfpMessageContext, Object, T> instanceCreator) : base(paramName) {
            _instanceCreator = instanceCreator;
        }

        /// <summary>
        /// The factory runs on each call, so the result can depend on that call's context.
        /// </summary>
        public override Object BuildParam(VfpMessageContext vfpContext, Object vfpMethodParam) {
            return _instanceCreator(vfpContext, vfpMethodParam);
        }
    }

    private class NamedParamBuilder : IParamBuilder {
        private readonly string _paramName;

        public NamedParamBuilder(string paramName) {
            _paramName = paramName;
        }

        public object BuildParam(VfpMessageContext vfpContext, object vfpMethodParam) {
            // A missing field raises MissingFieldException and a payload that is not an object
            // raises ArgumentException. InvokeMethodAsync catches neither.
            if(vfpMethodParam is IVfpObject obj) {
                if(obj.ContainsKey(_paramName)) {
                    return obj.GetData(_paramName);
                } else {
                    throw new MissingFieldException(obj.GetType().Name, _paramName);
                }
            } else {
                throw new ArgumentException("Param is not a vfp object: " + vfpMethodParam.GetType().Name, nameof(vfpMethodParam));
            }
        }
    }

    private class IndexedParamBuilder : IParamBuilder {
        private readonly int _paramIndex;

        public IndexedParamBuilder(int paramIndex) {
            _paramIndex = paramIndex;
        }

        public object BuildParam(VfpMessageContext vfpContext, object vfpMethodParam) {
            if(vfpMethodParam is IVfpList vfpList) {
                // For example, with payload [5] and parameters (a, b), a gets 5, while b at index
                // 1 finds Count 1 and throws IndexOutOfRangeException.
                if(_paramIndex < vfpList.Count) {
                    return vfpList.GetData(_paramIndex);
                } else {
                    throw new IndexOutOfRangeException();
                }
            } else {
                throw new ArgumentException("Param is not a vfp list: " + vfpMethodParam.GetType().Name, nameof(vfpMethodParam));
            }
        }
    }

    public class Factory : IMessageHandlerFactory {
        public IMessageHandler Create(ILog log, AppConfig config, string[] args) {

            // args[0] is required, so an empty args array throws here.
            String progId = args[0];

            //args[1] should be the service dll file name
            String autoRegComFilepath = args.Length > 1 ? args[1] : null;
            // Unregistration is enabled only when a third argument equals "AutoUnreg", ignoring
            // case, as in {"My.Server", "svc.dll", "autounreg"}. Even then it has no effect
            // without a DLL path.
            bool autoUnregCom = args.Length > 2 ? args[2].Equals("AutoUnreg", StringComparison.OrdinalIgnoreCase) : false;
            return new VfpAppMessageHandler(log, config, progId, autoRegComFilepath, autoUnregCom);
        }
    }
}
