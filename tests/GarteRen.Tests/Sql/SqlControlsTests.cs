/*
 * Drives SQL Server controls and helpers: the connection dialog and its profile serialization, the
 * login editor and the script editor. Each UI test adds the control to a Form and calls
 * ModalBoxes.Run to show the form and pump until a condition on the control holds. It then reads
 * private members by name through ModalBoxes.Field to check state the public surface does not
 * expose. The profile test needs no form and works only through the static SerializeProfiles and
 * DeserializeProfiles pair.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using GarteRen.WF.Controls;
using GarteRen.WF.Controls.Collections.Generic;
using Xunit;

namespace GarteRen.Tests.Sql
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these form tests never run in
    /// parallel with others marked "Controls".
    /// </summary>
    [Collection("Controls")]
    public class SqlControlsTests
    {
        // The SQL connection dialog: it opens in a form; the connection string it connects with
        // (parsing one back stops on Mono, whose SqlConnectionStringBuilder does not implement
        // NetworkLibrary).
        [Fact]
        public void ConnectionString_Is_Built_From_The_Fields()
        {
            using (Form form = new Form())
            {
                // Hosting the dialog on a form gives it a handle once the form is shown, and its
                // loading starts from there.
                var dialog = new SqlConnectionDialog();
                form.Controls.Add(dialog);
                // The fields are filled once the dialog has loaded its lists, as a user fills them.
                ModalBoxes.Run(() => form.Show(), texts => ModalBoxes.Field<ComboBox>(dialog, "cboNetworkProtocols").DataSource != null
                    && ModalBoxes.Field<CancellationTokenSource>(dialog, "_cancellationTokenSource") == null);
                // The values are set only after the wait, so they are in place when
                // ConnectionString is read.
                dialog.ServerName = "server";
                dialog.DatabaseName = "db";
                dialog.IntegratedSecurity = false;
                dialog.UserName = "u";
                dialog.Password = "p";
                // 4096 differs from the builder's default packet size of 8000, so it appears in
                // the expected string.
                dialog.PacketSize = 4096;
                dialog.EncryptConnection = true;
                // Only what differs from the defaults: no Connect Timeout while it is 15.
                Assert.True(new SqlConnectionStringBuilder("Data Source=server;Initial Catalog=db;Integrated Security=False;Persist Security Info=False;User ID=u;Password=p;Packet Size=4096;Encrypt=True")
                    .EquivalentTo(new SqlConnectionStringBuilder(dialog.ConnectionString)), dialog.ConnectionString);

            }
        }

        // The connection dialog's profiles: they are kept as base64 text, encrypted when a password
        // is given.
        [Fact]
        public void Profiles_Round_Trip_With_And_Without_A_Password_And_A_Wrong_One_Fails()
        {
            // Both profiles share the user and password; only the first sets RememberPassword, and
            // the second also sets UserCanDelete to false.
            var profiles = new SortableBindingList<SqlConnectionDialogProfile>
            {
                new SqlConnectionDialogProfile { Name = "kept", ConnectionString = "Data Source=s;User ID=u;Password=p", RememberPassword = true, CommandTimeout = 60 },
                new SqlConnectionDialogProfile { Name = "forgotten", ConnectionString = "Data Source=s2;User ID=u;Password=p", UserCanDelete = false }
            };
            // The third constructor argument comes back as UserElement true at the check below.
            profiles[0].ServerNames.Add(new ServerName(@"s\inst", false, true));

            foreach (string password in new[] { null, "pw" })
            {
                // Each pass serializes and deserializes with the same password, null meaning the
                // unencrypted form.
                var back = SqlConnectionDialog.DeserializeProfiles(SqlConnectionDialog.SerializeProfiles(profiles, password), password);
                Assert.Equal(new[] { "kept", "forgotten" }, back.Select(p => p.Name));
                Assert.Equal("Data Source=s;User ID=u;Password=p", back[0].ConnectionString);
                // The password is dropped because this profile does not remember it, while the
                // rest of the string is kept.
                Assert.Equal("Data Source=s2;User ID=u", back[1].ConnectionString);
                // Command timeout, server names and the UserCanDelete flag must all survive the
                // round trip.
                Assert.Equal(new object[] { 60, @"s\inst", true, false }, new object[] { back[0].CommandTimeout, back[0].ServerNames.Single().Name, back[0].ServerNames.Single().UserElement, back[1].UserCanDelete });
            }

            string encrypted = SqlConnectionDialog.SerializeProfiles(profiles, "pw");
            // A wrong password throws CryptographicException instead of returning damaged
            // profiles.
            Assert.Throws<CryptographicException>(() => SqlConnectionDialog.DeserializeProfiles(encrypted, "wrong"));
            // An empty list serializes to an empty string, and an empty string reads back as an
            // empty list even with a password.
            Assert.Equal("", SqlConnectionDialog.SerializeProfiles(new SortableBindingList<SqlConnectionDialogProfile>(), "pw"));
            Assert.Empty(SqlConnectionDialog.DeserializeProfiles("", "pw"));
        }

        // The SQL login editor without a server: it opens with its pages locked until Connect.
        [Fact]
        public void Login_Editor_Opens_Unconnected_And_Takes_The_Texts_Of_A_Language_Interface()
        {
            using (Form form = new Form())
            {
                var editor = new SqlLoginEditor { Dock = DockStyle.Fill };
                // The second editor exists only as the source of texts handed to the first by
                // SetLanguage.
                var english = new SqlLoginEditor();
                form.Controls.Add(editor);
                form.Controls.Add(english);
                // Both handles must exist before the editors' inner controls are read.
                ModalBoxes.Run(() => form.Show(), texts => editor.IsHandleCreated && english.IsHandleCreated);

                Assert.Equal(3, ModalBoxes.Field<TreeView>(editor, "tvSettings").Nodes.Count);
                // The General panel and OK stay disabled while no server is connected.
                Assert.False(ModalBoxes.Field<Panel>(editor, "pnlGeneral").Enabled);
                Assert.False(ModalBoxes.Field<Button>(editor, "btnOK").Enabled);
                Assert.True(editor.IsNewLogin);
                Assert.Equal(LoginEditorViewModes.Settings, editor.ViewMode);

                // SetLanguage returns true when it accepts the culture name; the texts it loads
                // are then copied across at the next call.
                Assert.True(english.SetLanguage("en-GB"));
                editor.SetLanguage(english);
                Assert.Equal(english.TreeNodeGeneralText, editor.TreeNodeGeneralText);
                Assert.Equal(english.UserMappingDatabaseRoleHeaderText, editor.UserMappingDatabaseRoleHeaderText);
                Assert.Equal("Database role membership", editor.UserMappingDatabaseRoleHeaderText);
            }
        }

        // The SQL script editor: it colours the keywords and hands the script on in batches.
        [Fact]
        public void Script_Editor_Colours_Keywords_And_Splits_At_GO()
        {
            using (Form form = new Form())
            {
                var editor = new SqlScriptEditor { Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                ModalBoxes.Run(() => form.Show(), texts => editor.IsHandleCreated);

                editor.Script = "select 1 GO select 2";
                RichTextBox text = ModalBoxes.Field<RichTextBox>(editor, "rtbScript");
                // TrimEnd lets the check ignore trailing whitespace or a line break the box may
                // add.
                Assert.Equal("select 1 GO select 2", text.Text.TrimEnd());
                // The first six characters, "select", must be blue; index 7 is the "1", which must
                // not be.
                text.Select(0, 6);
                Assert.Equal(System.Drawing.Color.Blue.ToArgb(), text.SelectionColor.ToArgb());
                text.Select(7, 1);
                Assert.NotEqual(System.Drawing.Color.Blue.ToArgb(), text.SelectionColor.ToArgb());

                string[] batches = null;
                // The handler returns an already completed Task, so batches is filled before
                // Execute's task ends.
                editor.ExecuteClick += (sender, e) =>
                {
                    batches = e.GetBatches(false, false).Select(b => b.Trim()).ToArray();
                    return System.Threading.Tasks.Task.FromResult(true);
                };
                // Wait blocks until the handler has run; the split at GO yields two trimmed
                // batches.
                editor.Execute(false).Wait();
                Assert.Equal(new[] { "select 1", "select 2" }, batches);
            }
        }
    }
}
