// Stand-in for Mono.Android's Java.Lang (Runtime, Process, StringBuffer), Java.IO (readers) and
// Java.Util.Concurrent (TimeUnit). Runtime.Exec hands on to System.Diagnostics.Process: the device's
// /system/bin/ is this machine's PATH.
using System.Text;

namespace Java.Util.Concurrent
{
    public sealed class TimeUnit
    {
        public static readonly TimeUnit Milliseconds = new TimeUnit(1);

        readonly long _milliseconds;

        TimeUnit(long milliseconds) => _milliseconds = milliseconds;

        internal long ToMillis(long duration) => duration * _milliseconds;
    }
}

namespace Java.Lang
{
    using Java.Util.Concurrent;

    public class Runtime
    {
        static readonly Runtime Instance = new Runtime();

        public static Runtime GetRuntime() => Instance;

        public Process Exec(string[] cmdarray)
        {
            var info = new System.Diagnostics.ProcessStartInfo(cmdarray[0].Replace("/system/bin/", ""))
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var argument in cmdarray[1..])
                info.ArgumentList.Add(argument);
            return new Process(System.Diagnostics.Process.Start(info));
        }
    }

    public class Process
    {
        readonly System.Diagnostics.Process _process;

        internal Process(System.Diagnostics.Process process) => _process = process;

        public System.IO.Stream InputStream => _process.StandardOutput.BaseStream;

        public bool WaitFor(long timeout, TimeUnit unit) => _process.WaitForExit((int)unit.ToMillis(timeout));

        public Process DestroyForcibly()
        {
            // Kill(true) also ends the process's child processes, which Java's destroyForcibly
            // does not.
            _process.Kill(true);
            return this;
        }
    }

    public class StringBuffer
    {
        readonly StringBuilder _builder = new StringBuilder();

        public StringBuffer Append(char[] str, int offset, int len)
        {
            _builder.Append(str, offset, len);
            return this;
        }

        public override string ToString() => _builder.ToString();
    }
}

namespace Java.IO
{
    public abstract class Reader : System.IDisposable
    {
        // The count of chars read, or -1 at the end of the stream
        public abstract int Read(char[] cbuf);

        public virtual void Dispose() { }
    }

    public class InputStreamReader : Reader
    {
        readonly System.IO.StreamReader _reader;

        public InputStreamReader(System.IO.Stream @in) => _reader = new System.IO.StreamReader(@in);

        public override int Read(char[] cbuf)
        {
            var count = _reader.Read(cbuf, 0, cbuf.Length);
            // StreamReader gives 0 at the end of the stream, and that becomes Java's -1.
            return count == 0 ? -1 : count;
        }

        public override void Dispose() => _reader.Dispose();
    }

    public class BufferedReader : Reader
    {
        readonly Reader _in;

        public BufferedReader(Reader @in) => _in = @in;

        public override int Read(char[] cbuf) => _in.Read(cbuf);

        public override void Dispose() => _in.Dispose();
    }
}
