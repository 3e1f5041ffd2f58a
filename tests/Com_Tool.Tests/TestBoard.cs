using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace Com_Tool.Tests
{
    /// <summary>
    /// The e-paper board's end of the serial line, played by the tests: a pseudo-terminal linked as COM3
    /// in the folder the tests run in, where Form1 under Mono finds it (with stubs/ptymodem.so preloaded).
    /// </summary>
    public sealed class TestBoard : IDisposable
    {
        /// <summary>
        /// These are the Linux values of the open flags.
        /// </summary>
        const int O_RDWR = 2, O_NOCTTY = 0x100;
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int symlink(string target, string link);

        readonly int master, slave;
        readonly string device;
        readonly List<byte> received = new List<byte>();
        readonly HashSet<string> links = new HashSet<string>();

        public TestBoard()
        {
            // The test reads and writes the master side, and the program opens the slave device
            // through the COM3 link.
            master = posix_openpt(O_RDWR | O_NOCTTY);
            grantpt(master);
            unlockpt(master);
            device = Marshal.PtrToStringAnsi(ptsname(master));
            slave = open(device, O_RDWR | O_NOCTTY);    // held open: the line stays up between the program's opens
            Link("COM3");
            new Thread(Listen) { IsBackground = true }.Start();
        }

        /// <summary>Makes the board a port of that name too.</summary>
        public void Link(string port)
        {
            File.Delete(port);
            // The link is made in the working folder under a Windows port name, replacing any
            // earlier file of that name.
            symlink(device, port);
            links.Add(port);
        }

        void Listen()
        {
            var buffer = new byte[65536];
            int count;
            // read returns 0 or -1 once Dispose closes the master, which ends this thread.
            while ((count = (int)read(master, buffer, (IntPtr)buffer.Length)) > 0)
                lock (received)
                {
                    received.AddRange(buffer.Take(count));
                    // This wakes a Take that is waiting for more bytes.
                    Monitor.PulseAll(received);
                }
        }

        /// <summary>Waits for that many bytes from the program and takes them.</summary>
        public byte[] Take(int count)
        {
            lock (received)
            {
                while (received.Count < count)
                    Assert.True(Monitor.Wait(received, 10000), $"the board got {received.Count} of {count} bytes");
                var bytes = received.GetRange(0, count).ToArray();
                // Taken bytes are removed, so the next Take starts after them.
                received.RemoveRange(0, count);
                return bytes;
            }
        }

        public int Pending
        {
            get { lock (received) return received.Count; }
        }

        /// <summary>The board's answer to the handshake: a0 50 f1, 0x80 for an SSD chip, the sum of [0..7], ff.</summary>
        public void Answer(bool ssd)
        {
            var answer = new byte[] { 0xa0, 0x50, 0xf1, (byte)(ssd ? 0x80 : 0), 0, 0, 0, 0, 0, 0xff };
            // The checksum at [8] is the low byte of the sum of bytes 0..7.
            answer[8] = (byte)answer.Take(8).Sum(b => b);
            write(master, answer, (IntPtr)answer.Length);
        }

        public void Dispose()
        {
            foreach (var port in links)
                File.Delete(port);
            close(slave);
            close(master);
        }
    }

    /// <summary>
    /// One TestBoard is shared by every class in the "board" collection, and their tests run one
    /// after another.
    /// </summary>
    [CollectionDefinition("board")]
    public class BoardCollection : ICollectionFixture<TestBoard>
    {
    }
}
