/*
 * Drives a live server through the shared ServerFixture. Because the class belongs to the "server"
 * collection, all of its tests use one server and one database and run one at a time. Most tests
 * log in as root through Client, make a project under their own name with NewProject, and assert
 * both the bool result and the ServerError text. Raw and Request skip Client to send hand-built
 * packets when a test needs exact control over BEGIN, ROLLBACK or DISCONNECT. Tests that compare
 * versions wait with NextSecond, because timestamps count only whole seconds.
 */
using System;
using System.Linq;
using System.Text;
using SybeLix;
using SybeLix.Client;
using SybeLix.Metadata;
using Xunit;

namespace SYMENIA.Tests
{
    [Collection("server")]
    public class ServerTests
    {
        /// <summary>
        /// The fixture is shared, so users, projects and files made by one test are still present
        /// in the next.
        /// </summary>
        private readonly ServerFixture m_Server;

        public ServerTests(ServerFixture server)
        {
            m_Server = server;
        }

        [Fact]
        public void StartGreetsAndKeepsAlive()
        {
            // The fixture read this port from the first line the new server printed.
            Assert.Equal(34413, m_Server.Port);
            // Passing null skips login, leaving a connection that has only been greeted.
            Client c = m_Server.Connect(null);
            // Server holds the id sent on connect: 36 characters of hex digits and dashes, the
            // shape of a GUID string.
            Assert.Matches("^[0-9a-f-]{36}$", c.Server);
            c.SendKeepAlive();
            // A request that needs a user fails before login and sets ServerError.
            Assert.False(c.BeginTransaction());
            Assert.Equal("User not logged in.", c.ServerError);
            c.Disconnect();
        }

        [Fact]
        public void Users()
        {
            Assert.False(m_Server.Connect(null).Login("root", "wrong"));
            Client root = m_Server.Connect();
            // The root account of the new database is an administrator.
            Assert.Equal(1, root.User.Administrator);

            Assert.True(root.AddUser("ann", "secret", 0), root.ServerError);
            // An empty login is refused.
            Assert.False(root.AddUser("", "x", 0));
            UserMetadata[] users = null;
            Assert.True(root.GetUsers(ref users));
            UserMetadata ann = users.Single(u => u.Login == "ann");
            // GetUsers returns a stored password that differs from the one given.
            Assert.NotEqual("secret", ann.Password);

            Client annClient = m_Server.Connect("ann", "secret");
            // A user without Administrator set is refused the user list.
            Assert.False(annClient.GetUsers(ref users));
            Assert.StartsWith("Access denied.", annClient.ServerError);

            // Changing the login and password makes the old pair fail at once.
            Assert.True(root.UpdateUser(ann.Id, "ann2", "other", 0), root.ServerError);
            Assert.False(m_Server.Connect(null).Login("ann", "secret"));
            m_Server.Connect("ann2", "other").Disconnect();

            // Root cannot delete its own account.
            Assert.False(root.DeleteUser(root.User.Id));
            Assert.True(root.DeleteUser(ann.Id), root.ServerError);
            Assert.False(m_Server.Connect(null).Login("ann2", "other"));
            root.Disconnect();
        }
    
        // versions are told apart by their timestamps, which count whole seconds
        internal static void NextSecond() => System.Threading.Thread.Sleep(1100);

        /// <summary>
        /// Content zips UTF-8 text for sending, and Text reverses it, so asserts compare plain
        /// strings.
        /// </summary>
        static byte[] Content(string text) => ZipUtilities.Zip(Encoding.UTF8.GetBytes(text));
        static string Text(byte[] content) => Encoding.UTF8.GetString(ZipUtilities.Unzip(content));

        /// <summary>
        /// The id comes back through the ref argument; if the call fails, the assert fails with
        /// ServerError as its message.
        /// </summary>
        static int NewProject(Client c, string name)
        {
            int id = -1;
            Assert.True(c.AddProject(name, ref id), c.ServerError);
            return id;
        }

        static ProjectMetadata Project(Client c, int id)
        {
            ProjectMetadata pm = null;
            Assert.True(c.GetProjectInfo(id, ref pm), c.ServerError);
            return pm;
        }

