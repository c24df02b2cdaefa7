/*
 * Tests toolbox helpers against the running system: ConnectionManager with each client kind,
 * FileTools creating, locking and putting config files, GeneralTools lookups, text box filters,
 * the column sorter, saving a template, and registry keys. Dialogs.Answer lets code that shows
 * modal message boxes run without a user by closing each box and recording what it showed. All
 * classes share the "Toolbox" collection, so xUnit runs them one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using QUALARA.DorterenToolBox;
using QUALARA.FennoTix;
using Xunit;
using ClientType = QUALARA.DorterenToolBox.ConnectionManager.ClientType;

namespace Qualara.Tests.Toolbox
{
    // Runs an action and answers every dialog it shows (as a user would press a button), returning
    // each dialog's caption and text. The toolbox tests share one collection: they make forms on
    // their own thread and share the stand-in system.
    internal static class Dialogs
    {
        /// <summary>
        /// Returns the dialogs in the order they were closed, each as "caption: text", where the
        /// text is the form's private msgbox_text, or empty if the form has no such field.
        /// </summary>
        public static List<string> Answer(Action action)
        {
            List<string> seen = new List<string>();
            // A Windows Forms timer ticks only while messages are pumped on this thread, which a
            // modal dialog's loop does, so the tick can close a dialog that is blocking action.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                List<Form> open = new List<Form>();
                // Copies the open forms first, because closing a form changes
                // Application.OpenForms while it is being looped over.
                foreach (Form f in Application.OpenForms) open.Add(f);
                foreach (Form f in open)
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(f.Text + ": " + (text == null ? "" : text.GetValue(f)));
                    f.Close();
                }
            };
            timer.Start();
            // The timer is disposed even if action throws, so it doesn't keep closing forms in
            // later tests.
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }
    }

    [Collection("Toolbox")]
    public class ConnectionManagerTests
    {
        [Theory]
        [InlineData(ClientType.Ssi, "localhost")]
        [InlineData(ClientType.Dpi, "localhost:1001")]
        [InlineData(ClientType.MsgI, "LOCALHOST")]
        [InlineData(ClientType.Sdi, "localhost")]
        public void EachClientConnectsToTheSystem(ClientType type, string connection)
        {
            // "LOCALHOST" and "localhost:1001" both end up as host "localhost" with ESN 1001; user
            // "admin" is read from the system view file, and only the Ssi kind gets FileTools.
            ConnectionManager cm = new ConnectionManager(connection, type, ModuleType.System, false);
            Assert.Equal(ConnectionState.Connected, cm.connHandlerProp.ConnState);
            Assert.Equal("localhost", cm.hostNameProp);
            Assert.Equal(1001, cm.host.Esn);
            Assert.Equal("admin", cm.userIdProp);
            Assert.NotNull(cm.theSecurityProp);
            Assert.Equal(type == ClientType.Ssi, cm.theFTProp != null);

            // A second connect is answered "already connected", which still counts as connected.
            cm.manipulateClient(ConnectionManager.ClientAction.Connect);
            Assert.Equal(ConnectionState.Connected, cm.connHandlerProp.ConnState);
            Assert.Equal(0, cm.connHandlerProp.FailCode);
            cm.CleanMe();
            cm.manipulateClient(ConnectionManager.ClientAction.Dispose);
        }

        [Fact]
        public void WrongPasswordIsReportedAndDoesNotHang()
        {
            string file = Path.GetTempFileName();
            // Copies SystemView.txt from the test directory with a wrong password and points
            // SYSTEMVIEW_FILE at the copy; the finally block clears the variable and deletes the
            // file, so later tests read the real file.
            File.WriteAllText(file, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemView.txt"))
                .Replace("UserPW=Secret-1", "UserPW=wrong"));
            Environment.SetEnvironmentVariable("SYSTEMVIEW_FILE", file);
            try
            {
                ConnectionManager cm = null;
                // The error box that the constructor shows is closed by Answer; exactly one box
                // must appear, the state must be Failed with BadAccount, and neither FileTools nor
                // security data is set up.
                List<string> shown = Dialogs.Answer(() => cm = new ConnectionManager("localhost", ClientType.Ssi, ModuleType.System, false));
                Assert.Equal(ConnectionState.Failed, cm.connHandlerProp.ConnState);
                Assert.Equal((long)TriPPErrorCode.BadAccount, cm.connHandlerProp.FailCode);
                Assert.Null(cm.theFTProp);
                Assert.Null(cm.theSecurityProp);
                Assert.Single(shown);
                Assert.Contains("Connection Manager Error: Error#:  41100203\nThe account or password is wrong.", shown[0]);
                cm.CleanMe();
                cm.manipulateClient(ConnectionManager.ClientAction.Dispose);
            }
            finally
            {
                Environment.SetEnvironmentVariable("SYSTEMVIEW_FILE", null);
                File.Delete(file);
            }
        }

        [Fact]
        public void UnknownEsnIsAnError()
        {
            // An ESN after the colon that the system doesn't have is thrown from the constructor
            // rather than reported as a Failed state.
            GeneralException e = Assert.Throws<GeneralException>(() => new ConnectionManager("localhost:999", ClientType.Ssi, ModuleType.System, false));
            Assert.Equal(0x41000004L, e.FailCode);
        }
    }

    [Collection("Toolbox")]
    public class FileToolsTests
    {
        [Fact]
        public void MissingFileIsCreatedThenUpdatedAndPut()
        {
            ConnectionManager cm = new ConnectionManager("localhost", ClientType.Ssi, ModuleType.System, false);
            SsiClient client = (SsiClient)cm.theClient;
            FileTools ft = cm.theFTProp;
            // Asking with the lock for a file that doesn't exist creates it; setNewRoot gives it a
            // root, the new file's minWriteGroup is 12, and updateFile(true) puts it.
            ft.setNewFile("Toolbox-Created.cfg", true);
            ft.setNewRoot();
            Assert.NotNull(ft.theRootProp);
            Assert.Equal(12, ft.minWriteGroup);
            ft.updateFile(true);

            // Asked for again by its name as given (it is stored lower-cased), the file is found, not made anew.
            ft.setNewFile("Toolbox-Created.cfg", true);
            // Fetched without a lock by its lower-cased name; after the one put it holds
            // DataVersion 2, License 1, MinReadGroup 6 and Version 1.
            CfgFile stored = client.GetFile("toolbox-created.cfg", false);
            Assert.Equal(2, stored.DataVersion);
            Assert.Equal(1, stored.License);
            Assert.Equal(6, stored.MinReadGroup);
            Assert.Equal(1, stored.Version);
            stored.Dispose();
            cm.CleanMe();
        }

        [Fact]
        public void LockedOrUnlockedFilesAreRefused()
        {
            ConnectionManager first = new ConnectionManager("localhost", ClientType.Ssi, ModuleType.System, false);
            ConnectionManager second = new ConnectionManager("localhost", ClientType.Ssi, ModuleType.System, false);
            first.theFTProp.setNewFile("toolbox-locked.cfg", true);

            // Another client's lock is an error, not a missing file to create.
            GeneralException e = Assert.Throws<GeneralException>(() => second.theFTProp.setNewFile("toolbox-locked.cfg", true));
            Assert.Equal((long)SsiErrorCode.FileLocked, e.FailCode);

            // A file fetched without its lock can't be put back.
            first.theFTProp.updateFile(true);
            second.theFTProp.setNewFile("toolbox-locked.cfg", false);
            e = Assert.Throws<GeneralException>(() => second.theFTProp.updateFile(false));
            Assert.Equal((long)SsiErrorCode.FileNotLocked, e.FailCode);
            first.CleanMe();
            second.CleanMe();
        }
    }

    [Collection("Toolbox")]
    public class GeneralToolsTests
    {
        [Fact]
        public void GroupAndDeviceLookups()
        {
            ConnectionManager cm = new ConnectionManager("localhost", ClientType.Dpi, ModuleType.System, false);
            DpiClient client = (DpiClient)cm.theClient;
            TextBox box = new TextBox();

            // For group 5001 the box shows the group's name and its tag holds the group's ISAddr
            // with AllowedGrpRsp true; for response group 5002 with the last argument false, the
            // call returns false and the name gets " (RSP GROUP)".
            Assert.True(GeneralTools.setGrpTextBox(box, client, 5001, true));
            Assert.Equal("All Staff", box.Text);
            GeneralTools.GroupTextBoxTag tag = (GeneralTools.GroupTextBoxTag)box.Tag;
            Assert.Equal(5001, tag.GrpVal.ISAddr);
            Assert.True(tag.AllowedGrpRsp);

            Assert.False(GeneralTools.setGrpTextBox(box, client, 5002, false));
            Assert.Equal("Response Team (RSP GROUP)", box.Text);

            // Another account's group is not found: the box stays as it was.
            Assert.True(GeneralTools.setGrpTextBox(box, client, 5003, false));
            Assert.Equal("Response Team (RSP GROUP)", box.Text);

            // A known device id gives "last, first"; an unknown id gives null.
            Assert.Equal("Berg, Anna", GeneralTools.GetDeviceFullName(client, 1001));
            Assert.Null(GeneralTools.GetDeviceFullName(client, 9999));
            cm.manipulateClient(ConnectionManager.ClientAction.Dispose);
            cm.CleanMe();
        }
    }

    [Collection("Toolbox")]
    public class FormHelperTests
    {
        static string Filter(EventHandler filter, string text)
        {
            TextBox box = new TextBox();
            box.TextChanged += filter;
            // Setting Text raises TextChanged, and the filter rewrites Text inside that handler,
            // so the value read back is the filtered one.
            box.Text = text;
            return box.Text;
        }

        [Fact]
        public void TextBoxFilters()
        {
            // Examples: "a b\tc " becomes "abc", "a1 b2-3" becomes "123", and "0xFG1a" becomes
            // "0F1a" because 'x' and 'G' are not hex; the "(multiple values)" placeholder passes
            // both the whitespace and the hex filters unchanged.
            Assert.Equal("abc", Filter(TextBoxHandlers.noWhiteSpaceTextBox_TextChanged, "a b\tc "));
            Assert.Equal("(multiple values)", Filter(TextBoxHandlers.noWhiteSpaceTextBox_TextChanged, "(multiple values)"));
            Assert.Equal("123", Filter(TextBoxHandlers.onlyDigitsTextBox_TextChanged, "a1 b2-3"));
            Assert.Equal("abc12", Filter(TextBoxHandlers.onlyDigitsOrLettersTextBox_TextChanged, "ab-c_1 2"));
            Assert.Equal("0F1a", Filter(TextBoxHandlers.onlyHexorDigitsTextBox_TextChanged, "0xFG1a"));
            Assert.Equal("(multiple values)", Filter(TextBoxHandlers.onlyHexorDigitsTextBox_TextChanged, "(multiple values)"));
        }

        [Fact]
        public void ColSorterOrdersAlarmRows()
        {
            ListViewItem a = new ListViewItem(new[] { "2024-01-02", "dev", "P1", "On", "door open", "x" });
            ListViewItem b = new ListViewItem(new[] { "2024-01-01", "dev", "P1", "On", "Battery low", "x" });
            ColSorter sorter = new ColSorter();
            // With the default settings a sorts before b; after switching to ascending, sorting
            // puts b first.
            Assert.Equal(-1, sorter.Compare(a, b));

            sorter.sortTypeProp = SortOrder.Ascending;
            ArrayList rows = new ArrayList { a, b };
            rows.Sort(sorter);
            Assert.Same(b, rows[0]);
            sorter.sortTypeProp = SortOrder.Descending;
            // Descending on column 0 compares b after a; column 6, past the rows' six subitems,
            // compares as equal without a dialog.
            sorter.colToSortProp = 0;
            Assert.True(sorter.Compare(b, a) > 0);
            sorter.colToSortProp = 6;
            Assert.Equal(0, sorter.Compare(a, b));

            sorter.sortTypeProp = SortOrder.Ascending;
            // Column 7 shows the "can not be sorted" dialog once and returns -1.
            sorter.colToSortProp = 7;
            List<string> shown = Dialogs.Answer(() => Assert.Equal(-1, sorter.Compare(a, b)));
            Assert.Equal(new[] { "Column Sorter Error: This column can not be sorted." }, shown);
        }

        [Fact]
        public void GenericDataTypeInComboBoxes()
        {
            ComboBox combo = new ComboBox();
            // An item whose third argument is true shows as "value - name", otherwise as the name
            // alone; setComboBox selects the item whose value is 9, at index 1.
            combo.Items.Add(new GenericDataType("Door", 7, true));
            combo.Items.Add(new GenericDataType("Window", 9, false));
            GeneralTools.setComboBox(combo, 9);
            Assert.Equal(1, combo.SelectedIndex);
            Assert.Equal("7 - Door", combo.Items[0].ToString());
            Assert.Equal("Window", combo.Items[1].ToString());
        }

        [Fact]
        public void TemplateIsSavedAndReadBack()
        {
            TemplateData t = new TemplateData();
            t.paddr = 1001;
            t.flags = DpiDevFlag.SyncStatusMsgs;
            t.mode = DpiDevModeType.DevModeType_StandBy;
            t.Rxpflags = DpiRxpDevFlag.Flag2;
            t.lastName = "Berg";
            // isAddr and StatusString are already allocated by the TemplateData constructor, so
            // elements can be set directly; both arrays must survive the BinaryFormatter round
            // trip.
            t.isAddr[3] = 5002;
            t.StatusString[0] = "In";

            string file = Path.GetTempFileName();
            using (FileStream s = File.Create(file))
                new BinaryFormatter().Serialize(s, t);
            TemplateData back;
            using (FileStream s = File.OpenRead(file))
                back = (TemplateData)new BinaryFormatter().Deserialize(s);
            File.Delete(file);

            Assert.Equal(1001, back.paddr);
            Assert.Equal(DpiDevFlag.SyncStatusMsgs, back.flags);
            Assert.Equal(DpiDevModeType.DevModeType_StandBy, back.mode);
            Assert.Equal(DpiRxpDevFlag.Flag2, back.Rxpflags);
            Assert.Equal("Berg", back.lastName);
            Assert.Equal(5002, back.isAddr[3]);
            Assert.Equal("In", back.StatusString[0]);
        }

        [Fact]
        public void RegistryHelpers()
        {
            // Mono keeps HKLM under MONO_REGISTRY_PATH (read at first use) and HKCU under ~/.mono.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "qualara-tests-registry"));
            // A missing value reads back as null, and subkey names are compared without regard to
            // case.
            CustomRegKey user = new CustomRegKey(@"Software\QualaraTests");
            user.setRegValue("Host", "localhost");
            Assert.Equal("localhost", user.getRegValue("Host"));
            Assert.Null(user.getRegValue("Missing"));
            CustomRegKey software = new CustomRegKey("Software");
            Assert.Contains("QualaraTests", software.getRegSubKeyNames(), StringComparer.OrdinalIgnoreCase);
            software.deleteRegSubKeyTree("QualaraTests");
            Assert.DoesNotContain("QualaraTests", software.getRegSubKeyNames(), StringComparer.OrdinalIgnoreCase);

            // Writes under the local machine hive and reads the value back through a new key
            // object, so the value comes from the store and not from the object that wrote it.
            CustomLocMachineRegKey machine = new CustomLocMachineRegKey(@"Software\QualaraTests\Toolbox");
            machine.setRegValue("Host", "127.0.0.1");
            Assert.Equal("127.0.0.1", new CustomLocMachineRegKey(@"Software\QualaraTests\Toolbox").getRegValue("Host"));
            CustomLocMachineRegKey machineParent = new CustomLocMachineRegKey(@"Software\QualaraTests");
            machineParent.deleteRegSubKeyTree("Toolbox");
            Assert.Empty(machineParent.getRegSubKeyNames());

            // Deleting a key that isn't there is shown, not thrown.
            List<string> shown = Dialogs.Answer(() => machineParent.deleteRegSubKeyTree("Toolbox"));
            Assert.Single(shown);
            Assert.StartsWith("Custom Registry Key: Deletion of a root hive", shown[0]);
        }
    }
}
