/*
 * Reads a process's standard output to the end into one string, 512 chars at a time, returning
 * null if reading throws; the reader is disposed either way.
 */
using Java.IO;
using Java.Lang;

namespace PingTestAndroid.Utils.Java
{
    public static class JavaExtensions
    {
        public static string GetPingOutputString(this Process process)
        {
            
            using (var reader = new BufferedReader(new InputStreamReader(process.InputStream)))
            {
                try
                {
                    var buffer = new StringBuffer();
                    var read = new char[512];
                    int count;
                    // Read returns -1 at end of stream, ending the loop.
                    while ((count = reader.Read(read)) > 0)
                        buffer.Append(read, 0, count);
                    return buffer.ToString();
                }
                catch
                {
                    return null;
                }
            }
        }
    }
}
