/*
 * Times one ping to an address by running the system ping binary once and parsing the round-trip
 * time from its output. It then waits out the rest of the caller's interval, so repeated calls
 * keep a steady pace.
 */
using Java.Util.Concurrent;
using PingTestAndroid.Utils.Java;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace PingTestAndroid.Utils.Android
{
    public class AndroidPing
    {
        private string _address;
        public string Address
        {
            get => _address;
        }
        private const int TIMEOUT = 1000;

        public AndroidPing(string address)
        {
            _address = address;
        }

        public async Task<int> SendPing(int waitTime, CancellationToken token)
        {
            var startTime = DateTime.Now;

            var rtt = SendAndroidSystemPing(_address);

            var timeElapsedInMs = (DateTime.Now - startTime).TotalMilliseconds;
            // If the ping took longer than waitTime, no delay happens and the result returns at
            // once; cancelling the token makes Task.Delay throw.
            var waitTimeLeftInMs = waitTime - timeElapsedInMs;

            if (waitTimeLeftInMs > 0)
                await Task.Delay((int)waitTimeLeftInMs, token);

            return rtt;
        }

        int SendAndroidSystemPing(string address)
        {
            double rtt;
            try
            {
                var process = global::Java.Lang.Runtime.GetRuntime().Exec(new[] { "/system/bin/ping", "-c", "1", address });
                if (!process.WaitFor(TIMEOUT, TimeUnit.Milliseconds))
                    process.DestroyForcibly();

                if (!process.GetPingOutputString().TryFilterRoundTripTime(out rtt))
                    return -1; //parse fail default fail 
            }
            catch
            {
                return -1; //default fail 
            }

            // Rounding first turns a reply under half a millisecond, e.g. 0.3 ms, into 0 and then
            // 1, so a success is never reported as 0 or as the -1 failure value.
            rtt = System.Math.Round(rtt);
            if (rtt == 0)
                rtt = 1;

            return (int)System.Math.Round(rtt);
        }
    }
}