        /// <summary>
        /// With deep set, files in subfolders are listed too, as Files shows.
        /// </summary>
        static FileMetadata[] FolderFiles(Client c, int folderId, bool deep = false)
        {
            FileMetadata[] files = null;
            Assert.True(c.GetFolderFiles(folderId, deep, ref files), c.ServerError);
            return files;
        }

        /// <summary>A logged-in connection that sends requests one by one, as Client does.</summary>
        static Connection Raw(ServerFixture server)
        {
            var conn = new Connection();
            conn.Connect("localhost", server.Port);
            // The server greets first, and that packet must be popped before LOGIN, or Request
            // would take it as the reply.
            conn.WaitForPacket(1);
            conn.PopPacket();
            var login = new Packet("LOGIN");
            login.Append("root");
            login.Append(new SybeLix.Security.BlowFish("BLOWFISH_KEY_PLACEHOLDER").encrypt(" "));
            Assert.Equal("ACK", Request(conn, login).Name);
            return conn;
        }

        /// <summary>
        /// Sends one packet and waits for exactly one reply, so it suits only requests that are
        /// answered at once; inside a transaction, requests that get no reply yet go out through
        /// Send alone.
        /// </summary>
        static Packet Request(Connection conn, Packet p)
        {
            conn.Send(p);
            conn.WaitForPacket(1);
            return conn.PopPacket();
        }

        [Fact]
        public void DisconnectRequestClosesTheConnection()
        {
            Connection conn = Raw(m_Server);
            conn.Send(new Packet("DISCONNECT"));
            // After DISCONNECT the server closes the socket, so waiting for a reply throws and
            // Connected turns false.
            var ex = Assert.Throws<Exception>(() => conn.WaitForPacket(1));
            Assert.Equal("Socket unexpectedly closed.", ex.Message);
            Assert.False(conn.Connected);
        }

        [Fact]
        public void Transactions()
        {
            Client c = m_Server.Connect();
            int projectId = NewProject(c, "Transactions");
            int root = Project(c, projectId).RootFolderId;

            // AddFiles sends its requests inside BEGIN/COMMIT; COMMIT answers them in order
            bool[] added = c.AddFiles(projectId, root, new[] { "a.txt", "a.txt", "b.txt" },
                new[] { Content("a"), Content("again"), Content("b") }, 0, 3, false);
            // Each file gets its own result: the second a.txt fails, its message sits in
            // ServerErrors at the same index, and the other two still succeed.
            Assert.Equal(new[] { true, false, true }, added);
            Assert.Contains("a.txt already found", c.ServerErrors[1]);
            // After that call only two files exist.
            Assert.Equal(new[] { "a.txt", "b.txt" }, FolderFiles(c, root).Select(f => f.Name).ToArray());

            // a request that fails on the server (a folder gone) is answered with the failure; in a
            // transaction it rolls back all, and COMMIT answers with that alone
            Assert.False(c.AddFile(projectId, -7, "c.txt", Content("c"), false));
            Assert.NotEqual("", c.ServerError);
            // Both adds into folder -7 fail, and ServerError holds only the rollback message, not
            // one per file.
            Assert.Equal(new[] { false, false }, c.AddFiles(projectId, -7, new[] { "c.txt", "d.txt" },
                new[] { Content("c"), Content("d") }, 0, 2, false));
            Assert.StartsWith("The transaction was rolled back: ", c.ServerError);

            // ROLLBACK drops what was held; a second BEGIN is refused
            Connection conn = Raw(m_Server);
            // After BEGIN is acknowledged, ADDPROJECT is held and gets no reply yet, so it goes
            // out through Send without a wait.
            Assert.Equal("ACK", Request(conn, new Packet("BEGIN")).Name);
            var add = new Packet("ADDPROJECT");
            add.Append("Rolled back");
            conn.Send(add);
            Packet second = Request(conn, new Packet("BEGIN"));
            // A second BEGIN while a transaction is open is answered with ERROR.
            Assert.Equal("ERROR", second.Name);
            Assert.Equal("ACK", Request(conn, new Packet("ROLLBACK")).Name);
            // With no transaction open, ROLLBACK is refused.
            Assert.Equal("ERROR", Request(conn, new Packet("ROLLBACK")).Name);
            ProjectMetadata[] projects = null;
            Assert.True(c.GetProjects(ref projects));
            // The held ADDPROJECT never took effect.
            Assert.DoesNotContain(projects, p => p.Name == "Rolled back");
            conn.Disconnect();
        }

