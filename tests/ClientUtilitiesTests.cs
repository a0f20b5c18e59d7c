using System;
using System.IO;
using System.Linq;
using System.Text;
using SybeLix;
using SybeLix.Client;
using SybeLix.Client.Forms;
using SybeLix.Metadata;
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
            string folder = Path.GetDirectoryName(SQLiteNETTests.TempFile("x"));
            foreach (string file in files)
            {
                string path = Path.Combine(folder, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "content of " + file);
            }
            return folder;
        }

        private ProjectMetadata ProjectNamed(string name)
        {
            ProjectMetadata[] projects = null;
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
            using (new Dialogs().Answer<frmNewProject>(f =>
            {
                f.ProjectName = name;
                f.LocalPath = local;
                f.SchemaId = s.GetSchema("Visual C++ .NET").Id;
            }))
                Assert.True(cu.NewArbitraryProject(s, c, ref failed));
            Assert.Empty(failed);
            return ProjectNamed(name);
        }

        [Fact]
        public void NewProjectsAndBinding()
        {
            string local = LocalFolder("main.cpp", "sub/util.h", "notes.md", "bin/skip.cpp");
            ProjectMetadata pm = NewProject("Native", local);
            Assert.Equal(new[] { "main.cpp", "sub\\util.h" }, ServerFiles(pm));
            ProjectBinding pb = s.GetProjectBinding(c.Server, pm.Id);
            Assert.Equal(s.GetSchema("Visual C++ .NET").Id, pb.SchemaId);
            Assert.Equal(Path.GetFullPath(local + "/"), Path.GetFullPath(pb.LocalPath));

            // a named project: the name cannot be changed in the dialog
            string other = LocalFolder("a.cpp");
            string[] failed = null;
            bool readonlyName = false;
            using (new Dialogs().Answer<frmNewProject>(f =>
            {
                readonlyName = f.ReadonlyName;
                f.SchemaId = s.GetSchema("Visual C++ .NET").Id;
            }))
                Assert.True(cu.NewArbitraryProject(s, c, "Named", other, ref failed));
            Assert.True(readonlyName);
            Assert.Equal(new[] { "a.cpp" }, ServerFiles(ProjectNamed("Named")));

            // a new binding
            string moved = LocalFolder();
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

        private FileMetadata ServerFile(ProjectMetadata pm, string fullPath)
        {
            FileMetadata file = null;
            Assert.True(c.FindFile(pm.Id, fullPath, ref file), c.ServerError);
            return file;
        }

        private string Latest(FileMetadata fm)
        {
            byte[] content = null;
            Assert.True(c.GetLatestVersion(fm.Id, ref content), c.ServerError);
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
            using (new Dialogs().AnswerFiles(Path.Combine(local, "extra.cpp")))
                Assert.True(cu.AddArbitraryFilesToFolder(root, ref failed, s, c));
            Assert.Empty(failed);
            Assert.Equal(new[] { "extra.cpp", "main.cpp", "sub\\util.h" }, ServerFiles(pm));

            // the files stay checked out by the user who added them, until checked in
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "first"))
                Assert.True(cu.CheckInFolder(root, ref failed, s, c));
            Assert.Empty(failed);
            string mainPath = Path.Combine(local, "main.cpp"), utilPath = Path.Combine(local, "sub", "util.h");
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
            Assert.True(cu.UnCheckOut(main, true, s, c));
            Assert.Equal("changed", File.ReadAllText(mainPath));
            Assert.True(FileUtilities.GetReadonly(mainPath));

            // the latest version of a file that is not there locally
            File.Delete(mainPath);
            Assert.True(cu.GetLatestVersion(main, s, c));
            Assert.Equal("changed", File.ReadAllText(mainPath));
            Assert.True(FileUtilities.GetReadonly(mainPath));

            // a folder: out, undone, then its latest versions
            FolderMetadata sub = Subfolder(pm, "sub");
            using (new Dialogs().Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.No))
                Assert.True(cu.CheckOutFolder(sub, ref failed, s, c));
            Assert.False(FileUtilities.GetReadonly(utilPath));
            Assert.Equal("root", ServerFile(pm, "sub\\util.h").Editor);
            File.WriteAllText(utilPath, "scratch");
            using (new Dialogs().Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.No))
                Assert.True(cu.UnCheckOutFolder(sub, ref failed, s, c));
            Assert.True(FileUtilities.GetReadonly(utilPath));
            Assert.Equal(-1, ServerFile(pm, "sub\\util.h").EditorId);
            using (new Dialogs().Answer<frmMessageBox>(null, System.Windows.Forms.DialogResult.Yes))
                Assert.True(cu.GetLatestVersionFolder(root, ref failed, s, c));
            Assert.Equal("content of sub/util.h", File.ReadAllText(utilPath));
        }
    }
}
