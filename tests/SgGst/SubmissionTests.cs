/*
 * Drives the GST submission client against the StandIn gateway fixture. A report from
 * ConverterTests.Return() is submitted, a browser is started for sign-in, and the status is polled
 * until the gateway settles on filed, rejected, cancelled or an error reply. Each test builds its
 * own ServiceProvider and session. The constructor points the client at the fixture's address and
 * puts the stubs/Browser folder first on PATH before any client call.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using Access.SG.GST.Core.Constants;
using Access.SG.GST.Submission;
using Access.SG.GST.Submission.Models;
using IRAS.GST.Submission;
using IRAS.GST.Submission.Constants;
using Xunit;

namespace Tests.SgGst
{
    /// <summary>
    /// The GST client against the gateway stand-in; the browser it starts is the stand-in of stubs/Browser,
    /// found on PATH as the client starts it under Mono ("IExplore.exe").
    /// </summary>
    public class SubmissionTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// xUnit creates this class for every test, so the setup runs before each one; the static
        /// base URL must be replaced before the client sends any request.
        /// </summary>
        public SubmissionTests(StandIn standIn)
        {
            // the setting RouteConstants reads once from appSettings: here the stand-in's own free port
            typeof(RouteConstants).GetField("_baseUrl", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, standIn.BaseUrl + "sggst/api/");
            var browser = Path.Combine(StandIn.RepoRoot, "stubs", "Browser");
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepending only when the folder isn't already first keeps PATH from growing with
            // every test.
            if (!path.StartsWith(browser)) Environment.SetEnvironmentVariable("PATH", browser + Path.PathSeparator + path);
        }

        /// <summary>
        /// The session has to be set before SubmitGst; without one, the gateway refuses the
        /// request, as ErrorRepliesReachTheCaller shows.
        /// </summary>
        private static ServiceProvider Provider(ISession session)
        {
            var provider = new ServiceProvider();
            provider.SetSession(session);
            return provider;
        }

        /// <summary>
        /// Polls at most 150 times, 200 ms apart, so about 30 seconds. It returns the last status
        /// even if that is still InProgress, so a stuck gateway fails the caller's assertion
        /// instead of hanging the test.
        /// </summary>
        private static IGstSubmissionStatus PollWhileInProgress(ServiceProvider provider)
        {
            var status = provider.GetGstSubmissionResponse();
            for (var i = 0; i < 150 && status.ReturnCode == (int)ReturnCodes.InProgress; i++)
            {
                Thread.Sleep(200);
                status = provider.GetGstSubmissionResponse();
            }
            return status;
        }

        [Fact]
        public void SubmitsOpensTheSignInPageAndPollsUntilFiled()
        {
            var provider = Provider(new Session { ClientId = "tests", BusinessName = "Example Trading Pte Ltd" });

            var result = provider.SubmitGst(ConverterTests.Return());

            // SubmitGst returns once the browser is launched; the filing itself completes later
            // and is seen only by polling.
            Assert.Equal(BrowserLaunch.IExplorer, result.BrowserLaunchStatus);
            var status = PollWhileInProgress(provider);
            Assert.Equal((int)ReturnCodes.IrasSuccess, status.ReturnCode);
            // A successful filing carries a 14-digit acknowledgement number and no field errors.
            Assert.Matches("^[0-9]{14}$", status.AckNo);
            Assert.Equal(0, status.FieldInfoCount);
        }

        [Fact]
        public void CancelsAPendingSubmission()
        {
            var provider = Provider(new Session());
            provider.SubmitGst(ConverterTests.Return());

            // Cancelling right after submitting, with no polling, gives UserCancelled and no
            // acknowledgement number.
            var status = provider.CancelGstSubmission();

            Assert.Equal((int)ReturnCodes.UserCancelled, status.ReturnCode);
            Assert.Null(status.AckNo);
        }

        [Fact]
        public void ARejectedReturnComesBackWithItsFields()
        {
            var report = ConverterTests.Return();
            // Clearing this declaration tick makes the gateway reject the return. The rejection
            // names the field by its JSON path, as entry 0 of FieldInfoCount entries.
            report.Declaration.DeclareIncRtnFalseInfoChk = false;
            var provider = Provider(new Session());
            provider.SubmitGst(report);

            var status = PollWhileInProgress(provider);

            Assert.Equal((int)ReturnCodes.IrasFail, status.ReturnCode);
            Assert.Equal(1, status.FieldInfoCount);
            Assert.Equal("declaration.declareIncRtnFalseInfoChk", status.GetFieldInfoName(0));
            Assert.Contains("must be ticked", status.GetFieldInfoMessage(0));
        }

        [Fact]
        public void ErrorRepliesReachTheCaller()
        {
            // no session: the gateway refuses the request; SubmitGst reports it, the status call throws
            var noSession = new ServiceProvider();
            var result = noSession.SubmitGst(ConverterTests.Return());
            Assert.Equal(BrowserLaunch.Failed, result.BrowserLaunchStatus);
            Assert.Equal("Bad Request", result.Message);
            // The status call raises the refusal as an AggregateException wrapping an
            // HttpRequestException, whose Data holds the status code name.
            var error = Assert.IsType<HttpRequestException>(Assert.Throws<AggregateException>(() => noSession.GetGstSubmissionResponse()).InnerException);
            Assert.Equal("BadRequest", error.Data["StatusCode"]);

            // a request id the gateway never saw
            var status = Provider(new Session()).GetGstSubmissionResponse();
            Assert.Equal((int)ReturnCodes.InvalidRequestId, status.ReturnCode);
            Assert.NotEmpty(status.Message);
        }
    }
}