        [Fact]
        public void Projects()
        {
            Client c = m_Server.Connect();
            int id = NewProject(c, "Alpha");
            int dummy = 0;
            // Project names must be unique.
            Assert.False(c.AddProject("Alpha", ref dummy));
            Assert.Equal("Project Alpha already exists.", c.ServerError);
            Assert.True(c.RenameProject(id, "Beta"), c.ServerError);
            // Renaming a project to the name it already has also fails.
            Assert.False(c.RenameProject(id, "Beta"));

            ProjectMetadata pm = Project(c, id);
            Assert.Equal("Beta", pm.Name);
            Assert.Equal("root", pm.Creator);
            ProjectMetadata[] projects = null;
            Assert.True(c.GetProjects(ref projects));
            Assert.Contains(projects, p => p.Id == id && p.Name == "Beta");
            FolderMetadata[] roots = null;
            Assert.True(c.GetRootFolders(ref roots));
            // Every project has a root folder, which GetRootFolders lists together with its
            // project id.
            Assert.Contains(roots, f => f.Id == pm.RootFolderId && f.ProjectId == id);

            Assert.True(c.ArchiveProject(id), c.ServerError);
            // An archived project can no longer be fetched, and archiving it again fails.
            Assert.False(c.GetProjectInfo(id, ref pm));
            Assert.Equal("Bad project id.", c.ServerError);
            Assert.False(c.ArchiveProject(id));
        }

        [Fact]
        public void ProjectVersions()
        {
            Client c = m_Server.Connect();
            int id = NewProject(c, "Versioned");
            int root = Project(c, id).RootFolderId;
            Assert.True(c.AddFile(id, root, "v.txt", Content("one"), false), c.ServerError);
            FileMetadata file = FolderFiles(c, root)[0];
            // a new file stays checked out by the user who added it
            Assert.False(c.AddProjectVersion(id, "v1"));
            Assert.Equal("Cannot label a project version when some files are checked out.", c.ServerError);
            // The waits put v1, the afterV1 moment and v2 in three different seconds.
            NextSecond();
            Assert.True(c.CheckIn(file.Id, "first", Content("one")), c.ServerError);
            Assert.True(c.AddProjectVersion(id, "v1"), c.ServerError);
            NextSecond();
            // afterV1 is local time as fourteen digits, year through second, taken between the v1
            // and v2 labels.
            string afterV1 = DateTime.Now.ToString("yyyyMMddHHmmss");
            NextSecond();

            byte[] content = null;
            Assert.True(c.CheckOut(file.Id, ref content), c.ServerError);
            Assert.True(c.CheckIn(file.Id, "second", Content("two")), c.ServerError);
            Assert.True(c.AddProjectVersion(id, "v2"), c.ServerError);

            ProjectVersionMetadata[] versions = null;
            Assert.True(c.GetProjectVersions(id, 10, ref versions), c.ServerError);
            // Labels come back newest first.
            Assert.Equal(new[] { "v2", "v1" }, versions.Select(v => v.Label).ToArray());

            VersionMetadata[] atV1 = null;
            Assert.True(c.GetProjectVersion(versions[1].Id, ref atV1), c.ServerError);
            byte[] old = null;
            // The v1 snapshot holds one version, and its content is "one".
            Assert.True(c.GetVersion(atV1.Single().Id, ref old), c.ServerError);
            Assert.Equal("one", Text(old));

            VersionMetadata[] dated = null;
            // Asking for the project at afterV1 gives the same content as label v1.
            Assert.True(c.GetProjectVersionAtTime(id, afterV1, ref dated), c.ServerError);
            Assert.True(c.GetVersion(dated.Single().Id, ref old));
            Assert.Equal("one", Text(old));

            string[] labels = null;
            // The first eight digits are the date alone, and asking for labels since that day
            // includes v2.
            Assert.True(c.GetLabelsSince(id, afterV1.Substring(0, 8), ref labels), c.ServerError);
            Assert.Contains(labels, l => l.Contains("v2"));
            // Unknown project version and project ids fail.
            Assert.False(c.GetProjectVersion(-5, ref atV1));
            Assert.False(c.GetProjectVersions(-5, 10, ref versions));
        }

