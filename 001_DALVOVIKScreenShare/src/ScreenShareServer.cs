/*
 * Serves a viewer web page and WebSocket signaling channels over an HttpListener. Start runs an
 * accept loop that hands each request to a tracked handler task, and a watchdog that aborts
 * sockets silent for five seconds or more. Each WebSocket upgrade gets a fresh channel id. Its
 * text messages, other than pings answered with a pong, go to ScreenShareBridge with Session, and
 * OnOutbound sends text back by channel id. The channel dictionaries and per-socket send
 * semaphores are shared by the handlers, OnOutbound and the watchdog, and each handler's finally
 * block removes its entries.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DALVOVIK.Utility;

namespace DALVOVIK.ScreenShare
{
    public sealed class ScreenShareServer : IDisposable
    {
        /// <summary>
        /// Must match the manifest resource name compiled into this assembly, or the constructor
        /// throws FileNotFoundException.
        /// </summary>
        private const string ViewerHtmlResourceName = "DALVOVIK.ScreenShare.viewer_index.html";
        private readonly string _htmlTemplate;
        /// <summary>
        /// Created by each Start call; cancelling its token ends both background loops, and it is
        /// null until Start runs, hence the null-conditional in Stop.
        /// </summary>
        private CancellationTokenSource _cts;

        /// <summary>
        /// Opaque native handle passed to every bridge call; the channel-closed notification is
        /// skipped while it is zero.
        /// </summary>
        public nint Session { get; set; }

        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Written by the handler when a socket is upgraded and removed in its finally block; read
        /// by OnOutbound, the idle watchdog and Stop.
        /// </summary>
        private readonly ConcurrentDictionary<string, WebSocket> _socketsByChannelId = new ConcurrentDictionary<string, WebSocket>();
        // All handlers dispatched by AcceptLoopAsync, keyed by Task, so Stop() can wait
        // for them to finish before the caller tears down.
        private readonly ConcurrentDictionary<Task, byte> _inFlightHandlers = new ConcurrentDictionary<Task, byte>();
        // Time of the last frame received per channel, read by the idle watchdog.
        private readonly ConcurrentDictionary<string, DateTime> _lastActivityByChannelId = new ConcurrentDictionary<string, DateTime>();
        // One send gate per socket, since a WebSocket allows only one outstanding send.
        private readonly ConcurrentDictionary<WebSocket, SemaphoreSlim> _sendLocks = new ConcurrentDictionary<WebSocket, SemaphoreSlim>();

        private SemaphoreSlim GetSendLock(WebSocket socket)
        {
            // The first request for a socket creates a single-count semaphore; concurrent callers
            // all receive the one instance stored in the dictionary.
            return _sendLocks.GetOrAdd(socket, _ => new SemaphoreSlim(1, 1));
        }

        public ScreenShareServer(string prefix)
        {
            // Only registers the prefix; nothing listens until Start.
            _listener.Prefixes.Add(prefix);
            // Loaded eagerly, so a missing resource fails at construction instead of on the first
            // page request.
            _htmlTemplate = LoadEmbeddedViewerHtml();
        }

        private static string LoadEmbeddedViewerHtml()
        {
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ViewerHtmlResourceName))
            {
                if (stream == null)
                    throw new FileNotFoundException("Embedded viewer resource not found: " + ViewerHtmlResourceName);
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Runs synchronously on the caller's thread, blocking on the send lock and on the send
        /// itself. Messages for an empty, unknown or non-open channel are dropped, and send
        /// failures are logged and swallowed, so the caller never sees an error.
        /// </summary>
        public void OnOutbound(nint userData, string channelId, string json)
        {
            Log.i("[screen-share signal] -> " + channelId + ": " + Truncate(json));
            if (string.IsNullOrEmpty(channelId))
                return;

            WebSocket socket;
            if (!_socketsByChannelId.TryGetValue(channelId, out socket))
                return;
            // The state is only a snapshot; a socket closing between this check and the send
            // surfaces as an exception caught below.
            if (!(socket.State == WebSocketState.Open))
                return;

            var buf = Encoding.UTF8.GetBytes(json);
            try
            {
                var sendLock = GetSendLock(socket);
                // Shares the per-socket lock with the pong replies in the handler, so the two
                // senders never overlap on one socket.
                sendLock.Wait();
                try
                {
                    socket.SendAsync(new ArraySegment<byte>(buf), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
                }
                finally
                {
                    sendLock.Release();
                }
            }
            catch (Exception ex)
            {
                Log.i("[screen-share server] send to " + channelId + " failed: " + ex.Message);
            }
        }

        public void Start()
        {
            _cts = new CancellationTokenSource();
            _listener.Start();
            Log.i("[screen-share server] listener started isListening=" + _listener.IsListening);
            // Neither loop is awaited; both exit when the token is cancelled.
            Task.Run(() => AcceptLoopAsync(_cts.Token));
            Task.Run(() => IdleWatchdogLoopAsync(_cts.Token));
        }

        // Aborts (not gracefully closes) any viewer socket that has received no frame for
        // ViewerIdleTimeout. The handler's finally block then runs the same channel-closed
        // cleanup a clean close frame would.
        private static readonly TimeSpan ViewerIdleTimeout = TimeSpan.FromSeconds(5);

        private async Task IdleWatchdogLoopAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // A one-second tick, so a silent channel is aborted between five and about six
                    // seconds after its last frame.
                    await Task.Delay(1000, token);
                }
                catch (TaskCanceledException)
                {
                    break;
                }

                var now = DateTime.UtcNow;
                // Enumerating a ConcurrentDictionary while handlers add and remove entries is
                // allowed; changes made during the pass may or may not be seen.
                foreach (var entry in _lastActivityByChannelId)
                {
                    // Example: last frame at 10.0 s, tick at 15.2 s gives 5.2 s, which is not
                    // below 5, so the socket is aborted; a tick at 14.9 s skips it.
                    if (now - entry.Value < ViewerIdleTimeout)
                        continue;
                    // Activity can outlive the socket entry briefly, because the handler's finally
                    // block removes the socket first.
                    if (!_socketsByChannelId.TryGetValue(entry.Key, out var idleSocket))
                    {
                        continue;
                    }

                    Log.i("[screen-share server] channel=" + entry.Key + " idle for " + (now - entry.Value).TotalSeconds.ToString("F0") + "s, reaping");
                    try
                    {
                        // If the handler has not yet removed the entry, the next tick aborts the
                        // socket again; exceptions are ignored.
                        idleSocket.Abort();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public void Stop()
        {
            // Cancelling before stopping the listener makes the accept loop treat the resulting
            // GetContextAsync failure as shutdown and exit instead of retrying.
            _cts?.Cancel();
            try
            {
                _listener.Stop();
            }
            catch (Exception)
            {
            }

            foreach (var socket in _socketsByChannelId.Values)
            {
                try
                {
                    // Aborting ends each handler's pending receive, which sends it through its
                    // finally cleanup.
                    socket.Abort();
                }
                catch (Exception)
                {
                }
            }

            // Wait (bounded) until every in-flight handler has fully unwound, including its
            // channel-closed notification and socket disposal.
            try
            {
                // Only handlers tracked at this moment are waited on. A timeout returns false and
                // is ignored, while a faulted handler makes WaitAll throw, which is logged below.
                Task.WaitAll(_inFlightHandlers.Keys.ToArray(), TimeSpan.FromSeconds(3));
            }
            catch (Exception ex)
            {
                Log.i("[screen-share server] Stop() drain wait failed: " + ex.Message);
            }
        }

        public void Dispose()
        {
            Stop();
            // Close follows Stop and releases the listener for good.
            _listener.Close();
        }

        private async Task AcceptLoopAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = await _listener.GetContextAsync();
                }
                catch (Exception ex)
                {
                    Log.i("[screen-share server] AcceptLoopAsync GetContextAsync failed: " + ex.Message);
                    // The token separates shutdown from a failed accept; while not cancelled, the
                    // loop retries at once.
                    if (token.IsCancellationRequested)
                        break;
                    continue;
                }

                // Tracked so Stop() can wait for it.
                var handlerTask = Task.Run(() => HandleContextAsync(ctx));
                _inFlightHandlers[handlerTask] = 0;
                // Registered after the insertion, so the removal always runs after the add even if
                // the handler has already finished.
                handlerTask.ContinueWith(t =>
                {
                    byte _;
                    return _inFlightHandlers.TryRemove(t, out _);
                });
            }
        }

        private async Task HandleContextAsync(HttpListenerContext ctx)
        {
            // Routing: an upgrade request on /ws becomes a signaling channel, GET / returns the
            // page, and everything else, including a plain request to /ws, gets an empty 404.
            if (ctx.Request.Url.AbsolutePath == "/ws" && ctx.Request.IsWebSocketRequest)
            {
                await HandleWebSocketAsync(ctx);
                return;
            }

            if (ctx.Request.Url.AbsolutePath == "/" && ctx.Request.HttpMethod == "GET")
            {
                // The template is re-rendered on every request.
                var bytes = Encoding.UTF8.GetBytes(RenderIndexHtml());
                ctx.Response.ContentType = "text/html; charset=utf-8";
                // The page must always reflect live state, never a stale cached copy.
                ctx.Response.Headers["Cache-Control"] = "no-store, no-cache, must-revalidate";
                ctx.Response.Headers["Pragma"] = "no-cache";
                ctx.Response.ContentLength64 = bytes.Length;
                await ctx.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                ctx.Response.OutputStream.Close();
                return;
            }

            ctx.Response.StatusCode = 404;
            ctx.Response.OutputStream.Close();
        }

        private string RenderIndexHtml()
        {
            // Fills two placeholders: the default offerer, and a JSON table of viewer strings
            // keyed by locale, with a {seconds} token left for the page to fill in.
            return _htmlTemplate
                .Replace("__DEFAULT_OFFERER__", "browser")
                .Replace("__VIEWER_MESSAGES__", "{\"en\":{\"pageTitle\":\"Pelravio Screen Share\",\"idleSubtitle\":\"Waiting for connection...\",\"stoppedMessage\":\"Screen sharing has stopped.\",\"disconnectedMessage\":\"Server disconnected.\",\"ok\":\"OK\",\"joinRejected\":\"Join rejected.\",\"negotiationFailed\":\"Negotiation failed.\",\"connectionLostRefresh\":\"Connection lost. Please refresh.\",\"connectionLostRetry\":\"Reconnecting in {seconds}s...\"},\"zh-TW\":{\"pageTitle\":\"Pelravio 螢幕分享\",\"idleSubtitle\":\"等待連線中...\",\"stoppedMessage\":\"螢幕分享已停止。\",\"disconnectedMessage\":\"伺服器已中斷連線。\",\"ok\":\"確定\",\"joinRejected\":\"加入被拒絕。\",\"negotiationFailed\":\"連線協商失敗。\",\"connectionLostRefresh\":\"連線中斷，請重新整理頁面。\",\"connectionLostRetry\":\"{seconds} 秒後重新連線...\"}}");
        }

        private static string Truncate(string s, int max = 400)
        {
            if (string.IsNullOrEmpty(s) || s.Length <= max)
                return s;
            // Example: a 450-character string gives its first 400 characters followed by "...(+50
            // more)".
            return s.Substring(0, max) + "...(+" + (s.Length - max) + " more)";
        }

        /// <summary>
        /// Reassembles a fragmented message by reading repeatedly into the shared buffer and
        /// appending each chunk until EndOfMessage. A close frame returns null, even partway
        /// through a message.
        /// </summary>
        private static async Task<string> ReceiveFullMessageAsync(WebSocket socket, byte[] buffer)
        {
            using (var stream = new MemoryStream())
            {
                WebSocketReceiveResult result;
                do
                {
                    result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                        return null;
                    stream.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private async Task HandleWebSocketAsync(HttpListenerContext ctx)
        {
            WebSocketContext wsCtx;
            try
            {
                wsCtx = await ctx.AcceptWebSocketAsync(null);
            }
            catch (Exception ex)
            {
                Log.i("[screen-share server] ws upgrade failed: " + ex.Message);
                // After a failed upgrade the request still gets a 500 reply rather than being left
                // open.
                ctx.Response.StatusCode = 500;
                ctx.Response.OutputStream.Close();
                return;
            }

            // The "N" format is 32 hex digits without hyphens; each connection, including a
            // reconnecting viewer, gets a new channel.
            var channelId = Guid.NewGuid().ToString("N");
            var socket = wsCtx.WebSocket;
            _socketsByChannelId[channelId] = socket;
            // Seeding the timestamp gives a new connection five seconds to send its first frame
            // before the watchdog reaps it.
            _lastActivityByChannelId[channelId] = DateTime.UtcNow;
            Log.i("[screen-share server] ws connected, channel=" + channelId);

            // 16 KiB per connection, reused for every receive; longer messages arrive in several
            // reads.
            var buffer = new byte[16 * 1024];
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    var text = await ReceiveFullMessageAsync(socket, buffer);
                    if (text == null)
                        break; // close frame received; handled by the finally block below.
                    // Every complete message, pings included, refreshes the timestamp, so a viewer
                    // must send something at least every five seconds to stay connected.
                    _lastActivityByChannelId[channelId] = DateTime.UtcNow;

                    // App-layer heartbeat ping: answered with a pong and not forwarded.
                    if (text.Contains("\"type\":\"ping\""))
                    {
                        var pong = Encoding.UTF8.GetBytes("{\"type\":\"pong\"}");
                        var sendLock = GetSendLock(socket);
                        await sendLock.WaitAsync();
                        try
                        {
                            await socket.SendAsync(new ArraySegment<byte>(pong), WebSocketMessageType.Text, true, CancellationToken.None);
                        }
                        finally
                        {
                            sendLock.Release();
                        }
                        continue;
                    }

                    Log.i("[screen-share signal] <- " + channelId + ": " + Truncate(text));
                    // Forwarded even while Session is zero; only the closed notification checks
                    // it.
                    ScreenShareBridge.bridge_webrtc_on_channel_message(Session, channelId, text);
                }
            }
            catch (Exception ex)
            {
                Log.i("[screen-share server] ws error for " + channelId + ": " + ex.Message);
            }
            finally
            {
                // Entries are removed before the bridge is told the channel closed and before
                // disposal, so OnOutbound and the watchdog stop finding this socket first.
                _socketsByChannelId.TryRemove(channelId, out _);
                _lastActivityByChannelId.TryRemove(channelId, out _);
                _sendLocks.TryRemove(socket, out _);
                if (Session != System.IntPtr.Zero)
                    ScreenShareBridge.bridge_webrtc_on_channel_closed(Session, channelId);
                Log.i("[screen-share server] ws closed, channel=" + channelId);
                try
                {
                    socket.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
