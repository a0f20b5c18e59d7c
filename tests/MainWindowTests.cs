/*
 * Drives the client's main window, frmMain, by invoking its private handlers through reflection as
 * its menus would, against the server of the shared "server" collection. Each test gets a fresh
 * Settings, a shown frmMain and its own Client c, used to arrange and check server state directly;
 * the constructor archives every existing project so the tree holds only this test's. A Dialogs
 * helper wrapped around a handler call answers the modal dialogs it opens in queue order, and on
 * disposal fails the test if a dialog went unanswered or an answer was left unused.
 * Application.DoEvents after each step lets the window process pending messages before asserts
 * read its controls.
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
using SYMENIA_Client;
using Xunit;

namespace SYMENIA.Tests
{
    /// <summary>
    /// The Windows Forms client's jobs, each through frmMain's own handlers as its menus call
    /// them, against the running server, with a new settings file; dialogs answered by the tests.
    /// </summary>
    [Collection("server")]
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// The fresh settings the window reads; tests change it, as with ViewFile or a deleted
        /// schema, to steer the window.
        /// </summary>
        private readonly Settings s;
        private readonly frmMain m_Main;
        /// <summary>
        /// A connection separate from the window's own, used to set up and verify server state.
        /// </summary>
        private readonly Client c;

        public MainWindowTests(ServerFixture server)
        {
            s = SettingsTests.FreshSettings();
            m_Main = new frmMain();
            m_Main.Show();
            // Lets the newly shown window process its pending messages before the test touches it.
            Application.DoEvents();
            c = server.Connect();
            // the tree shows this test's projects alone: those of earlier tests are archived
            ProjectMetadata[] earlier = null;
            // Archiving clears the tree without deleting earlier tests' data; since the server is
            // shared, every test's constructor does this again.
            Assert.True(c.GetProjects(ref earlier));
            foreach (ProjectMetadata pm in earlier)
                Assert.True(c.ArchiveProject(pm.Id), c.ServerError);
        }

        /// <summary>
        /// Runs after each test; the window is closed and disposed so no form stays open into the
        /// next test.
        /// </summary>
        public void Dispose()
        {
            c.Disconnect();
            m_Main.Close();
            m_Main.Dispose();
        }

        /// <summary>
        /// Reads a private instance field of frmMain by name; if no such field exists, GetField
        /// returns null and the call throws.
        /// </summary>
        private T Get<T>(string field) => (T)typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Main);

        /// <summary>Runs one of frmMain's handlers, as its menu item or button does.</summary>
        private void Call(string handler)
        {
            MethodInfo m = typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            // Parameterless handlers get no arguments; the others get a null sender and
            // EventArgs.Empty, matching the (object, EventArgs) shape.
            m.Invoke(m_Main, m.GetParameters().Length == 0 ? null : new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        private ProjectTreeControl Tree => Get<ProjectTreeControl>("tvwFolders");

        private void LogIn()
        {
            // The login dialog gets root with an empty password; any message box shown would mean
            // the login failed.
            using (var d = new Dialogs().Answer<frmLogin>(f => { f.Login = "root"; f.Password = ""; }))
            {
                Call("mnuConnect_Click");
                Assert.Empty(d.Messages);
            }
            // The status panel shows that the window itself, not c, is connected.
            Assert.StartsWith("Connected to ", Get<StatusBarPanel>("pnlConnectionStatus").Text);
        }

        private TreeNode Node(string projectName, params string[] folders)
        {
            // Single fails if no node or several nodes carry the name, which is why project names
            // are made unique.
            TreeNode node = Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == projectName);
            foreach (string folder in folders)
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == folder);
            }
            return node;
        }

        private void Select(string projectName, params string[] folders)
        {
            // Setting SelectedNode raises the tree's selection handling; DoEvents lets the file
            // list and details panes follow before asserts read them.
            Tree.SelectedNode = Node(projectName, folders);
            Application.DoEvents();
        }

        private ListView FileList => Get<ListView>("lvwFiles");

        private void SelectFile(string name)
        {
            // Every item is set, so only the named file ends up selected and earlier selections
            // are cleared.
            foreach (ListViewItem item in FileList.Items)
                item.Selected = item.Text == name;
            Application.DoEvents();
        }

        [Fact]
        public void StartsInTheTrialAndConnects()
        {
            Assert.True(m_Main.Visible);
            // While the client runs as a trial the Register menu is visible.
            Assert.True(Get<MenuItem>("mnuRegister").Visible);
            Assert.Equal("Disconnected", Get<StatusBarPanel>("pnlConnectionStatus").Text);

            // Only Password is set, so the dialog's other fields keep what they held; the server
            // refuses the login and its error is shown in one message box.
            using (var d = new Dialogs().Answer<frmLogin>(f => f.Password = "wrong"))
            {
                Call("mnuConnect_Click");
                Assert.Equal(new[] { "Server error: Login information not recognized." }, d.Messages);
            }
            Assert.Equal("Disconnected", Get<StatusBarPanel>("pnlConnectionStatus").Text);

            int id = -1;
            // A project added through c beforehand must appear in the window's tree once it logs
            // in.
            Assert.True(c.AddProject("Shown " + Guid.NewGuid().ToString("N"), ref id));
            LogIn();
            Assert.Contains(Tree.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("Shown "));
            Call("mnuRefresh_Click");
            // Refresh and the keep-alive tick run while connected; only that they complete is
            // checked.
            Call("tmrKeepAlive_Tick");
            Call("mnuDisconnect_Click");
            Assert.Equal("Disconnected", Get<StatusBarPanel>("pnlConnectionStatus").Text);
            // Disconnecting empties the tree.
            Assert.Empty(Tree.Nodes);
        }
    
        /// <summary>
        /// Delegates to ServerTests.NextSecond, used between steps whose order in time the checks
        /// depend on.
        /// </summary>
        static void NextSecond() => ServerTests.NextSecond();

        private static object Field(object o, string name) => ClientUtilitiesTests.Field(o, name);

        /// <summary>A new project of the local files, made through the New project menu, then selected.</summary>
        private string NewProject(string local, out string name)
        {
            // Eight hex digits of a new GUID keep the name unique on the shared server, which
            // Node's Single lookup needs.
            name = "Main " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Copied to a local because an out parameter cannot be captured by the lambda below.
            string project = name;
            using (new Dialogs().Answer<frmNewProject>(f =>
            {
                f.ProjectName = project;
                f.LocalPath = local;
                // The project is created with the settings' schema named Visual C++ .NET.
                f.SchemaId = s.GetSchema("Visual C++ .NET").Id;
            }))
                Call("mnuNewProject_Click");
            // Selecting the new project's node makes the following handlers act on it.
            Select(name);
            return local;
        }

        private void CheckInSelectedFolder(string label)
        {
            // Check-in asks for a label through a single text entry dialog.
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = label))
                Call("mnuCheckInFolder_Click");
        }

        [Fact]
        public void Projects()
        {
            LogIn();
            string local = NewProject(ClientUtilitiesTests.LocalFolder("p.cpp"), out string name);
            CheckInSelectedFolder("first");

            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = name + " renamed"))
                Call("mnuRenameProject_Click");
            name += " renamed";
            Assert.Equal(name, Tree.SelectedProject.Name);
            // a label edit left with Escape renames nothing, and the client stays connected
            using (var d = new Dialogs())
            {
                // A NodeLabelEditEventArgs with a null label is what a cancelled edit raises; no
                // message box may appear.
                typeof(frmMain).GetMethod("tvwFolders_AfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(m_Main, new object[] { Tree, new NodeLabelEditEventArgs(Tree.SelectedNode, null) });
                Assert.Empty(d.Messages);
            }
            Assert.Equal(name, Tree.SelectedProject.Name);
            Assert.StartsWith("Connected to ", Get<StatusBarPanel>("pnlConnectionStatus").Text);

            string moved = ClientUtilitiesTests.LocalFolder("p.cpp");
            // A fresh local folder replaces the project's binding.
            using (new Dialogs().Answer<frmProjectBinding>(f => f.LocalPath = moved))
                Call("mnuProjectChangeBinding_Click");
            // Both sides go through GetFullPath, and the expected side gets a trailing separator,
            // so the two paths compare equal in the form the binding holds.
            Assert.Equal(Path.GetFullPath(moved + "/"), Path.GetFullPath(s.GetProjectBinding(c.Server, Tree.SelectedProject.Id).LocalPath));

            // NextSecond separates the label from the check-in before it in time.
            NextSecond();
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "v1"))
                Call("mnuProjectLabelVersion_Click");
            ListView versions = Get<ListView>("lvwProjectVersions");
            // Item 0 carries the label just given, so the newest version is listed first.
            Assert.Equal("v1", ((ProjectVersionMetadata)versions.Items[0].Tag).Label);

            // a labelled version, chosen on the project's tab, is shown and downloaded
            Select(name);
            // The project versions are shown on the project details tab, which is made current
            // first.
            Get<TabControl>("tcDetails").SelectedTab = Get<TabPage>("tpProjectDetails");
            versions.Items[0].Selected = true;
            Application.DoEvents();
            TreeView content = Get<TreeView>("tvwProjectVersion");
            // The root of the selected version's tree names its label in parentheses.
            Assert.EndsWith("(v1)", content.Nodes[0].Text);
            string byLabel = ClientUtilitiesTests.LocalFolder();
            // Download asks for a target folder through a folder browser, answered with byLabel.
            using (new Dialogs().AnswerFolder(byLabel))
                Call("cmdDownloadProjectVersion_Click");
            Assert.Equal("content of p.cpp", File.ReadAllText(Path.Combine(byLabel, "p.cpp")));

            // the project as it was at a time: previewed, then downloaded
            Get<DateTimePicker>("dtpProjectVersionTime").Value = DateTime.Now.AddSeconds(1);
            // The time was set one second ahead so the preview includes the check-in; the file is
            // the first child of the root.
            Call("btnPreviewProjectVersion_Click");
            Assert.Equal("p.cpp", content.Nodes[0].Nodes[0].Text);
            string atTime = ClientUtilitiesTests.LocalFolder();
            using (new Dialogs().AnswerFolder(atTime))
                Call("mnuProjectGetVersion_Click");
            Assert.Equal("content of p.cpp", File.ReadAllText(Path.Combine(atTime, "p.cpp")));

            string[] labels = null;
            // A date picker is answered first with today, then the text window listing the labels,
            // whose Lines are kept before it closes.
            using (new Dialogs().Answer<frmSelectDateTime>(f => f.Value = DateTime.Today).Answer<frmTextField>(f => labels = f.Lines))
                Call("mnuToolsLabelsSince_Click");
            // A line ending in ": v1" shows the label made above.
            Assert.Contains(labels, l => l.EndsWith(": v1"));

            // Archiving asks for confirmation on the client's own frmMessageBox, answered Yes; the
            // project then leaves the tree.
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes))
                Call("mnuProjectArchive_Click");
            Assert.DoesNotContain(Tree.Nodes.Cast<TreeNode>(), n => n.Text == name);
        }

        [Fact]
        public void Folders()
        {
            LogIn();
            string local = NewProject(ClientUtilitiesTests.LocalFolder("f.cpp"), out string name);
            // The new folder is made under the selected project node.
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "docs"))
                Call("mnuNewFolder_Click");
            Select(name, "docs");
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "manual"))
                Call("mnuRenameFolder_Click");
            Assert.Equal("manual", Tree.SelectedFolder.Name);

            Select(name);
            string path = Path.Combine(local, "f.cpp");
            CheckInSelectedFolder("in");
            // Checked-in files are read-only locally, which is how these tests see a file's state.
            Assert.True(FileUtilities.GetReadonly(path), "checked in");
            // The box shown by check-out is answered No, and the file still becomes writable.
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.No))
                Call("mnuCheckOutFolder_Click");
            Assert.False(FileUtilities.GetReadonly(path));
            File.WriteAllText(path, "scratch");
            // Undoing the check-out after writing scratch, confirmed with Yes, brings back the
            // server's text.
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes))
                Call("mnuUnCheckOutFolder_Click");
            Assert.Equal("content of f.cpp", File.ReadAllText(path));
            File.Delete(path);
            // After the local file is deleted, getting the latest version must restore it.
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes))
                Call("mnuGetLatestVersionFolder_Click");
            Assert.True(File.Exists(path), "got latest");

            ProjectMetadata pm = Tree.SelectedProject;
            Select(name, "manual");
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes))
                Call("mnuDeleteFolder_Click");
            // The folder must be gone from the tree and, checked through c, from the server: the
            // root has no subfolders left.
            Assert.DoesNotContain(Node(name).Nodes.Cast<TreeNode>(), n => n.Text == "manual");
            FolderMetadata[] subs = null;
            Assert.True(c.GetSubfolders(pm.Id, pm.RootFolderId, ref subs));
            Assert.Empty(subs);
        }

        [Fact]
        public void Files()
        {
            LogIn();
            string local = NewProject(ClientUtilitiesTests.LocalFolder("a.cpp"), out string name);
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "sub"))
                Call("mnuNewFolder_Click");
            Select(name);
            File.WriteAllText(Path.Combine(local, "b.cpp"), "b");
            // Add files opens an open-file dialog; AnswerFiles types the quoted path into it and
            // clicks Open.
            using (new Dialogs().AnswerFiles(Path.Combine(local, "b.cpp")))
                Call("mnuAddFiles_Click");
            // a.cpp came with the project and b.cpp was added; sorting makes the list's order
            // irrelevant.
            Assert.Equal(new[] { "a.cpp", "b.cpp" }, FileList.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(x => x).ToArray());

            string a = Path.Combine(local, "a.cpp");
            SelectFile("a.cpp");
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "in"))
                Call("mnuCheckIn_Click");
            Assert.True(FileUtilities.GetReadonly(a));
            SelectFile("a.cpp");
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.No))
                Call("mnuCheckOut_Click");
            Assert.False(FileUtilities.GetReadonly(a));
            File.WriteAllText(a, "scratch");
            SelectFile("a.cpp");
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes))
                Call("mnuUnCheckOut_Click");
            Assert.Equal("content of a.cpp", File.ReadAllText(a));
            File.Delete(a);
            SelectFile("a.cpp");
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes))
                Call("mnuGetLatestVersion_Click");
            Assert.True(File.Exists(a));

            // open: the file's latest text in a window
            s["ViewFile"] = "ReadonlySYMENIA";
            // With ViewFile set to ReadonlySYMENIA, double-clicking opens the client's own text
            // window; it is not modal, since the call returns with it open, so the test reads and
            // closes it itself.
            SelectFile("a.cpp");
            Call("lvwFiles_DoubleClick");
            var view = Application.OpenForms.OfType<frmTextField>().Single();
            Assert.Equal("content of a.cpp", view.Value);
            view.Close();

            SelectFile("a.cpp");
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "c.cpp"))
                Call("mnuFileRename_Click");
            Assert.Contains("c.cpp", FileList.Items.Cast<ListViewItem>().Select(i => i.Text));

            // dragged onto another folder of the tree
            SelectFile("c.cpp");
            // GetSelectedFiles gives the ArrayList the window would drag; it is wrapped in a
            // DataObject for both drag events.
            var dragged = (System.Collections.ArrayList)typeof(frmMain).GetMethod("GetSelectedFiles", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Main, null);
            // over empty space with no node selected there is nothing to drop on
            Tree.SelectedNode = null;
            var over = new DragEventArgs(new DataObject(dragged), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
            typeof(ProjectTreeControl).GetMethod("ProjectTreeControl_DragOver", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Tree, new object[] { Tree, over });
            // With no node selected, DragOver must refuse the drop by setting Effect to None.
            Assert.Equal(DragDropEffects.None, over.Effect);
            Select(name, "sub");
            // The drop goes to the selected sub folder; the file list then shows that folder,
            // holding only c.cpp.
            typeof(ProjectTreeControl).GetMethod("ProjectTreeControl_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Tree, new object[] { Tree, new DragEventArgs(new DataObject(dragged), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) });
            Application.DoEvents();
            Assert.Equal(new[] { "c.cpp" }, FileList.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

            SelectFile("c.cpp");
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes))
                Call("mnuArchiveFile_Click");
            // Archiving the file, confirmed with Yes, empties the list.
            Assert.Empty(FileList.Items);
        }

        [Fact]
        public void FileVersions()
        {
            LogIn();
            string local = NewProject(ClientUtilitiesTests.LocalFolder("v.cpp"), out string name);
            string path = Path.Combine(local, "v.cpp");
            CheckInSelectedFolder("first");
            NextSecond();
            SelectFile("v.cpp");
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.No))
                Call("mnuCheckOut_Click");
            File.WriteAllText(path, "second\n");
            SelectFile("v.cpp");
            Control focused = null;
            // ActiveControl is captured before the value is set, to check the label dialog opens
            // with its text box focused.
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => { focused = f.ActiveControl; f.Value = "second"; }))
                Call("mnuCheckIn_Click");
            Assert.IsType<TextBox>(focused);

            SelectFile("v.cpp");
            ListView versions = Get<ListView>("lvwVersions");
            Assert.Equal("second", ((VersionMetadata)versions.Items[0].Tag).Label);
            // The oldest version is the last item whose Tag is VersionMetadata, skipping items
            // with any other tag.
            ListViewItem first = versions.Items.Cast<ListViewItem>().Last(i => i.Tag is VersionMetadata);
            first.Selected = true;
            Application.DoEvents();
            // Selecting it shows its text in the version viewer's first control.
            Assert.Equal("content of v.cpp", Get<VersionViewer>("vvContent").Controls[0].Text);

            // Each comparison below writes to output; it is deleted before the next one so an
            // earlier result cannot be read by WaitForFile.
            string output = ClientUtilitiesTests.CompareThroughStandIn(s);
            Call("mnuVersionDifferencesLocal_Click");
            Assert.Contains("+second", ClientUtilitiesTests.WaitForFile(output));
            File.Delete(output);
            Call("mnuVersionDifferencesLatest_Click");
            Assert.Contains("+second", ClientUtilitiesTests.WaitForFile(output));
            // Version changes act on the newest version alone, so the selection is swapped and a
            // comparison with the prior version is expected.
            versions.Items[0].Selected = true;
            first.Selected = false;
            Application.DoEvents();
            File.Delete(output);
            Call("mnuVersionChanges_Click");
            Assert.Contains("Prior Version", ClientUtilitiesTests.WaitForFile(output));

            first.Selected = true;
            versions.Items[0].Selected = false;
            Application.DoEvents();
            // Getting the first version, confirmed with Yes, overwrites the local file with its
            // text.
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes))
                Call("mnuVersionGet_Click");
            Assert.Equal("content of v.cpp", File.ReadAllText(path));
            NextSecond();
            // Rollback shows two message boxes, answered Yes then No in that order; the latest
            // server text becomes the first version's and the newest entry's label starts with
            // Rollback to.
            using (new Dialogs().Answer<frmMessageBox>(null, DialogResult.Yes).Answer<frmMessageBox>(null, DialogResult.No))
                Call("mnuVersionRollback_Click");
            Assert.Equal("content of v.cpp", ClientUtilitiesTests.Latest(c, ClientUtilitiesTests.ServerFile(c, Tree.SelectedProject, "v.cpp")));
            Assert.StartsWith("Rollback to", ((VersionMetadata)versions.Items[0].Tag).Label);
        }
    
        [Fact]
        public void ArchiveBrowser()
        {
            LogIn();
            NewProject(ClientUtilitiesTests.LocalFolder("r.cpp", "q.cpp"), out string name);
            ProjectMetadata pm = Tree.SelectedProject;
            FileMetadata[] files = null;
            Assert.True(c.GetFolderFiles(pm.RootFolderId, false, ref files));
            NextSecond();
            // r.cpp is archived directly through c, one second after the project was made.
            Assert.True(c.ArchiveFile(files.Single(f => f.Name == "r.cpp").Id));

            // The archive browser is not modal: the call returns with it open, and its private
            // controls are driven directly.
            Call("mnuBrowseArchive_Click");
            var browser = Application.OpenForms.OfType<frmArchiveBrowse>().Single();
            var tree = (TreeView)Field(Field(browser, "atcArchive"), "tvw");
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            var list = (ListBox)Field(browser, "lbFiles");
            // Index 0 picks the first archived file listed, which must be r.cpp for the check
            // below.
            list.SelectedIndex = 0;
            ((Button)Field(browser, "btnRestoreFiles")).PerformClick();
            browser.Close();
            Assert.True(c.GetFolderFiles(pm.RootFolderId, false, ref files));
            Assert.Contains(files, f => f.Name == "r.cpp");

            NextSecond();
            // Archiving the whole project and restoring it through the browser must bring back
            // both files.
            Assert.True(c.ArchiveProject(pm.Id));
            NextSecond();
            Call("mnuBrowseArchive_Click");
            browser = Application.OpenForms.OfType<frmArchiveBrowse>().Single();
            tree = (TreeView)Field(Field(browser, "atcArchive"), "tvw");
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            ((Button)Field(browser, "btnRestoreProject")).PerformClick();
            browser.Close();
            ProjectMetadata restored = null;
            // The restored project is read again from the server, and its root folder id taken
            // from there.
            Assert.True(c.GetProjectInfo(pm.Id, ref restored), c.ServerError);
            Assert.True(c.GetFolderFiles(restored.RootFolderId, false, ref files));
            Assert.Equal(new[] { "q.cpp", "r.cpp" }, files.Select(f => f.Name).OrderBy(x => x).ToArray());
        }

        [Fact]
        public void AdministrativeTools()
        {
            LogIn();
            // A random suffix keeps the new login unique on the shared server.
            string login = "dora" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string[] afterAdd = null;
            bool adminAfterUpdate = false;
            // The whole session of add, update and delete runs inside one answer, after which the
            // dialog is cancelled; the confirmation shown by Delete is met by the second queued
            // answer, Yes.
            using (new Dialogs()
                .Answer<frmAdministration>(f =>
                {
                    var users = (ListBox)Field(f, "lbUsers");
                    ((TextBox)Field(f, "txtLogin")).Text = login;
                    ((TextBox)Field(f, "txtPassword")).Text = "pw";
                    ((Button)Field(f, "btnAdd")).PerformClick();
                    afterAdd = users.Items.Cast<UserMetadata>().Select(u => u.Login).ToArray();
                    // The user is reselected by login before each change and before its
                    // Administrator flag is read, where non-zero counts as set.
                    users.SelectedItem = users.Items.Cast<UserMetadata>().Single(u => u.Login == login);
                    ((CheckBox)Field(f, "cbAdministrator")).Checked = true;
                    ((Button)Field(f, "btnUpdate")).PerformClick();
                    users.SelectedItem = users.Items.Cast<UserMetadata>().Single(u => u.Login == login);
                    adminAfterUpdate = ((UserMetadata)users.SelectedItem).Administrator != 0;
                    ((Button)Field(f, "btnDelete")).PerformClick();
                }, DialogResult.Cancel)
                .Answer<frmMessageBox>(null, DialogResult.Yes))
                Call("mnuAdministrativeTools_Click");
            Assert.Contains(login, afterAdd);
            Assert.True(adminAfterUpdate);
            UserMetadata[] all = null;
            Assert.True(c.GetUsers(ref all));
            // Checked through c, the deleted user is gone from the server.
            Assert.DoesNotContain(all, u => u.Login == login);
        }

        [Fact]
        public void SettingsReconcileCheckInEverythingAndRegister()
        {
            LogIn();
            // 20 in the timeout box becomes 20000 on the window's client, so the setting is given
            // in seconds and Timeout holds milliseconds.
            using (new Dialogs().Answer<frmSettings>(f => ((NumericUpDown)Field(f, "nudTimeout")).Value = 20))
                Call("mnuSettings_Click");
            Assert.Equal(20000, Get<Client>("m_Client").Timeout);

            // reconcile: a server file missing locally is fetched, a local file missing on the server is added
            string local = NewProject(ClientUtilitiesTests.LocalFolder("a.cpp", "b.cpp"), out string name);
            ProjectMetadata pm = Tree.SelectedProject;
            // Checking in everything must leave the local copies read-only and every server file
            // of the root with EditorId -1.
            using (new Dialogs().Answer<frmSimpleTextEntry>(f => f.Value = "everything"))
                Call("mnuCheckInEverything_Click");
            Assert.True(FileUtilities.GetReadonly(Path.Combine(local, "a.cpp")));
            FileMetadata[] files = null;
            Assert.True(c.GetFolderFiles(pm.RootFolderId, false, ref files));
            Assert.All(files, f => Assert.Equal(-1, f.EditorId));

            File.Delete(Path.Combine(local, "b.cpp"));
            File.WriteAllText(Path.Combine(local, "new.cpp"), "new");
            // a file under the ExcludePath setting's folder (\bin\ by default) is not listed
            Directory.CreateDirectory(Path.Combine(local, "bin"));
            File.WriteAllText(Path.Combine(local, "bin", "skip.cpp"), "skip");
            int listed = 0;
            bool serverMenuAfterGet = true, clientMenuAfterAdd = true;
            using (var d = new Dialogs().Answer<frmReconcileProject>(f =>
            {
                var local = (TreeView)Field(f, "tvwLocal");
                // GetNodeCount(true) counts all nodes under the local root; the assert below
                // expects 1, new.cpp alone, so neither a.cpp, the bin folder nor skip.cpp appears.
                listed = local.Nodes[0].GetNodeCount(true);
                var server = (TreeView)Field(f, "tvwServer");
                // b.cpp, present on the server only, is selected in the server tree.
                server.SelectedNode = server.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "b.cpp");
                // a server file dropped on a local folder stays where it is
                var at = local.PointToScreen(new System.Drawing.Point(local.Nodes[0].Bounds.X + 2, local.Nodes[0].Bounds.Y + 2));
                // The node's Data is what is dragged; the drop, aimed two pixels inside the local
                // root node in screen coordinates, must leave b.cpp selectable so Get latest can
                // act on it next.
                var file = ((SYMENIAFileTree.SYMENIAFileTreeNode)server.SelectedNode.Tag).Data;
                f.GetType().GetMethod("tvwLocal_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(f, new object[] { local, new DragEventArgs(new DataObject(file), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move) });
                // Get latest fetches b.cpp, whose text is checked after the dialog closes.
                f.GetType().GetMethod("mnuGetLatest_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                // the list's menu follows its selection once the acted-on entry is gone
                serverMenuAfterGet = ((MenuItem)Field(f, "mnuServer")).Enabled;
                // new.cpp is added from the local side; after each action the asserts below expect
                // that side's menu disabled.
                local.SelectedNode = local.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "new.cpp");
                f.GetType().GetMethod("mnuAddFile_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                clientMenuAfterAdd = ((MenuItem)Field(f, "mnuClient")).Enabled;
            }, DialogResult.Cancel))
            {
                Call("mnuReconcileProject_Click");
                Assert.Empty(d.Messages);
            }
            Assert.Equal(1, listed);
            Assert.False(serverMenuAfterGet);
            Assert.False(clientMenuAfterAdd);
            Assert.Equal("content of b.cpp", File.ReadAllText(Path.Combine(local, "b.cpp")));
            Assert.True(c.GetFolderFiles(pm.RootFolderId, false, ref files));
            Assert.Contains(files, f => f.Name == "new.cpp");

            // with its schema deleted from the settings the project cannot be reconciled: the client says why
            s.DeleteSchema(s.GetProjectBinding(c.Server, pm.Id).SchemaId);
            // With the schema gone from the settings, reconcile shows exactly one message box and
            // opens no dialog, since no answer is queued.
            using (var d = new Dialogs())
            {
                Call("mnuReconcileProject_Click");
                Assert.Single(d.Messages);
            }

            // a wrong registration code is refused, and the trial goes on
            using (var d = new Dialogs().Answer<frmRegister>(f =>
            {
                ((TextBox)Field(f, "txtName")).Text = "Someone";
                ((TextBox)Field(f, "txtCode")).Text = "not a code";
                ((Button)Field(f, "btnOk")).PerformClick();
            }, DialogResult.Cancel))
            {
                // The register dialog's OK is clicked with a bad code, and the refusal shows as
                // one message box while the dialog is open; the dialog is then cancelled.
                Call("mnuRegister_Click");
                Assert.Equal(new[] { "The registration code is not valid for this name." }, d.Messages);
            }
            // Register stays visible, as at start, since no registration took place.
            Assert.True(Get<MenuItem>("mnuRegister").Visible);
        }
    }
}