        [Fact]
        public void Folders()
        {
            Client c = m_Server.Connect();
            int id = NewProject(c, "Folders");
            int root = Project(c, id).RootFolderId;
            Assert.True(c.AddFolder(id, root, "src"), c.ServerError);
            // A folder name that already exists in the same parent is refused.
            Assert.False(c.AddFolder(id, root, "src"));
            Assert.True(c.AddFolder(id, root, "docs"), c.ServerError);

            FolderMetadata[] subs = null;
            Assert.True(c.GetSubfolders(id, root, ref subs), c.ServerError);
            // Subfolders come back sorted by name, so docs is at index 0 and src at index 1.
            Assert.Equal(new[] { "docs", "src" }, subs.Select(f => f.Name).ToArray());
            int src = subs[1].Id, docs = subs[0].Id;

            int forced = -1;
            // ForcePath makes each missing folder along a backslash path and returns the id of the
            // last one; a second call finds that same folder instead of making new ones.
            Assert.True(c.ForcePath(id, "src\\lib\\deep", ref forced), c.ServerError);
            int again = -1;
            Assert.True(c.ForcePath(id, "src\\lib\\deep", ref again));
            Assert.Equal(forced, again);
            Assert.True(c.AddFile(id, forced, "x.txt", Content("x"), false), c.ServerError);
            int x = FolderFiles(c, forced)[0].Id;

            Assert.True(c.RenameFolder(docs, "manual"), c.ServerError);
            // docs, now named manual, moves under src, so src holds lib and manual, and FullPath
            // joins the names below the root with backslashes.
            Assert.True(c.MoveFolder(docs, src), c.ServerError);
            Assert.True(c.GetSubfolders(id, src, ref subs));
            Assert.Equal(new[] { "lib", "manual" }, subs.Select(f => f.Name).ToArray());
            Assert.Equal("src\\lib", subs[0].FullPath);
            // Moving a folder into a missing folder fails.
            Assert.False(c.MoveFolder(docs, -7));
            // lib, holding deep and x.txt, moves under manual, so the path of x.txt becomes
            // src\manual\lib\deep\x.txt.
            Assert.True(c.MoveFolder(subs[0].Id, docs), c.ServerError);

            // the file archived with its nested folder comes back at the path its last move gave it
            Assert.True(c.DeleteFolder(id, src), c.ServerError);
            // Deleting src takes everything below it, so the root has no subfolders left and a
            // second delete fails.
            Assert.True(c.GetSubfolders(id, root, ref subs));
            Assert.Empty(subs);
            Assert.False(c.DeleteFolder(id, src));
            // Restoring x.txt brings back its folders, and FindFile finds it at the path set by
            // the last moves.
            Assert.True(c.RestoreFile(x), c.ServerError);
            FileMetadata back = null;
            Assert.True(c.FindFile(id, "src\\manual\\lib\\deep\\x.txt", ref back), c.ServerError);
            Assert.Equal(x, back.Id);
        }

