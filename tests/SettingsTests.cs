/*
 * Tests Settings against the real settings file beside the application: each test deletes that
 * file so the constructor rebuilds defaults, then reads values back through new Settings instances
 * to prove that changes reached disk. Being in the "server" collection, these tests run serially
 * with that collection's other tests instead of racing on the file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SybeLix;
using Xunit;

namespace SYMENIA.Tests
{
    [Collection("server")]
    public class SettingsTests
    {
        /// <summary>
        /// Backslashes become forward slashes before the file name is appended.
        /// </summary>
        static string SettingsFile => FileUtilities.SlashEnd(Application.StartupPath).Replace('\\', '/') + "settings.symenia";

        /// <summary>A Settings on a new settings file, as a first start makes it.</summary>
        internal static Settings FreshSettings()
        {
            // With no file present, every test starts from the defaults, whatever earlier tests
            // wrote.
            File.Delete(SettingsFile);
            return new Settings();
        }

        [Fact]
        public void NewFileGetsDefaults()
        {
            Settings s = FreshSettings();
            Assert.Equal("34413", s["ServerPort"]);
            Assert.Equal("localhost", s.Server);
            Assert.Equal("root", s.Login);
            Assert.Equal("", s["NoSuchSetting"]);
            Assert.Matches("^[0-9a-f-]{36}$", s["LocalServerGUID"]);
            Assert.Contains(s.GetSchemas(), x => x.Name == "Visual C#" && x.Entries.Any(e => e.Filter == "*.csproj"));
            Assert.Equal(new[] { "Form1.resx", "Form1.Designer.cs" }, s.RelatedFiles("Form1.cs"));
            // the extension is what follows the last dot
            Assert.Equal(new[] { "My.Form.resx", "My.Form.Designer.cs" }, s.RelatedFiles("My.Form.cs"));
            Assert.Empty(s.RelatedFiles("notes.txt"));

            // an existing file is opened as it is; the password is not kept in plain text
            s.Login = "O'Brien";
            s.Password = "pass phrase";
            // Each new Settings reads the file again, so this passes only if the setter wrote the
            // value through to disk.
            Assert.Equal("O'Brien", new Settings().Login);
            Assert.Equal("pass phrase", new Settings().Password);
            Assert.DoesNotContain("pass phrase", System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(SettingsFile)));
            // one kept in plain text by an earlier version is still read
            s["Password"] = "plain";
            Assert.Equal("plain", s.Password);
        }

        [Fact]
        public void SchemasFamiliesAndBindings()
        {
            Settings s = FreshSettings();
            Schema schema = s.AddSchema("Mine");
            // AddSchemaEntry returns the schema now holding the entry, so it is reassigned before
            // Entries[0] is read.
            schema = s.AddSchemaEntry(schema.Id, "Text", "*.txt");
            s.UpdateSchemaEntry(schema.Entries[0].Id, "Notes", "*.md");
            s.RenameSchema(schema.Id, "Ours");
            Schema read = s.GetSchema("Ours");
            Assert.Equal("*.md", read.Entries.Single().Filter);
            s.DeleteSchema(schema.Id);
            Assert.Null(s.GetSchema("Ours"));

            Family family = s.AddFamily("Pages", ".aspx");
            s.AddFamilyEntry(family.Id, "Code", ".aspx.vb2");
            // The base name "page" takes the family entry's suffix, giving page.aspx.vb2.
            Assert.Contains("page.aspx.vb2", s.RelatedFiles("page.aspx"));

            s.AddProjectBinding("srv", 7, 1, "/work/a/");
            s.AddProjectBinding("srv", 8, 1, "/work/a/b/");
            // Both bindings cover x.cs and the deeper /work/a/b/ one wins; y.cs falls only under
            // /work/a/.
            Assert.Equal(8, s.GetProjectBinding("srv", "/work/a/b/x.cs").ProjectId);
            Assert.Equal(7, s.GetProjectBinding("srv", "/work/a/y.cs").ProjectId);
            Assert.Null(s.GetProjectBinding("other", "/work/a/y.cs"));
            // Binding project 7 again on the same server makes the lookup by id return the later
            // path and schema.
            s.AddProjectBinding("srv", 7, 2, "/work/c/");
            ProjectBinding pb = s.GetProjectBinding("srv", 7);
            Assert.Equal("/work/c/", pb.LocalPath);
            Assert.Equal(2, pb.SchemaId);
        }
    }
}
