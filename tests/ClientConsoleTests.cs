/*
 * Runs the SYMENIA console client's commands end to end. Run calls its non-public static Main by
 * reflection and captures what it prints, and the tests look for the "Done.", "Success." or
 * failure text in that output. Each test gets fresh settings, a connection from the shared server
 * fixture and a uniquely named project folder. AddProject writes the given files there and runs
 * ADDPROJECT, so later commands act on files already under source control. Dialogs answers the
 * dialogs the commands open, and results are checked on the server through the connection and the
 * ClientUtilitiesTests helpers.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SybeLix;
using SybeLix.Client;
using SybeLix.Client.Forms;
using SybeLix.Metadata;
using Xunit;

namespace SYMENIA.Tests
{
    /// <summary>
    /// The console client's commands, each through its Main as a run of the program gets them
    /// (every argument wrapped in quotes), against the running server; its dialogs are answered
    /// by the tests.
    /// </summary>
    [Collection("server")]
    public class ClientConsoleTests : IDisposable
    {
        private readonly Settings s;
        private readonly Client c;
        private readonly string m_Folder;
        private readonly string m_Project;

        public ClientConsoleTests(ServerFixture server)
        {
            s = SettingsTests.FreshSettings();
            c = server.Connect();
            // a project folder written as the editor hands it on: the project name after a backslash
            string parent = ClientUtilitiesTests.LocalFolder();
            // Eight hex digits of a new GUID keep each test's project name, and so its server
            // project, apart from other runs against the same server.
            m_Project = "Console" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The folder ends in a backslash and Local appends names straight onto it, e.g. parent
            // P and project Console1a2b3c4d give P\Console1a2b3c4d\main.cpp.
            m_Folder = parent + "\\" + m_Project + "\\";
            Directory.CreateDirectory(Path.Combine(parent, m_Project));
        }

        public void Dispose()
        {
            c.Disconnect();
        }

        private string Local(string name) => m_Folder + name;

        /// <summary>Runs the console client's Main with the arguments, each wrapped in quotes; returns what it printed.</summary>
        internal static string Run(params string[] args)
        {
            // The finally restores the original writer even when Main throws; otherwise later
            // output would keep going into this StringWriter.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // Invoke wraps any exception from Main in a TargetInvocationException, which
                // reaches the test after the console is restored.
                typeof(SYMENIA_ClientConsole.ClientConsole).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { args.Select(a => "\"" + a + "\"").ToArray() });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>ADDPROJECT of the test's folder, with its files.</summary>
        private ProjectMetadata AddProject(params string[] files)
        {
            foreach (string file in files)
                File.WriteAllText(Local(file), "content of " + file);
            // The project dialog is answered with its defaults. The .sln path is never written to
            // disk here; ADDPROJECT only receives it together with the schema name.
            using (new Dialogs().Answer<frmNewProject>())
                Assert.Contains("Done.", Run("ADDPROJECT", Local(m_Project + ".sln"), "Visual C++ .NET"));
            ProjectMetadata[] projects = null;
            Assert.True(c.GetProjects(ref projects));
            // Single fails the test unless exactly one server project carries this test's name.
            return projects.Single(p => p.Name == m_Project);
        }

        private FileMetadata ServerFile(ProjectMetadata pm, string name) => ClientUtilitiesTests.ServerFile(c, pm, name);

        private string Latest(FileMetadata fm) => ClientUtilitiesTests.Latest(c, fm);

        [Fact]
        public void UsageForNoArgumentsOrAWrongCount()
        {
            // The real executable is started with an empty argument string, so its usage text is
            // read from standard output; ReadToEnd comes before WaitForExit so the process cannot
            // stall on a full output pipe.
            var p = ServerFixture.Mono(AppDomain.CurrentDomain.BaseDirectory, "SYMENIA_ClientConsole.exe", "");
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Contains("Usage: SYMENIA_ClientConsole.exe", output);
            Assert.Contains("\"CHECKINALL\" \"binding file\"", output);

            // CHECKOUT with only the folder is one argument short, and an unknown command also
            // leads to the usage text.
            Assert.Contains("Usage:", Run("CHECKOUT", m_Folder));
            Assert.Contains("Usage:", Run("NOSUCHCOMMAND"));
        }

        [Fact]
        public void About()
        {
            bool shown = false;
            // The about dialog must hold exactly one Label whose text starts with SYMENIA; shown
            // stays false if the dialog never opens.
            using (new Dialogs().Answer<frmAbout>(f => shown = f.Controls.OfType<Label>().Single().Text.StartsWith("SYMENIA")))
                Assert.Contains("Done.", Run("ABOUT"));
            Assert.True(shown);
        }

        [Fact]
        public void AddProjectAndFile()
        {
            ProjectMetadata pm = AddProject("main.cpp");
            // The binding keeps m_Folder exactly, trailing backslash included.
            Assert.Equal(m_Folder, s.GetProjectBinding(c.Server, pm.Id).LocalPath);
            Assert.Equal("content of main.cpp", Latest(ServerFile(pm, "main.cpp")));

            File.WriteAllText(Local("extra.h"), "extra");
            string output = Run("ADDFILE", m_Folder, Local("extra.h"));
            Assert.Contains("Success.", output);
            Assert.Equal("extra", Latest(ServerFile(pm, "extra.h")));
            Assert.Contains("Failed: File extra.h already found", Run("ADDFILE", m_Folder, Local("extra.h")));
        }

        [Fact]
        public void CheckOutInUndoAndGetLatest()
        {
            ProjectMetadata pm = AddProject("a.cpp", "b.cpp");
            // After CHECKINALL with the comment first, the local files are read-only and b.cpp has
            // EditorId -1, the value the test expects for a file no one has out.
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "first"))
                Assert.Contains("Success.", Run("CHECKINALL", Local(m_Project + ".sln")));
            Assert.True(FileUtilities.GetReadonly(Local("a.cpp")));
            Assert.Equal(-1, ServerFile(pm, "b.cpp").EditorId);

            // The message box is answered No, and a.cpp still ends up checked out and writable.
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.No))
                Assert.Contains("Success.", Run("CHECKOUT", m_Folder, Local("a.cpp")));
            Assert.False(FileUtilities.GetReadonly(Local("a.cpp")));
            File.WriteAllText(Local("a.cpp"), "changed");
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "second"))
                Assert.Contains("Success.", Run("CHECKIN", m_Folder, Local("a.cpp")));
            FileMetadata a = ServerFile(pm, "a.cpp");
            Assert.Equal("changed", Latest(a));
            VersionMetadata[] versions = null;
            // The first entry returned carries the CHECKIN comment as its label.
            Assert.True(c.GetVersions(a.Id, 1, ref versions));
            Assert.Equal("second", versions[0].Label);

            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.No))
                Run("CHECKOUT", m_Folder, Local("b.cpp"));
            File.WriteAllText(Local("b.cpp"), "scratch");
            // Answered Yes, UNCHECKOUT replaces the local scratch text with the server's content,
            // sets the file read-only and clears its editor.
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes))
                Assert.Contains("Success.", Run("UNCHECKOUT", m_Folder, Local("b.cpp")));
            Assert.Equal("content of b.cpp", File.ReadAllText(Local("b.cpp")));
            Assert.True(FileUtilities.GetReadonly(Local("b.cpp")));
            Assert.Equal(-1, ServerFile(pm, "b.cpp").EditorId);

            // With a.cpp gone locally, GETLATEST must write the latest server version, changed,
            // back as a read-only file.
            File.Delete(Local("a.cpp"));
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes))
                Assert.Contains("Success.", Run("GETLATEST", m_Folder, Local("a.cpp")));
            Assert.Equal("changed", File.ReadAllText(Local("a.cpp")));
            Assert.True(FileUtilities.GetReadonly(Local("a.cpp")));

            // A path that was never added yields this message rather than an error.
            Assert.Contains("No such file in source control.", Run("GETLATEST", m_Folder, Local("none.cpp")));
        }

        [Fact]
        public void CompareLocal()
        {
            AddProject("c.cpp");
            File.WriteAllText(Local("c.cpp"), "local\n");
            // CompareCommand now names the compare program, which writes its diff to the returned
            // file; WaitForFile polls because the program can finish after COMPARELOCAL returns.
            string output = ClientUtilitiesTests.CompareThroughStandIn(s);
            Assert.Contains("Success.", Run("COMPARELOCAL", m_Folder, Local("c.cpp")));
            string diff = ClientUtilitiesTests.WaitForFile(output);
            // In the unified diff the server's text is on the minus side and the local file on the
            // plus side.
            Assert.Contains("-content of c.cpp", diff);
            Assert.Contains("+local", diff);
        }

        [Fact]
        public void LabelProject()
        {
            ProjectMetadata pm = AddProject("l.cpp");
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "in"))
                Run("CHECKINALL", Local(m_Project + ".sln"));
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "release"))
                Assert.Contains("Success.", Run("LABELPROJECT", Local(m_Project + ".sln")));
            ProjectVersionMetadata[] versions = null;
            // After a single LABELPROJECT the project must have exactly one version, labelled
            // release.
            Assert.True(c.GetProjectVersions(pm.Id, 5, ref versions));
            Assert.Equal("release", versions.Single().Label);
        }
    }
}