        [Fact]
        public void Files()
        {
            Client c = m_Server.Connect();
            int id = NewProject(c, "Files");
            int root = Project(c, id).RootFolderId;
            Assert.True(c.AddFolder(id, root, "sub"));
            FolderMetadata[] subs = null;
            c.GetSubfolders(id, root, ref subs);
            int sub = subs[0].Id;

            Assert.True(c.AddFile(id, root, "a.txt", Content("a"), false), c.ServerError);
            // Folder id -1 with the last argument true makes the folders named in the path; adding
            // the same path a second time fails.
            Assert.True(c.AddFile(id, -1, "sub\\new\\b.txt", Content("b"), true), c.ServerError);
            Assert.False(c.AddFile(id, -1, "sub\\new\\b.txt", Content("b"), true));
            // Without deep only the root's own file is listed; with deep, b.txt from sub\new
            // appears as well, and the names are sorted before comparing.
            Assert.Equal(new[] { "a.txt" }, FolderFiles(c, root).Select(f => f.Name).ToArray());
            Assert.Equal(new[] { "a.txt", "b.txt" }, FolderFiles(c, root, true).Select(f => f.Name).OrderBy(n => n).ToArray());

            FileMetadata found = null;
            Assert.True(c.FindFile(id, "sub\\new\\b.txt", ref found), c.ServerError);
            Assert.Equal("b.txt", found.Name);
            Assert.False(c.FindFile(id, "sub\\none.txt", ref found));

            FileMetadata a = FolderFiles(c, root)[0];
            // A newly added file is checked out to the user who added it.
            Assert.Equal(c.User.Id, a.EditorId);
            Assert.True(c.CheckIn(a.Id, "in", Content("a")), c.ServerError);
            Assert.True(c.RenameFile(a.Id, "c.txt"), c.ServerError);
            Assert.True(c.MoveFile(a.Id, sub), c.ServerError);
            // After RefreshFiles, the array it was given reports the new name and folder.
            var refreshed = new[] { a };
            Assert.True(c.RefreshFiles(refreshed), c.ServerError);
            Assert.Equal("c.txt", refreshed[0].Name);
            Assert.Equal(sub, refreshed[0].FolderId);

            // another user's checkout blocks rename, move and archive
            Assert.True(c.AddUser("bob", "pw", 0));
            Client bob = m_Server.Connect("bob", "pw");
            byte[] content = null;
            // While bob has the file checked out, root's rename, move and archive all fail.
            Assert.True(bob.CheckOut(a.Id, ref content), bob.ServerError);
            Assert.False(c.RenameFile(a.Id, "d.txt"));
            Assert.Equal("Cannot rename file another user has checked out.", c.ServerError);
            Assert.False(c.MoveFile(a.Id, root));
            Assert.False(c.ArchiveFile(a.Id));
            // UnCheckOut releases the file and hands back its content.
            Assert.True(bob.UnCheckOut(a.Id, ref content), bob.ServerError);

            Assert.True(c.ArchiveFile(a.Id), c.ServerError);
            Assert.Empty(FolderFiles(c, sub));
            // A file that is already archived cannot be archived again.
            Assert.False(c.ArchiveFile(a.Id));
        }

        [Fact]
        public void ContentAndVersions()
        {
            Client c = m_Server.Connect();
            int id = NewProject(c, "Content");
            int root = Project(c, id).RootFolderId;
            Assert.True(c.AddFile(id, root, "f.txt", Content("first"), false));
            FileMetadata f = FolderFiles(c, root)[0];

            byte[] content = null;
            // The file is still checked out since AddFile, so a second checkout fails with this
            // message.
            Assert.False(c.CheckOut(f.Id, ref content));
            Assert.Equal("File f.txt is already checked out.", c.ServerError);
            FileMetadata[] mine = null;
            // Lists the root folder's files that the caller has checked out, with the editor's
            // login.
            Assert.True(c.GetCurrentUserCheckedOutFiles(root, ref mine), c.ServerError);
            Assert.Equal(new[] { f.Id }, mine.Select(x => x.Id).ToArray());
            Assert.Equal("root", mine[0].Editor);
            NextSecond();
            Assert.True(c.CheckIn(f.Id, "second", Content("second")), c.ServerError);
            // Checking in a file that is not checked out fails.
            Assert.False(c.CheckIn(f.Id, "again", Content("x")));
            Assert.True(c.GetCurrentUserNotCheckedOutFiles(root, ref mine), c.ServerError);
            Assert.Equal(new[] { f.Id }, mine.Select(x => x.Id).ToArray());

            Assert.True(c.CheckOut(f.Id, ref content), c.ServerError);
            Assert.Equal("second", Text(content));
            // UnCheckOut hands back the last checked-in content, "second", so no new version is
            // made.
            Assert.True(c.UnCheckOut(f.Id, ref content), c.ServerError);
            Assert.Equal("second", Text(content));
            // A second uncheckout fails.
            Assert.False(c.UnCheckOut(f.Id, ref content));

            Assert.True(c.GetLatestVersion(f.Id, ref content), c.ServerError);
            Assert.Equal("second", Text(content));
            Assert.False(c.GetLatestVersion(-3, ref content));
            bool[] got = null;
            byte[][] contents = null;
            // One result comes back per requested id, so the bad id -3 fails alone while f
            // succeeds.
            got = c.GetLatestVersionFiles(new[] { f.Id, -3 }, ref contents, 0, 2);
            Assert.Equal(new[] { true, false }, got);

            VersionMetadata[] versions = null;
            // Versions come back newest first, up to 10; the "second" check-in comes first and the
            // version made by AddFile comes last.
            Assert.True(c.GetVersions(f.Id, 10, ref versions), c.ServerError);
            Assert.Equal("second", versions[0].Label);
            VersionMetadata firstVersion = versions.Last();
            Assert.True(c.GetVersion(firstVersion.Id, ref content));
            Assert.Equal("first", Text(content));
            // The version before the newest one holds "first", and the oldest version has no prior
            // one.
            Assert.True(c.GetPriorVersion(versions[0].Id, ref content), c.ServerError);
            Assert.Equal("first", Text(content));
            Assert.False(c.GetPriorVersion(firstVersion.Id, ref content));
            Assert.False(c.GetVersion(-9, ref content));

            // After the rollback, the first version's content is the latest.
            Assert.True(c.RollbackToVersion(firstVersion.Id), c.ServerError);
            Assert.True(c.GetLatestVersion(f.Id, ref content));
            Assert.Equal("first", Text(content));
            Assert.False(c.RollbackToVersion(-9));
        }

