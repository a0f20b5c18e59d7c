using System;
using System.Diagnostics;
using System.IO;
using SybeLix.Client;
using Xunit;

// DataBase keeps its scalar state in static fields, so no two tests use databases at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SYMENIA.Tests
{
    /// <summary>
    /// Runs the real server program (SYMENIA_Server.exe) from a fresh copy of the build, so that
    /// its settings file and database are new.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public readonly string Folder;
        public readonly int Port;
        private readonly Process m_Process;

        public ServerFixture()
        {
            Folder = CopyPrograms();
            m_Process = Mono(Folder, "SYMENIA_Server.exe", "");
            m_Process.StartInfo.RedirectStandardOutput = true;
            m_Process.Start();
            string line = m_Process.StandardOutput.ReadLine();
            Assert.StartsWith("SYMENIA server listening on port ", line);
            Port = int.Parse(line.Split(' ')[5].TrimEnd('.'));
        }

        /// <summary>A copy of the built programs and libraries in a new folder.</summary>
        public static string CopyPrograms()
        {
            string folder = Path.Combine(Path.GetTempPath(), "symenia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                string ext = Path.GetExtension(file);
                if (ext == ".dll" || ext == ".exe" || ext == ".so" || ext == ".config")
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            return folder;
        }

        public static Process Mono(string folder, string program, string arguments)
        {
            var p = new Process();
            p.StartInfo.FileName = "mono";
            p.StartInfo.Arguments = "\"" + Path.Combine(folder, program) + "\" " + arguments;
            p.StartInfo.WorkingDirectory = folder;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            return p;
        }

        public Client Connect(string login = "root", string password = "")
        {
            var c = new Client();
            c.Connect("localhost", Port);
            if (login != null)
                Assert.True(c.Login(login, password), c.ServerError);
            return c;
        }

        public void Dispose()
        {
            if (!m_Process.HasExited)
                m_Process.Kill();
            m_Process.WaitForExit();
        }
    }

    /// <summary>
    /// The tests that use the server, and those that use Settings (settings.symenia beside the
    /// running program, here the test host), run one at a time.
    /// </summary>
    [CollectionDefinition("server", DisableParallelization = true)]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
