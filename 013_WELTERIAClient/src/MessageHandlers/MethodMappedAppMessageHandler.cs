/*
 * Turns an arbitrary object into an app handler through reflection. Its public methods become RPC
 * methods, keyed by method name plus the sorted parameter names. The constructor takes the app id
 * from a public AppId string property, or else from the type name. It also finds optional
 * PopulateAppInfo and PopulateAppContextListAsync methods, which serve the base-class hooks and
 * stay out of the RPC table. The JSON object fields of an RPC call must name exactly the
 * parameters of one method, and the value of each field is converted to the type of its parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using WELTERIA.Core;
using WELTERIA.Core.Text;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client.MessageHandlers
{
    public class MethodMappedAppMessageHandler
        : AppMessageHandler
    {
        #region <MethodCallDelegate...>

        /// <summary>
        /// Wraps one reflected method together with the key it is filed under in the RPC table.
        /// </summary>
        private class MethodCallDelegate
        {
            #region <Properties...>

            public MethodInfo MethodInfo { get; }
            public string Signature { get; }

            #endregion

            #region <Constructors...>

            public MethodCallDelegate(
                MethodInfo methodInfo)
            {
                MethodInfo = methodInfo;
                // Built with the same GenerateSignature that incoming calls use, so a method
                // matches when the request's fields equal its parameter names, in any order and
                // case.
                Signature = GenerateSignature(
                    MethodInfo.Name,
                    MethodInfo.GetParameters()
                        .Select(p => p.Name));
            }

            #endregion

            #region <Public Members...>

            public async Task<IJsonValue> InvokeAsync(object app, JsonObject jsonParams)
            {
                // Parameters are filled in declaration order, each from the JSON field with the
                // same name, converted with MapTo to that parameter's type.
                var methodParams = MethodInfo.GetParameters()
                    .Select(p => jsonParams.GetValueOrDefault(p.Name).MapTo(p.ParameterType))
                    .ToArray();

                // A returned task is awaited and its result, if any, is used as the returned
                // value.
                var result = MethodInfo.Invoke(app, methodParams);
                if (result is Task task)
                {
                    await task;
                    var returnType = MethodInfo.ReturnType;
                    // The check uses the declared return type, so only a method declared as
                    // Task<T> yields its Result. For example, a method returning Task<int> that
                    // completes with 5 gives 5, while a method declared as plain Task gives null.
                    result = returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>)
                        ? task.GetType().GetProperty("Result")?.GetValue(task)
                        : null;
                }
                return result.ToJsonValue();
            }

            #endregion

            #region <Static Members...>

            public static string GenerateSignature(
                string method,
                IEnumerable<string> paramNames)
            {
                // Names are sorted ignoring case but keep their spelling, and the case-insensitive
                // dictionary makes case irrelevant. For example, Add(b, a) is filed as 'Add:a,b',
                // and a request with fields B and A gives 'Add:A,B', which matches.
                return method + ":" + string.Join(",", paramNames.OrderBy(p => p, StringComparer.OrdinalIgnoreCase));
            }

            #endregion
        }

        #endregion

        #region <Private Members...>

        private readonly object _app;
        private readonly Dictionary<string, MethodCallDelegate> _methodCallDict =
            new Dictionary<string, MethodCallDelegate>(
                StringComparer.OrdinalIgnoreCase);
        private readonly MethodInfo? _methodPopulateAppInfo;
        private readonly MethodInfo? _methodPopulateAppContextListAsync;

        #endregion

        #region <Overrides...>

        protected override ILog Log { get; }

        public override string AppId { get; }

        #endregion

        #region <Construction...>

        public MethodMappedAppMessageHandler(ILog log, object app)
        {
            _app = app;

            var appType = _app.GetType();
            // Only a public instance property named AppId is read. A null value, or one that is
            // not a string, falls back to the type name.
            var appIdProperty = appType.GetProperty(
                "AppId",
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty);

            var appId = appIdProperty?.GetValue(_app) as string;

            AppId = appId ?? appType.Name;
            // The log is a sub log of the given log's root, named after the app id, and not of the
            // given log itself.
            Log = log.Root!.CreateSubLog(AppId);

            // Matched by its exact parameter list (ClientAppInfo), public or not, and with any
            // return type.
            _methodPopulateAppInfo = _app.GetType().GetMethod(
                "PopulateAppInfo",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[] { typeof(ClientAppInfo) },
                null);

            var methodPopulateAppContextListAsync = _app.GetType().GetMethod(
                "PopulateAppContextListAsync",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null,
                new Type[] {typeof(List<ClientAppContext>), typeof(IJsonValue) },
                null);
            // A PopulateAppContextListAsync that returns anything other than exactly Task is not
            // used as the hook. Left unset, it can then still enter the RPC table if it is public.
            if (methodPopulateAppContextListAsync is not null)
            {
                if (methodPopulateAppContextListAsync.ReturnType == typeof(Task))
                {
                    _methodPopulateAppContextListAsync = methodPopulateAppContextListAsync;
                }
            }

            // GetMethods also yields inherited public methods; of two methods with the same name
            // and parameter names, which share a signature, the first one listed is kept.
            foreach (var methodInfo in appType.GetMethods())
            {
                // The hook methods found above are kept out of the RPC table, so a request cannot
                // call them by name.
                if (methodInfo != _methodPopulateAppInfo &&
                    methodInfo != _methodPopulateAppContextListAsync)
                {
                    var methodCall = new MethodCallDelegate(methodInfo);
                    if (!_methodCallDict.ContainsKey(methodCall.Signature))
                    {
                        _methodCallDict.Add(methodCall.Signature, methodCall);
                    }
                }
            }
        }

        protected override void PopulateAppInfo(
            ClientAppInfo appInfo)
        {
            // If the app has no PopulateAppInfo, appInfo keeps the base defaults; when there is
            // one, its return value is ignored.
            _methodPopulateAppInfo?.Invoke(_app, new object[] {appInfo});
        }

        protected override Task PopulateAppContextListAsync(
            List<ClientAppContext> appContextList,
            IJsonValue requestorContext)
        {
            // With no hook, or a hook that returns null, a completed task is returned and the list
            // stays empty.
            return (Task?)_methodPopulateAppContextListAsync?.Invoke(
                _app,
                new object[] {appContextList, requestorContext})
                   ?? Task.CompletedTask;
        }

        protected override async Task<IJsonValue> InvokeMethodAsync(
            IMessageContext context,
            string methodName,
            IJsonValue methodParam)
        {
            // Only a JSON object can be matched by field names, so any other value, such as an
            // array, is refused, and the base turns the refusal into an error response.
            if (methodParam.ValueType != JsonValueType.Object)
            {
                Log?.Error("Parameter not in json object format: " + methodParam.SerializeToString());
                throw new AppMessageHandlerException(
                    methodName, methodParam,
                    "Parameter not in json object format");
            }

            var jsonObject = (JsonObject) methodParam;
            // For example, a call to 'Sum' with fields y and x gives 'Sum:x,y', which finds Sum(x,
            // y) or sum(X, Y). An extra or missing field changes the key and leads to 'Method not
            // found'.
            var methodSignature = MethodCallDelegate.GenerateSignature(methodName, jsonObject.FieldNames);
            Log.Debug("Method signature: " + methodSignature);
            if (!_methodCallDict.TryGetValue(methodSignature, out var methodCallDelegate))
            {
                Log?.Error("Method not found: " + methodSignature);
                throw new AppMessageHandlerException(
                    methodName, methodParam,
                    "Method not found: " + methodSignature);
            }

            Log.Debug("Invoking method: " + methodSignature + "...");
            return await methodCallDelegate.InvokeAsync(_app, jsonObject);
        }
        #endregion
    }
}
