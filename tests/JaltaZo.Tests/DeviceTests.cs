/*
 * xUnit tests that drive the main window through Desk. Each test runs against a temporary device
 * folder seeded with projects A and B and a PC folder, with message boxes and dialogs answered by
 * Desk's timer. They check what the device and PC lists show and which buttons are enabled, both
 * in project mode and in MapView drawing mode. They also check what deleting removes from disk,
 * and how the window reacts when the device folder is moved away and back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JaltaZo.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void RefreshListsAProjectAddedOnTheDevice()
        {
            Desk.Run(d =>
            {
                d.Start();
                // The file is added after Start loaded the list, so C can only appear because
                // Refresh re-reads the project folder.
                Desk.Write(d.Device + "/My Documents/My Project/C.gsp", "");
                d.Click("Refresh");
                Assert.Equal(new[] { "A", "B", "C" }, d.Items("PDAList"));
            });
        }

        [Fact]
        public void PcListShowsSubfoldersOrTheMapAndImageFiles()
        {
            Desk.Run(d =>
            {
                d.Start();
                Directory.CreateDirectory(d.Pc + "/site1");
                foreach (string name in new[] { "a.shp", "a.shp.xml", "a.dbf", "b.dxf", "c.jpg", "d.png", "e.bmp", "f.tif", "g.kvr", "h.gsf", "notes.txt" })
                    Desk.Write(d.Pc + "/" + name, "x");
                // as PathDlg_Click does once a folder is picked
                d.Form.PCPath = d.Pc;
                d.Get<TextBox>("FilePath").Text = d.Pc;
                // Before FileUP is checked, the PC folder lists only its subfolder site1 and none
                // of the loose files.
                d.Form.PCListRefresh(d.Form.PCPath);
                Assert.Equal(new[] { "site1" }, d.Items("PCList"));

                // Checking FileUP re-lists with no explicit refresh call. notes.txt, a.shp.xml and
                // a.dbf are left out, while each map and image type is kept; OrderBy is used
                // because display order is not part of the check.
                d.Get<RadioButton>("FileUP").Checked = true;
                Assert.Equal(new[] { "a.shp", "b.dxf", "c.jpg", "d.png", "e.bmp", "f.tif", "g.kvr", "h.gsf" }, d.Items("PCList").OrderBy(n => n));
            });
        }

        [Fact]
        public void DrawingModeListsTheDrawingFoldersAndSwapsTheButtons()
        {
            Desk.Run(d =>
            {
                // Created before Start so the drawing folder exists when the window first loads
                // the device.
                Directory.CreateDirectory(d.Device + "/Storage Card/Drawing1");
                d.Start();
                CheckBox mapView = d.Get<CheckBox>("MapView");
                // Checked raises its change handler synchronously, so the list and buttons are
                // swapped without pumping messages.
                mapView.Checked = true;
                Assert.Equal(new[] { "Drawing1" }, d.Items("PDAList"));
                // In drawing mode only the PC-to-device button is enabled; back in project mode it
                // is the reverse, and the delete button's text follows the mode.
                Assert.True(d.Get<Button>("PCPDA").Enabled);
                Assert.False(d.Get<Button>("PDAPC").Enabled);
                Assert.Equal("도면 삭제", d.Get<Button>("DeleteProject").Text);

                mapView.Checked = false;
                Assert.Equal(new[] { "A", "B" }, d.Items("PDAList"));
                Assert.False(d.Get<Button>("PCPDA").Enabled);
                Assert.True(d.Get<Button>("PDAPC").Enabled);
                Assert.Equal("프로젝트 삭제", d.Get<Button>("DeleteProject").Text);
            });
        }

        [Fact]
        public void DeleteProjectRemovesTheGspAndTheShapefilesItLists()
        {
            Desk.Run(d =>
            {
                string project = d.Device + "/My Documents/My Project/";
                // A.gsp names two shapefiles by device path among other lines. The B_point files
                // are not named in it, so they are expected to survive.
                Desk.Write(project + "A.gsp", "좌표계$TM\n\\My Documents\\My Project\\A_point.shp\n\\My Documents\\My Project\\A_polyline.shp\n로테이션$0\n");
                foreach (string ext in new[] { "shp", "shx", "dbf" })
                {
                    Desk.Write(project + "A_point." + ext, "x");
                    Desk.Write(project + "A_polyline." + ext, "x");
                    Desk.Write(project + "B_point." + ext, "x");
                }
                d.Start();
                ListBox list = d.Get<ListBox>("PDAList");

                // With no project selected, only the selection prompt appears and nothing is
                // deleted.
                d.Click("DeleteProject");
                Assert.Equal("삭제할 프로젝트를 선택해 주세요", d.Messages.Last());

                list.SelectedItem = "A";
                // Answering No to the confirmation leaves A.gsp in place.
                d.Reply = DialogResult.No;
                d.Click("DeleteProject");
                Assert.True(File.Exists(project + "A.gsp"));

                d.Reply = DialogResult.Yes;
                // a PC copy left from an earlier run: the project file cannot be copied
                File.WriteAllText(@"C:\Program Files\dalneRex Office\A.gsp", "old");
                d.Click("DeleteProject");
                // The delete reports an error and keeps A.gsp.
                Assert.Equal("프로젝트 삭제 오류", d.Messages.Last());
                Assert.True(File.Exists(project + "A.gsp"));

                // Clicked again with nothing else changed, it succeeds. A.gsp and both listed
                // shapefile sets (shp, shx, dbf) go, B's files stay, and the list shows only B.
                d.Click("DeleteProject");
                Assert.Equal("삭제 완료", d.Messages.Last());
                Assert.Equal(new[] { "B.gsp", "B_point.dbf", "B_point.shp", "B_point.shx" },
                    Desk.Files(project));
                Assert.Equal(new[] { "B" }, d.Items("PDAList"));
            });
        }

        [Fact]
        public void DeleteDrawingRemovesTheFolderAndItsFiles()
        {
            Desk.Run(d =>
            {
                // The drawing folder holds files, so deleting it must remove its contents as well
                // as the folder.
                Desk.Write(d.Device + "/Storage Card/Drawing1/a.gsf", "x");
                Desk.Write(d.Device + "/Storage Card/Drawing1/a.kvr", "x");
                d.Start();
                d.Get<CheckBox>("MapView").Checked = true;

                d.Click("DeleteProject");
                Assert.Equal("삭제할 도면을 선택해 주세요", d.Messages.Last());

                d.Get<ListBox>("PDAList").SelectedItem = "Drawing1";
                d.Click("DeleteProject");
                Assert.Equal("삭제 완료", d.Messages.Last());
                Assert.False(Directory.Exists(d.Device + "/Storage Card/Drawing1"));
                // With its only drawing gone, the list is empty.
                Assert.Empty(d.Items("PDAList"));
            });
        }

        [Fact]
        public void ConnectionWatchClearsOnUnplugAndReloadsOnReplug()
        {
            Desk.Run(d =>
            {
                Directory.CreateDirectory(d.Device + "/Storage Card/Drawing1");
                d.Start();
                // Moving the device folder away simulates unplugging; the window notices it by
                // itself, with no click.
                Directory.Move(d.Device, d.Device + ".away");
                d.WaitForMessage("장비 연결이 해제 되었습니다. 연결 후 다시 진행해 주세요");
                // The extra wait checks that the disconnect is reported once, not on every later
                // check.
                d.Pump(500);
                Assert.Single(d.Messages);
                Assert.Empty(d.Items("PDAList"));
                // While unplugged, every device action and the MapView toggle are disabled.
                Assert.All(new[] { "Refresh", "DeleteProject", "PCPDA", "PDAPC" }, b => Assert.False(d.Get<Button>(b).Enabled));
                Assert.False(d.Get<CheckBox>("MapView").Enabled);

                Directory.Move(d.Device + ".away", d.Device);
                d.WaitForMessage("장비가 연결 되었습니다.");
                // The reconnect reloads in project mode because MapView was unchecked, so A and B
                // return and PDAPC, not PCPDA, is enabled.
                Assert.Equal(new[] { "A", "B" }, d.Items("PDAList"));
                Assert.True(d.Get<Button>("PDAPC").Enabled);
                Assert.False(d.Get<Button>("PCPDA").Enabled);
                Assert.True(d.Get<Button>("DeleteProject").Enabled);

                // Second cycle in drawing mode: messages 3 and 4 are the second unplug and plug
                // notices, and the reload keeps drawing mode, listing Drawing1.
                d.Get<CheckBox>("MapView").Checked = true;
                Directory.Move(d.Device, d.Device + ".away");
                d.WaitFor(() => d.Messages.Count == 3, "the second unplug");
                Directory.Move(d.Device + ".away", d.Device);
                d.WaitFor(() => d.Messages.Count == 4, "the second plug");
                Assert.Equal(new[] { "Drawing1" }, d.Items("PDAList"));
            });
        }
    }
}
