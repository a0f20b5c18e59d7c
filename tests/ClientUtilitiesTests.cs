/*
 * Exercises ClientUtilities, the client's operations, against the shared running server. Each test
 * gets fresh Settings, a connected Client and a project built from files written into a temp
 * folder. Dialogs answers the forms the operations open and records any message text in Messages,
 * so no user is needed. Results are checked both on the server, through the Client's queries and
 * the ServerFiles, ServerFile and Latest helpers, and on disk, through file contents and read-only
 * flags. Several helpers are internal static so ClientConsoleTests can reuse them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SybeLix;
using SybeLix.Client;
using SybeLix.Client.Forms;
using SybeLix.Metadata;
using Microsoft.Win32;
using SybeLix.Security;
using Xunit;

namespace SYMENIA.Tests
{
    /// <summary>
    /// The clients' jobs through ClientUtilities against the running server, with a new settings
    /// file; the dialogs are answered by the tests.
    /// </summary>
    [Collection("server")]
    public class ClientUtilitiesTests : IDisposable
    {
        private readonly Settings s;
        private readonly Client c;
        private readonly ClientUtilities cu = new ClientUtilities();

        public ClientUtilitiesTests(ServerFixture server)
        {
            s = SettingsTests.FreshSettings();
            c = server.Connect();
        }

        public void Dispose()
        {
            c.Disconnect();
        }

        internal static string LocalFolder(params string[] files)
        {
            // The folder is the directory SQLiteNETTests.TempFile would put x in. Each file holds
            // "content of " plus its relative name, which later asserts compare against; with no
            // names only the folder is returned.
            string folder = Path.GetDirectoryName(SQLiteNETTests.TempFile("x"));
            foreach (string file in files)
            {
                string path = Path.Combine(folder, file);
                // Subdirectories such as sub/ are created before their files are written.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "content of " + file);
            }
            return folder;
        }

        private ProjectMetadata ProjectNamed(string name)
        {
            ProjectMetadata[] projects = null;
            // c.ServerError is the assert's message, so a refused request shows the server's
            // reason.
            Assert.True(c.GetProjects(ref projects), c.ServerError);
            return projects.Single(p => p.Name == name);
        }

        private string[] ServerFiles(ProjectMetadata pm)
        {
            FileMetadata[] files = null;
            Assert.True(c.GetFolderFiles(pm.RootFolderId, true, ref files), c.ServerError);
            return files.Select(f => f.FullPath).OrderBy(x => x).ToArray();
        }

        /// <summary>A project of the given local files, made by NewArbitraryProject.</summary>
        private ProjectMetadata NewProject(string name, string local)
        {
            string[] failed = null;
            // NewArbitraryProject reads name, folder and schema from the dialog after this answer
            // fills them in.
            using (new Dialogs().Answer<frmNewProject>(f =>
            {
                f.ProjectName = name;
                f.LocalPath = local;
                f.SchemaId = s.GetSchema("Visual C++ .NET").Id;
            }))
                Assert.True(cu.NewArbitraryProject(s, c, ref failed));
            // failed lists any files that could not be added; here it must be empty.
            Assert.Empty(failed);
            return ProjectNamed(name);
        }

        [Fact]
        public void NewProjectsAndBinding()
        {
            string local = LocalFolder("main.cpp", "sub/util.h", "notes.md", "bin/skip.cpp");
            ProjectMetadata pm = NewProject("Native", local);
            // notes.md and the file under bin are expected to be left out of the new project.
            Assert.Equal(new[] { "main.cpp", "sub\\util.h" }, ServerFiles(pm));
            ProjectBinding pb = s.GetProjectBinding(c.Server, pm.Id);
            Assert.Equal(s.GetSchema("Visual C++ .NET").Id, pb.SchemaId);
            // A slash is appended and both paths pass through GetFullPath, so separator style and
            // a trailing separator on the binding do not matter.
            Assert.Equal(Path.GetFullPath(local + "/"), Path.GetFullPath(pb.LocalPath));

            // a named project: the name cannot be changed in the dialog
            string other = LocalFolder("a.cpp");
            string[] failed = null;
            bool readonlyName = false;
            using (new Dialogs().Answer<frmNewProject>(f =>
            {
                // The project name passed to NewArbitraryProject below must show as read-only in
                // the dialog.
                readonlyName = f.ReadonlyName;
                f.SchemaId = s.GetSchema("Visual C++ .NET").Id;
            }))
                Assert.True(cu.NewArbitraryProject(s, c, "Named", other, ref failed));
            Assert.True(readonlyName);
            Assert.Equal(new[] { "a.cpp" }, ServerFiles(ProjectNamed("Named")));

            // a new binding
            string moved = LocalFolder();
            // The binding dialog gets the new folder, and the binding in Settings must follow it.
            using (new Dialogs().Answer<frmProjectBinding>(f => f.LocalPath = moved))
                Assert.True(cu.RebindProject(pm, s, c));
            Assert.Equal(Path.GetFullPath(moved + "/"), Path.GetFullPath(s.GetProjectBinding(c.Server, pm.Id).LocalPath));
        }
    
        private FolderMetadata Root(ProjectMetadata pm)
        {
            FolderMetadata[] roots = null;
            Assert.True(c.GetRootFolders(ref roots), c.ServerError);
            return roots.Single(f => f.ProjectId == pm.Id);
        }

        private FolderMetadata Subfolder(ProjectMetadata pm, string name)
        {
            FolderMetadata[] folders = null;
            Assert.True(c.GetSubfolders(pm.Id, pm.RootFolderId, ref folders), c.ServerError);
            return folders.Single(f => f.Name == name);
        }

        private FileMetadata ServerFile(ProjectMetadata pm, string fullPath) => ServerFile(c, pm, fullPath);

        internal static FileMetadata ServerFile(Client c, ProjectMetadata pm, string fullPath)
        {
            FileMetadata file = null;
            Assert.True(c.FindFile(pm.Id, fullPath, ref file), c.ServerError);
            return file;
        }

        private string Latest(FileMetadata fm) => Latest(c, fm);

        internal static string Latest(Client c, FileMetadata fm)
        {
            byte[] content = null;
            Assert.True(c.GetLatestVersion(fm.Id, ref content), c.ServerError);
            // Content comes from the server zipped; it is unzipped and read as UTF-8.
            return Encoding.UTF8.GetString(ZipUtilities.Unzip(content));
        }

        [Fact]
        public void CheckOutAndInFilesAndFolders()
        {
            string local = LocalFolder("main.cpp", "sub/util.h");
            ProjectMetadata pm = NewProject("InAndOut", local);
            FolderMetadata root = Root(pm);
            string[] failed = null;

            File.WriteAllText(Path.Combine(local, "extra.cpp"), "extra");
            // AnswerFiles answers the file-open dialog with the given path.
            using (new Dialogs().AnswerFiles(Path.Combine(local, "extra.cpp")))
                Assert.True(cu.AddArbitraryFilesToFolder(root, ref failed, s, c));
            Assert.Empty(failed);
            // a file chosen in the bound folder is added with no warning; one chosen elsewhere is warned about
            FolderMetadata sub = Subfolder(pm, "sub");
            File.WriteAllText(Path.Combine(local, "sub", "more.h"), "more");
            using (new Dialogs().AnswerFiles(Path.Combine(local, "sub", "more.h")))
                Assert.True(cu.AddArbitraryFilesToFolder(sub, ref failed, s, c));
            string elsewhere = LocalFolder("stray.h");
            // The file from outside the bound folder raises a message box, answered No; the list
            // below shows stray.h was not added.
            using (new Dialogs().AnswerFiles(Path.Combine(elsewhere, "stray.h")).Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.No))
                Assert.True(cu.AddArbitraryFilesToFolder(sub, ref failed, s, c));
            Assert.Equal(new[] { "extra.cpp", "main.cpp", "sub\\more.h", "sub\\util.h" }, ServerFiles(pm));

            // the files stay checked out by the user who added them, until checked in
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "first"))
                Assert.True(cu.CheckInFolder(root, ref failed, s, c));
            Assert.Empty(failed);
            string mainPath = Path.Combine(local, "main.cpp"), utilPath = Path.Combine(local, "sub", "util.h");
            // Files added stay writable until CheckInFolder, which makes both read-only.
            Assert.True(FileUtilities.GetReadonly(mainPath));
            Assert.True(FileUtilities.GetReadonly(utilPath));

            // one file: out, changed, in with a comment
            FileMetadata main = ServerFile(pm, "main.cpp");
            Assert.True(cu.CheckOut(main, false, s, c));
            Assert.False(FileUtilities.GetReadonly(mainPath));
            File.WriteAllText(mainPath, "changed");
            Assert.True(cu.CheckIn(main, "second", s, c));
            Assert.True(FileUtilities.GetReadonly(mainPath));
            Assert.Equal("changed", Latest(main));
            VersionMetadata[] versions = null;
            Assert.True(c.GetVersions(main.Id, 5, ref versions));
            Assert.Equal("second", versions[0].Label);

            // undoing a check out brings back the server's content
            Assert.True(cu.CheckOut(main, false, s, c));
            File.WriteAllText(mainPath, "scratch");
            // With true, the local scratch text is replaced by the server's changed content.
            Assert.True(cu.UnCheckOut(main, true, s, c));
            Assert.Equal("changed", File.ReadAllText(mainPath));
            Assert.True(FileUtilities.GetReadonly(mainPath));

            // the latest version of a file that is not there locally
            File.Delete(mainPath);
            Assert.True(cu.GetLatestVersion(main, s, c));
            Assert.Equal("changed", File.ReadAllText(mainPath));
            Assert.True(FileUtilities.GetReadonly(mainPath));

            // a folder: out, undone, then its latest versions
            using (new Dialogs().Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.No))
                Assert.True(cu.CheckOutFolder(sub, ref failed, s, c));
            Assert.False(FileUtilities.GetReadonly(utilPath));
            // The folder check-out was answered No yet still took util.h out, with root recorded
            // as its editor.
            Assert.Equal("root", ServerFile(pm, "sub\\util.h").Editor);
            File.WriteAllText(utilPath, "scratch");
            using (new Dialogs().Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.No))
                Assert.True(cu.UnCheckOutFolder(sub, ref failed, s, c));
            Assert.True(FileUtilities.GetReadonly(utilPath));
            // -1 is the EditorId the test expects once no one has the file out.
            Assert.Equal(-1, ServerFile(pm, "sub\\util.h").EditorId);
            // Answered Yes, getting the root folder's latest versions overwrites the scratch
            // util.h with the server content.
            using (new Dialogs().Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.Yes))
                Assert.True(cu.GetLatestVersionFolder(root, ref failed, s, c));
            Assert.Equal("content of sub/util.h", File.ReadAllText(utilPath));
        }
    
        /// <summary>
        /// Waits through ServerTests.NextSecond so that the times of the steps before and after it
        /// differ.
        /// </summary>
        static void NextSecond() => ServerTests.NextSecond();

        /// <summary>A project whose files are checked in, as a user leaves it after adding them.</summary>
        private ProjectMetadata CheckedInProject(string name, string local)
        {
            ProjectMetadata pm = NewProject(name, local);
            string[] failed = null;
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "added"))
                Assert.True(cu.CheckInFolder(Root(pm), ref failed, s, c));
            Assert.Empty(failed);
            return pm;
        }

        [Fact]
        public void ArchiveFileAndFolders()
        {
            string local = LocalFolder("a.cpp", "old/b.cpp");
            ProjectMetadata pm = CheckedInProject("Tidy", local);
            FileMetadata a = ServerFile(pm, "a.cpp");
            FileMetadata archived = null;
            cu.OnFileArchived += fm => archived = fm;
            using (new Dialogs().Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.Yes))
                Assert.True(cu.AskArchiveFile(a, s, c));
            // The event must hand back the same FileMetadata object that was archived.
            Assert.Same(a, archived);
            // Archiving leaves the local file writable and takes it off the project's file list.
            Assert.False(FileUtilities.GetReadonly(Path.Combine(local, "a.cpp")));
            Assert.DoesNotContain("a.cpp", ServerFiles(pm));

            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "new"))
                Assert.True(cu.NewFolder(Root(pm), c));
            FolderMetadata old = Subfolder(pm, "old");
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "older"))
                Assert.True(cu.RenameFolder(old, c));
            Assert.Equal(new[] { "new", "older" }, new[] { Subfolder(pm, "new").Name, Subfolder(pm, "older").Name });

            // a folder name already there is refused with the server's word
            using (var d = new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "new"))
            {
                // Renaming to an existing name still returns true; the refusal shows only as
                // exactly one message.
                Assert.True(cu.RenameFolder(Subfolder(pm, "older"), c));
                Assert.Single(d.Messages);
            }

            bool deleted = false;
            cu.OnFolderDeleted += () => deleted = true;
            // Deleting older removes b.cpp, the project's last file since a.cpp was archived, so
            // the file list ends up empty.
            using (new Dialogs().Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.Yes))
                cu.DeleteFolder(Subfolder(pm, "older"), pm, s, c);
            Assert.True(deleted);
            Assert.Empty(ServerFiles(pm));
            using (var d = new Dialogs())
            {
                // With no answers given, the root folder is refused by this message alone.
                cu.DeleteFolder(Root(pm), pm, s, c);
                Assert.Equal(new[] { "Project root folders cannot be deleted." }, d.Messages);
            }
        }

        [Fact]
        public void ProjectVersions()
        {
            string local = LocalFolder("a.cpp", "sub/b.cpp");
            ProjectMetadata pm = CheckedInProject("Labelled", local);
            // The label comes a second after the check-in, and afterLabel lies a second after the
            // label and a second before the later check-in, so a lookup at afterLabel falls
            // between them.
            NextSecond();
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "release 1"))
                Assert.True(cu.AddProjectVersion(pm, c));
            NextSecond();
            DateTime afterLabel = DateTime.Now;
            NextSecond();

            FileMetadata a = ServerFile(pm, "a.cpp");
            Assert.True(cu.CheckOut(a, false, s, c));
            File.WriteAllText(Path.Combine(local, "a.cpp"), "later");
            Assert.True(cu.CheckIn(a, "later", s, c));

            ProjectVersionMetadata[] versions = null;
            Assert.True(c.GetProjectVersions(pm.Id, 5, ref versions));
            string byLabel = LocalFolder();
            // AnswerFolder answers the folder dialog with the target folder.
            using (new Dialogs().AnswerFolder(byLabel))
                Assert.True(cu.GetProjectVersion(versions.Single(v => v.Label == "release 1"), c));
            Assert.Equal("content of a.cpp", File.ReadAllText(Path.Combine(byLabel, "a.cpp")));
            Assert.Equal("content of sub/b.cpp", File.ReadAllText(Path.Combine(byLabel, "sub", "b.cpp")));

            string atTime = LocalFolder();
            // At afterLabel, a.cpp still has its first content and not the later text.
            using (new Dialogs().Answer<frmSelectDateTime>(f => f.Value = afterLabel).AnswerFolder(atTime))
                Assert.True(cu.GetProjectVersionAtTime(pm, c));
            Assert.Equal("content of a.cpp", File.ReadAllText(Path.Combine(atTime, "a.cpp")));
        }

        [Fact]
        public void FileVersions()
        {
            string local = LocalFolder("v.cpp");
            ProjectMetadata pm = CheckedInProject("History", local);
            string path = Path.Combine(local, "v.cpp");
            FileMetadata v = ServerFile(pm, "v.cpp");
            NextSecond();
            Assert.True(cu.CheckOut(v, false, s, c));
            File.WriteAllText(path, "second\n");
            Assert.True(cu.CheckIn(v, "second", s, c));
            VersionMetadata[] versions = null;
            Assert.True(c.GetVersions(v.Id, 10, ref versions));
            // Versions come back newest first, so Last is the first check-in and First is the one
            // labelled second.
            VersionMetadata first = versions.Last(), second = versions.First();

            // view: the version's text in a window
            s["ViewVersion"] = "SYMENIA";
            // With ViewVersion set to SYMENIA the version opens in a frmTextField, which the test
            // finds among the open forms and closes.
            cu.DoubleClickedVersion(first, s, c);
            var view = System.Windows.Forms.Application.OpenForms.OfType<frmTextField>().Single();
            Assert.Equal("content of v.cpp", view.Value);
            Assert.True(view.Readonly);
            view.Close();

            // get: the version written locally, the read-only flag kept
            using (new Dialogs().Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.Yes))
                Assert.True(cu.AskGetVersion(first, v, s, c));
            Assert.Equal("content of v.cpp", File.ReadAllText(path));
            Assert.True(FileUtilities.GetReadonly(path));

            // compare: the compare program is given the server's and the local text
            string output = CompareThroughStandIn(s);
            // After the get, the local file holds "content of v.cpp", so the server's second is on
            // the minus side.
            Assert.True(cu.ShowDifferencesWithLocal(v, second, s, c));
            Assert.Contains("-second", WaitForFile(output));
            Assert.Contains("+content of v.cpp", WaitForFile(output));
            // The output file is deleted so that WaitForFile cannot read the previous diff.
            File.Delete(output);
            Assert.True(cu.ShowDifferencesWithLatest(v, first, s, c));
            // In this compare the older version appears as Selected Version, and the latest text
            // second is on the plus side.
            Assert.Contains("Selected Version", WaitForFile(output));
            Assert.Contains("+second", WaitForFile(output));

            // roll back: a new latest version with the old content, written locally
            NextSecond();
            // The rollback asks two questions, and both are answered Yes.
            using (new Dialogs().Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.Yes).Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.Yes))
                Assert.True(cu.AskRollbackToVersion(first, v, s, c));
            Assert.Equal("content of v.cpp", Latest(v));

            // opened in its program (which Mono cannot start, and says so): the content is written
            // as stored, a binary file's too
            NextSecond();
            Assert.True(cu.CheckOut(v, false, s, c));
            byte[] binary = { 0xFF, 0x00, 0xC3, 0x28, 0x0A };
            File.WriteAllBytes(path, binary);
            Assert.True(cu.CheckIn(v, "binary", s, c));
            // The opened copy is written under the application's startup folder, in temp, with the
            // server file's name.
            string opened = Path.Combine(System.Windows.Forms.Application.StartupPath, "temp", "v.cpp");
            s["ViewFile"] = "ReadonlyApp";
            using (new Dialogs())
                cu.DoubleClickedFile(v, s, c);
            // The bytes must come back exactly as checked in.
            Assert.Equal(binary, File.ReadAllBytes(opened));
            Assert.True(c.GetVersions(v.Id, 10, ref versions));
            s["ViewVersion"] = "App";
            using (new Dialogs())
                cu.DoubleClickedVersion(versions.Single(x => x.Label == "binary"), s, c);
            Assert.Equal(binary, File.ReadAllBytes(opened));
        }

        /// <summary>Points CompareCommand at the compare stand-in; returns the file it writes to.</summary>
        internal static string CompareThroughStandIn(Settings s)
        {
            // The program named in CompareCommand reads COMPARE_OUTPUT to learn where to write its
            // diff.
            string output = SQLiteNETTests.TempFile("compare.txt");
            Environment.SetEnvironmentVariable("COMPARE_OUTPUT", output);
            s["CompareCommand"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "compare", "compare");
            return output;
        }

        internal static string WaitForFile(string path)
        {
            // Up to 100 checks 50 ms apart, about five seconds, until the file exists and holds a
            // @@ hunk header; the file is read after that either way.
            for (int i = 0; i < 100 && !(File.Exists(path) && File.ReadAllText(path).Contains("@@")); i++)
                System.Threading.Thread.Sleep(50);
            return File.ReadAllText(path);
        }
    
        [Fact]
        public void LoginThroughTheDialog()
        {
            // A new Client that is not connected yet, so ConnectAndLogin has to connect it first.
            var fresh = new Client();
            bool connected = false;
            cu.OnConnected += () => connected = true;
            using (var d = new Dialogs().Answer<frmLogin>(f => f.Password = "wrong"))
            {
                // With a wrong password the login fails with the server's message, while
                // OnConnected has still fired and the client ends up disconnected.
                Assert.False(cu.ConnectAndLogin(s, fresh));
                Assert.Equal(new[] { "Server error: Login information not recognized." }, d.Messages);
            }
            Assert.True(connected);
            Assert.False(fresh.Connected);

            // root with an empty password is accepted; afterwards Settings hold localhost as the
            // server and the empty password.
            using (new Dialogs().Answer<frmLogin>(f => { f.Login = "root"; f.Password = ""; }))
                Assert.True(cu.ConnectAndLogin(s, fresh));
            Assert.Equal("root", fresh.User.Login);
            Assert.Equal("localhost", s.Server);
            Assert.Equal("", s.Password);
            fresh.Disconnect();
        }

        internal static object Field(object o, string name)
        {
            // A wrong name makes GetField return null, and the GetValue call then throws.
            return o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Shows the settings dialog's tab, then clicks the button on it.</summary>
        private static void Click(frmSettings f, string tab, string button)
        {
            ((System.Windows.Forms.TabControl)Field(f, "tcSettings")).SelectedTab = (System.Windows.Forms.TabPage)Field(f, tab);
            ((System.Windows.Forms.Button)Field(f, button)).PerformClick();
        }

        [Fact]
        public void SettingsDialog()
        {
            // a product whose external tools the dialog edits, in the registry that Mono keeps
            const string product = @"Software\Microsoft\VCSExpress";
            // The 8.0 External Tools key gives the dialog a product to list; the finally deletes
            // the whole product tree again.
            Registry.CurrentUser.CreateSubKey(product + @"\8.0\External Tools").Close();
            try
            {
                using (new Dialogs()
                    .Answer<frmSettings>(f =>
                    {
                        // The new-schema and new-family buttons open the text entry and frmFamily
                        // answered below. Selecting product index 1 and checking cbShowAddFile
                        // together lead to the external tool checked later.
                        Click(f, "tpSchemas", "btnNewSchema");
                        Click(f, "tpFamilies", "btnNewFamily");
                        ((System.Windows.Forms.ListBox)Field(f, "lbVisualStudioProducts")).SelectedIndex = 1;
                        ((System.Windows.Forms.CheckBox)Field(f, "cbShowAddFile")).Checked = true;
                    })
                    .Answer<frmSimpleTextEntry>(f => f.Value = "Mine")
                    .Answer<frmFamily>(f => { f.Description = "Pages"; f.Extension = ".page"; }))
                    new frmSettings(s).ShowDialog();
                Assert.NotNull(s.GetSchema("Mine"));
                Assert.Contains(s.GetFamilies(), f => f.Name == "Pages" && f.Extension == ".page");
                // The tool is read back through VisualStudioRegistry under its name.
                var tool = new VisualStudioRegistry().VCSExpress.ExternalTools["Add file to SYMENIA"];
                Assert.NotNull(tool);

                // Cancel drops what the dialog changed in Settings
                using (new Dialogs()
                    .Answer<frmSettings>(f => Click(f, "tpSchemas", "btnNewSchema"), System.Windows.Forms.DialogResult.Cancel)
                    .Answer<frmSimpleTextEntry>(f => f.Value = "Dropped"))
                    new frmSettings(s).ShowDialog();
                Assert.Null(s.GetSchema("Dropped"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(product);
            }
        }

        [Fact]
        public void NewSettingsAreInTheirTrial()
        {
            var trial = new TrialSecurity(s);
            Assert.False(trial.ValidRegistration());
            // Fresh settings start the trial today, so all TrialLength days are left; a second
            // TrialSecurity reads the stored start and gives the same.
            Assert.Equal(Constants.TrialLength, trial.TrialExpiration());
            Assert.Equal(Constants.TrialLength, new TrialSecurity(s).TrialExpiration());

            s["RegistrationName"] = "Someone";
            // This code does not match the encrypted name, so the registration stays invalid and
            // the reminders below still count.
            s["RegistrationCode"] = "0123456789abcdef";
            Assert.False(trial.ValidRegistration());

            // every NagInterval-th operation reminds the user of the trial
            using (var d = new Dialogs())
            {
                // After NagInterval calls the count is a multiple of NagInterval exactly once, so
                // there is one reminder showing the days left.
                for (int i = 0; i < TrialSecurity.NagInterval; i++)
                    trial.IncrementNag();
                Assert.Single(d.Messages);
                Assert.Contains(Constants.TrialLength + " days of the", d.Messages[0]);
            }

            // a start that was altered ends the trial
            s["TrialStart"] = DateTime.Today.AddDays(5).ToString("yyyyMMdd");
            // The stored TrialCheck was made for today's start, so the moved start no longer
            // matches it and -1 comes back.
            Assert.Equal(-1, trial.TrialExpiration());
        }
    }
}
