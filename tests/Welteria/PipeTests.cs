/*
 * Runs a PipeHost and two kinds of clients over one pipe and checks the JSON line protocol from
 * end to end. A PipeClient registers typed handlers, sends Echo and Fail messages, and gets its
 * EchoResponse payloads back through a BlockingCollection. A raw NamedPipeClientStream writes one
 * JSON line and reads the reply line, after which the host's log must show that pipe instance
 * disconnecting. A broadcast then reaches only the client that is left, and cancelling the host's
 * token ends both the host task and the client's RunningTask. Within and Until put a limit on
 * every wait, so a lost message fails the test instead of hanging it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.Client.IO.Pipes;
using WELTERIA.Client.Win32.IO.Pipes;
using WELTERIA.Core;
using WELTERIA.Core.Text.Json;
using Xunit;

namespace Tests.Welteria
{
    public class PipeTests
    {
        public class EchoPayload
        {
            public string Text { get; set; }
            public int Count { get; set; }
        }

        /// <summary>
        /// Stores each log line as the tags joined by "/", a space, then the message, so a message
        /// tagged PipeHost and PipeChannelInstance[2] reads "PipeHost/PipeChannelInstance[2] ...".
        /// The queue is concurrent because the host logs from its own tasks.
        /// </summary>
        private class ListLogger : ILogger
        {
            public readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
            public void Write(string type, string[] tags, string message) => Lines.Enqueue(string.Join("/", tags) + " " + message);
            public void Dispose() { }
        }

        /// <summary>
        /// Fails unless the task finishes within 20 seconds. Assert.Same checks that WhenAny
        /// returned the task itself and not the delay; the second await then yields the result or
        /// rethrows the task's exception.
        /// </summary>
        private static async Task<T> Within<T>(Task<T> task)
        {
            Assert.Same(task, await Task.WhenAny(task, Task.Delay(TimeSpan.FromSeconds(20))));
            return await task;
        }

        /// <summary>
        /// Polls at most 200 times at 100 ms, about 20 seconds. The condition is checked once more
        /// after the loop, so a condition that never holds fails the test instead of passing
        /// silently.
        /// </summary>
        private static async Task Until(Func<bool> condition)
        {
            for (var i = 0; i < 200 && !condition(); i++)
            {
                await Task.Delay(100);
            }
            Assert.True(condition());
        }

        [Fact]
        public async Task Host_and_clients_exchange_messages_and_a_client_that_goes_away_is_dropped()
        {
            // A new GUID in "N" form gives every run its own pipe name.
            var pipeName = "WelteriaTest-" + Guid.NewGuid().ToString("N");
            var logger = new ListLogger();
            var log = new Log();
            log.AddLogger(logger);

            var host = new PipeHost(log, pipeName);
            // The reply adds one to Count, so the Count 1 sent below comes back as 2.
            host.OnMessage<EchoPayload>("Echo", (channel, payload) =>
                channel.SendMessageResponseAsync("EchoResponse", new MessageRequest().ResponseWith(new { payload.Text, Count = payload.Count + 1 })));
            host.OnMessage<EchoPayload>("Fail", (channel, payload) =>
                channel.SendMessageResponseAsync("EchoResponse", new MessageRequest().ResponseWithError("bad " + payload.Text)));
            var hostCancellation = new CancellationTokenSource();
            // The task is kept and not awaited, because it runs until the token is cancelled at
            // the end of the test.
            var hostTask = host.RunAsync(hostCancellation.Token);

            // A client as the tray and the COM libraries run it.
            var client = new PipeClient(log, pipeName, 5000, CancellationToken.None);
            // The handlers hand their payloads over to the test thread through these collections.
            // Each Take is wrapped in Task.Run so that Within can time it out.
            var replies = new BlockingCollection<IJsonValue>();
            var statuses = new BlockingCollection<DayOfWeek>();
            client.OnMessage<IJsonValue>("EchoResponse", reply => replies.Add(reply));
            client.OnMessage<DayOfWeek>("Status", status => statuses.Add(status));
            var channel = await Within(client.GetConnectedHostChannelAsync());

            await channel.SendMessageAsync("Echo", new EchoPayload { Text = "hi", Count = 1 });
            // The payload is wrapped as Status plus Result. ResponseWithError puts its text into
            // Result and sets Status to Error.
            Assert.Equal("{\"Status\":\"Ok\",\"Result\":{\"Text\":\"hi\",\"Count\":2}}", await Within(Task.Run(() => replies.Take().SerializeToString())));
            await channel.SendMessageAsync("Fail", new EchoPayload { Text = "hi" });
            Assert.Equal("{\"Status\":\"Error\",\"Result\":\"bad hi\"}", await Within(Task.Run(() => replies.Take().SerializeToString())));

            // A second client sends one line, reads its answer and goes away.
            using (var rawClient = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous))
            {
                rawClient.Connect(5000);
                var writer = new StreamWriter(rawClient, new UTF8Encoding(false)) { AutoFlush = true };
                var reader = new StreamReader(rawClient, new UTF8Encoding(false));
                // The raw line carries the whole envelope, Type and Payload, which PipeClient
                // otherwise builds. UTF8Encoding(false) writes no byte-order mark ahead of the
                // JSON.
                await writer.WriteLineAsync("{\"Type\":\"Echo\",\"Payload\":{\"Text\":\"raw\",\"Count\":0}}");
                // The reply comes back on the same connection as one line with its envelope, and
                // Count 0 is raised to 1.
                Assert.Equal("{\"Type\":\"EchoResponse\",\"Payload\":{\"Status\":\"Ok\",\"Result\":{\"Text\":\"raw\",\"Count\":1}}}", await Within(reader.ReadLineAsync()));
            }
            // Leaving the using block closes the raw stream. The host only notices this
            // asynchronously, so the log is polled for the second instance's disconnect before the
            // broadcast.
            await Until(() => logger.Lines.Contains("PipeHost/PipeChannelInstance[2] Pipe instance disconnected."));

            await host.BroadcastMessageAsync("Status", DayOfWeek.Friday);
            Assert.Equal(DayOfWeek.Friday, await Within(Task.Run(() => statuses.Take())));
            // The count of 1 client shows that the closed raw client was dropped from the host's
            // broadcast set.
            Assert.Contains("PipeHost Broadcasting message to 1 client...", logger.Lines);

            // The host stops: the client's run ends too.
            hostCancellation.Cancel();
            // ContinueWith turns completion, fault or cancellation of the host task into a plain
            // result, so only the timing is checked here.
            await Within(hostTask.ContinueWith(_ => true));
            await Within(client.RunningTask.ContinueWith(t => t.Status));
            // The client's run must end normally, not faulted or cancelled, once the host goes
            // away.
            Assert.Equal(TaskStatus.RanToCompletion, client.RunningTask.Status);
        }
    }
}
