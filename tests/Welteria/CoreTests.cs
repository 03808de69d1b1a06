/*
 * Covers the core pieces the service rests on: configuration merged from several sources, the file
 * logger with its level filter and sub-log tags, and the helpers for message requests, responses
 * and headers. Each test builds what it needs from scratch and checks the results through the
 * public getters.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using WELTERIA.Core;
using WELTERIA.Core.Configuration;
using WELTERIA.Core.Loggers;
using WELTERIA.Core.Text.Json;
using Xunit;

namespace Tests.Welteria
{
    public class CoreTests
    {
        [Fact]
        public void Config_merges_environment_then_appSettings_then_arguments_and_expands_variables()
        {
            // Only WELTERIA_TEST_DIR is later expanded into a path; the dotted names are read as
            // plain keys.
            Environment.SetEnvironmentVariable("WELTERIA.Test.Order", "env");
            Environment.SetEnvironmentVariable("WELTERIA.Test.Env", "e");
            Environment.SetEnvironmentVariable("WELTERIA_TEST_DIR", "/data");
            var appSettings = new NameValueCollection
            {
                { "welteria.test.order", "app" },
                { "WELTERIA.Test.App", "a" },
                { "WELTERIA.DefaultBasePath", "%WELTERIA_TEST_DIR%/base" },
            };
            // Only the first "=" splits key from value, so the value keeps its second "=" and
            // reads "arg=1". An argument without "=" doesn't stop the build.
            var args = new[] { "WELTERIA.Test.Order=arg=1", "stray" };

            // Later merges win: Order is set by all three sources, and the argument's value is the
            // one that remains. Keys are matched ignoring case by default, so
            // "welteria.test.order" from appSettings replaces the environment's value.
            var config = AppConfig.CreateBuilder()
                .MergeWith(new EnvironmentVariablesConfigReader().Read())
                .MergeWith(new NameValueCollectionConfigReader(appSettings).Read())
                .MergeWith(new ProgramArgumentsConfigReader(args).Read())
                .Build();

            Assert.True(config.TryGetValue("WELTERIA.Test.Order", out var order) && order == "arg=1");
            Assert.True(config.TryGetValue("WELTERIA.Test.App", out var app) && app == "a");
            Assert.True(config.TryGetValue("WELTERIA.Test.Env", out var env) && env == "e");
            // %VAR% expansion happens only in the getter: GetDefaultBasePathOrDefault returns
            // "/data/base", while the raw value stays unexpanded.
            Assert.Equal("/data/base", config.GetDefaultBasePathOrDefault("x"));
            Assert.True(config.TryGetValue("WELTERIA.DefaultBasePath", out var raw) && raw == "%WELTERIA_TEST_DIR%/base");
            // An unset key gives null, or the supplied default.
            Assert.Null(config.GetMessageHandlerSourceOrDefault());
            Assert.Equal("NFO+WRN+ERR", config.GetLogFileTypesOrDefault("NFO+WRN+ERR"));

            // Built case-sensitive, keys differing in case stay apart.
            var exact = AppConfig.CreateBuilder(false).MergeWith(new NameValueCollectionConfigReader(appSettings).Read()).Build();
            // The appSettings key is lower case, so the exact-case lookup misses it.
            Assert.False(exact.TryGetValue("WELTERIA.Test.Order", out _));
        }

        /// <summary>
        /// Used only as a type argument; its class name becomes the sub-log tag shown in each line.
        /// </summary>
        private class Source
        {
        }

        [Fact]
        public void File_logger_writes_chosen_levels_to_the_dated_file()
        {
            var dir = Path.Combine(Path.GetTempPath(), "welteria-log-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var log = new Log();
            // The text after ">" picks the levels to write, NFO and ERR here, and {0:yyyyMMdd} in
            // the path is filled with the date, giving one file per day.
            log.AddLogger(new FileLogger.Factory().Create(Path.Combine(dir, "Test.Log-{0:yyyyMMdd}.txt") + ">NFO+ERR"));
            var subLog = log.CreateSubLog<Source>().CreateSubLog("inv-1");

            // Debug and Warning fall outside NFO+ERR and are dropped. Exception logs at ERR with
            // the exception type and message appended.
            subLog.Debug("hidden");
            subLog.Info("shown");
            subLog.Warning("hidden too");
            subLog.Exception("failed", new InvalidOperationException("boom"));
            // Sub-logs keep a link to the root log, and disposing the root also silences them: the
            // message after Dispose isn't written.
            Assert.Same(log, subLog.Root);
            log.Dispose();
            subLog.Info("after dispose");

            var lines = File.ReadAllLines(Path.Combine(dir, $"Test.Log-{DateTime.Now:yyyyMMdd}.txt"));
            // Only the two lines at the chosen levels are present, each tagged with its level,
            // source and sub-log name after the timestamp.
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("][NFO][Source][inv-1] shown", lines[0]);
            Assert.EndsWith("][ERR][Source][inv-1] failed: InvalidOperationException: boom", lines[1]);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Response_builders_set_failure_headers_and_content()
        {
            var request = new MessageRequest();

            // A plain response isn't a failure, and its content serializes as compact JSON.
            var ok = request.ResponseWith(new { Status = 1 });
            Assert.False(ok.IsFailure());
            Assert.Equal("{\"Status\":1}", ok.Content.SerializeToString());
            Assert.False(new MessageResponse().IsFailure());

            // Failures carry their reason and message in the headers, and an error's content is
            // its message.
            var error = request.ResponseWithError("No handler");
            Assert.True(error.IsFailure());
            Assert.Equal("Error", error.Headers.GetFailReason());
            Assert.Equal("No handler", error.Headers.GetFailMessage());
            Assert.Equal("No handler", error.Content.ToString());

            // An exception response uses "Exception" as the reason and the exception's message as
            // the message.
            var thrown = request.ResponseWith<Exception>(new TimeoutException("late"));
            Assert.True(thrown.IsFailure());
            Assert.Equal("Exception", thrown.Headers.GetFailReason());
            Assert.Equal("late", thrown.Headers.GetFailMessage());

            // A custom failure reason is kept as given, with the message as the content.
            var offline = request.ResponseWithFailure("Offline", "not connected");
            Assert.Equal("Offline", offline.Headers.GetFailReason());
            Assert.Equal("not connected", offline.Content.ToString());
        }

        [Fact]
        public void Headers_without_attachments_or_app_context_give_empty_answers()
        {
            // An empty header set gives an empty attachment list and a null app context.
            // TryGetString on that null returns false instead of throwing, so callers need no null
            // check.
            var headers = new MessageHeaders();
            Assert.Empty(headers.GetAttachments());
            Assert.Null(headers.GetAppContext());
            Assert.False(headers.GetAppContext().TryGetString("ContextId", out _));

            headers.SetAttachments(new List<AttachmentInfo> { new AttachmentInfo { StreamingId = "s1" } });
            // GetAppContext reads the value stored under "appcontext" as an object.
            headers["appcontext"] = "{\"ContextId\":\"C1\"}".DeserializeToJsonValue();
            Assert.Equal("s1", headers.GetAttachments()[0].StreamingId);
            Assert.True(headers.GetAppContext().TryGetString("ContextId", out var contextId) && contextId == "C1");
        }
    }
}
