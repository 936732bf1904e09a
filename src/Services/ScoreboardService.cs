/*
 * Binds UDP port 7001 and, on a pool thread, turns each datagram of exactly TBasketDataExt.Size
 * bytes into a record that Dispatcher.Invoke applies to the Game, one at a time and in arrival
 * order. Stop cancels the pending receive, which ends the loop and disposes the socket.
 */
using System;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using log4net;
using ScoreboardRENNOBEXStats.Models;

namespace ScoreboardRENNOBEXStats.Services
{
    /// <summary>
    /// Receives the scoreboard controller's records (one TBasketDataExt a UDP datagram) and hands them to the Game.
    /// </summary>
    public class ScoreboardService
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public const int Port = 7001;

        private readonly Game _game;
        private CancellationTokenSource _cts;

        public ScoreboardService(Game game)
        {
            _game = game;
        }

        public void Start()
        {
            _cts = new CancellationTokenSource();
            // The socket is bound here, in Start, so a port already in use throws to the caller
            // rather than inside the background loop.
            var client = new UdpClient(Port);
            Task.Run(() => Receive(client, _cts.Token));
        }

        public void Stop()
        {
            _cts?.Cancel();
        }

        private async Task Receive(UdpClient client, CancellationToken token)
        {
            using (client)
            {
                try
                {
                    while (true)
                    {
                        var result = await client.ReceiveAsync(token);
                        // A datagram of the wrong length is skipped here, before FromBytes would
                        // throw on it and end the loop.
                        if (result.Buffer.Length != TBasketDataExt.Size)
                        {
                            Log.Warn($"Scoreboard record of {result.Buffer.Length} bytes skipped");
                            continue;
                        }

                        var data = TBasketDataExt.FromBytes(result.Buffer);
                        Application.Current.Dispatcher.Invoke(() => _game.SetDataFrom(data));
                    }
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                    // Any other exception ends receiving, and nothing here restarts the loop.
                    Log.Error("Scoreboard receiving stopped", ex);
                }
            }
        }
    }
}