        [Fact]
        public void Archive()
        {
            Client c = m_Server.Connect();
            int id = NewProject(c, "Archived");
            int root = Project(c, id).RootFolderId;
            Assert.True(c.AddFile(id, root, "x.txt", Content("x"), false));
            Assert.True(c.AddFile(id, root, "y.txt", Content("y"), false));
            FileMetadata[] files = FolderFiles(c, root);
            // The waits keep the adds, the archives and the later steps in different seconds.
            NextSecond();
            Assert.True(c.ArchiveFile(files[0].Id));
            Assert.True(c.ArchiveFile(files[1].Id));
            NextSecond();

            FileArchiveMetadata[] archived = null;
            Assert.True(c.GetArchivedFiles(ref archived), c.ServerError);
            // Each archived entry carries the file id and its project's name.
            Assert.Contains(archived, a => a.FileId == files[0].Id && a.Project == "Archived");
            Assert.True(c.RestoreFile(files[0].Id), c.ServerError);
            // A restored file cannot be restored again, and RestoreFiles takes several ids at
            // once.
            Assert.False(c.RestoreFile(files[0].Id));
            Assert.True(c.RestoreFiles(new[] { files[1].Id }), c.ServerError);
            Assert.Equal(2, FolderFiles(c, root).Length);

            NextSecond();
            Assert.True(c.ArchiveProject(id));
            ProjectArchiveMetadata[] projects = null;
            Assert.True(c.GetArchivedProjects(ref projects), c.ServerError);
            ProjectArchiveMetadata pa = projects.Single(p => p.Name == "Archived");
            NewProject(c, "Archived");
            // A live project named Archived blocks restoring the archived one; once that project
            // is archived too, the restore succeeds.
            Assert.False(c.RestoreProject(pa.ProjectId));
            int other = NewProject(c, "Archived 2");
            ProjectMetadata[] all = null;
            c.GetProjects(ref all);
            Assert.True(c.ArchiveProject(all.Single(p => p.Name == "Archived").Id));
            c.GetArchivedProjects(ref projects);
            Assert.True(c.RestoreProject(pa.ProjectId), c.ServerError);
            ProjectMetadata back = Project(c, pa.ProjectId);
            Assert.Equal("Archived", back.Name);
            // The restored project comes back with both of its files.
            Assert.Equal(new[] { "x.txt", "y.txt" }, FolderFiles(c, back.RootFolderId).Select(f => f.Name).ToArray());
        }
    }
}
