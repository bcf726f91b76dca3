/*
 * Drives uploads from a PC folder to the device's Storage Card in drawing mode and checks the
 * converted files there. MakeDrawings fills a folder with a shapefile, a DXF, a device-format
 * layer and images. DrawingMode starts the form with MapView checked and the PC list pointed at a
 * folder. Corners answers the coordinate form, and Header reads the first line of a produced .kvr.
 * The tests upload whole folders, single files, and several folders in a row or together, and they
 * cancel or validate the coordinate form.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace JaltaZo.Tests
{
    public class UploadTests
    {
        /// <summary>A shapefile, a DXF with a point, a line and a closed polyline, a device set, a tif, a jpg and a kvr.</summary>
        private static void MakeDrawings(string folder)
        {
            // A point shapefile; the assertions show Desk.Layer leaves a.dbf and a.shx beside it,
            // which the upload copies as a.KDB and a.KPI.
            Desk.Layer("point", folder + "/a.shp", "0", "POINT", "8", "wells", "10", "1", "20", "2");
            Desk.Write(folder + "/a.shp.xml", "<metadata/>");
            // Hand-written DXF with one POINT, one LINE and a POLYLINE marked 70 = 1 (closed) with
            // three VERTEX entries; the upload splits it into one layer per geometry kind.
            Desk.Write(folder + "/b.dxf", "0\nSECTION\n2\nENTITIES\n0\nPOINT\n8\nP\n10\n1\n20\n2\n0\nLINE\n8\nL\n10\n0\n20\n0\n11\n5\n21\n5\n"
                + "0\nPOLYLINE\n8\nA\n66\n1\n70\n1\n0\nVERTEX\n10\n0\n20\n0\n0\nVERTEX\n10\n4\n20\n0\n0\nVERTEX\n10\n4\n20\n3\n0\nSEQEND\n0\nENDSEC\n0\nEOF\n");
            // Already in device format, so its .KDB reaches the device unchanged.
            Desk.Layer("polyline", folder + "/c.gsf", "0", "LINE", "8", "roads", "10", "0", "20", "0", "11", "5", "21", "5");
            Desk.Write(folder + "/d.tif", "tiff");
            Desk.Write(folder + "/e.jpg", "jpeg");
            // A .kvr that already exists keeps its own header on upload.
            Desk.Write(folder + "/f.kvr", "KVR 1 2 3 4 f.tif\n");
        }

        private static void DrawingMode(Desk d, string pcFolder)
        {
            d.Start();
            // MapView switches the form into drawing mode before the PC path is set and the list
            // refreshed; the refresh makes the folder's entries selectable.
            d.Get<CheckBox>("MapView").Checked = true;
            d.Form.PCPath = pcFolder;
            d.Get<TextBox>("FilePath").Text = pcFolder;
            d.Form.PCListRefresh(d.Form.PCPath);
        }

        /// <summary>CoordinateSet answered with the corners 100 200 300 50.</summary>
        private static bool Corners(Form f)
        {
            string[] values = { "100", "200", "300", "50" };
            string[] boxes = { "LXText", "LYText", "RXText", "RYText" };
            // Fills LX, LY, RX and RY with 100, 200, 300 and 50, which reappear in a .kvr header
            // as KVR 100 200 300 50.
            for (int i = 0; i < 4; i++) f.Controls[boxes[i]].Text = values[i];
            return true;
        }

        private static string Header(string kvr)
        {
            // Only the first line is returned, decoded as ASCII.
            return File.ReadAllLines(kvr, Encoding.ASCII)[0];
        }

        [Fact]
        public void FolderUploadConvertsEachFileIntoADeviceFolderAndRefusesASecondTime()
        {
            Desk.Run(d =>
            {
                MakeDrawings(d.Pc + "/site1");
                // lone holds a .shp with no .dbf or .shx and is used at the end to trigger the
                // conversion error.
                Desk.Write(d.Pc + "/lone/z.shp", "x");
                DrawingMode(d, d.Pc);
                d.Dialog = Corners;
                d.Get<ListBox>("PCList").SelectedItem = "site1";
                // Uploading site1 creates a device folder of the same name under Storage Card.
                d.Click("PCPDA");
                d.WaitForMessage("장비로 업로드 완료");

                string device = d.Device + "/Storage Card/site1/";
                // Shapefile parts are byte copies with new extensions: .shp to .gsf, .dbf to .KDB,
                // .shx to .KPI.
                Assert.Equal(File.ReadAllBytes(d.Pc + "/site1/a.shp"), File.ReadAllBytes(device + "a.gsf"));
                Assert.Equal(File.ReadAllBytes(d.Pc + "/site1/a.dbf"), File.ReadAllBytes(device + "a.KDB"));
                Assert.Equal(File.ReadAllBytes(d.Pc + "/site1/a.shx"), File.ReadAllBytes(device + "a.KPI"));
                // one shape of each kind: the shape type at byte 32 of the .shp bytes, one 8-byte index entry after the 100-byte header
                foreach (var kind in new[] { Tuple.Create("point", 1), Tuple.Create("polyline", 3), Tuple.Create("polygon", 5) })
                {
                    // Shape types 1, 3 and 5 are the shapefile codes for point, polyline and
                    // polygon, read with BitConverter in the machine's byte order.
                    Assert.Equal(kind.Item2, BitConverter.ToInt32(File.ReadAllBytes(device + "b-" + kind.Item1 + "-CAD.gsf"), 32));
                    Assert.Equal(108, new FileInfo(device + "b-" + kind.Item1 + "-CAD.KPI").Length);
                    Assert.True(File.Exists(device + "b-" + kind.Item1 + "-CAD.KDB"));
                }
                Assert.Equal(File.ReadAllBytes(d.Pc + "/site1/c.KDB"), File.ReadAllBytes(device + "c.KDB"));
                // The tif's header holds zero corners, while the jpg's holds the corners that
                // Corners typed.
                Assert.Equal("KVR 0 0 0 0 d.tif", Header(device + "d.kvr"));
                Assert.Equal("KVR 100 200 300 50 e.jpg", Header(device + "e.kvr"));
                // The image bytes follow the header line inside the .kvr.
                Assert.EndsWith("\njpeg", File.ReadAllText(device + "e.kvr"));
                Assert.Equal("KVR 1 2 3 4 f.tif", Header(device + "f.kvr"));
                // The device list is refreshed to include the new folder.
                Assert.Contains("site1", d.Items("PDAList"));

                // Uploading the same folder again is refused because site1 now exists on the
                // device.
                d.Get<ListBox>("PCList").SelectedItem = "site1";
                d.Click("PCPDA");
                d.WaitForMessage("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");

                // a shapefile without its .dbf and .shx
                d.Get<ListBox>("PCList").ClearSelected();
                d.Get<ListBox>("PCList").SelectedItem = "lone";
                d.Click("PCPDA");
                d.WaitForMessage("변환 오류 : 파일 확인 바랍니다");
            });
        }

        [Fact]
        public void FileUploadPutsTheSelectedFilesIntoAFolderNamedAfterThePcFolder()
        {
            Desk.Run(d =>
            {
                MakeDrawings(d.Pc + "/site2");
                DrawingMode(d, d.Pc + "/site2");
                // FileUP makes PCList show the files of site2, and the device folder takes the PC
                // folder's name.
                d.Get<RadioButton>("FileUP").Checked = true;
                d.Dialog = Corners;
                ListBox list = d.Get<ListBox>("PCList");
                list.SelectedItem = "c.gsf";
                d.Click("PCPDA");
                d.WaitForMessage("장비로 업로드 완료");
                list.ClearSelected();
                // Two files in one click make one upload with one completion message, so two
                // messages in all.
                foreach (string name in new[] { "a.shp", "e.jpg" }) list.SelectedItems.Add(name);
                d.Click("PCPDA");
                d.WaitFor(() => d.Messages.Count == 2, "the second upload");
                Assert.Equal("장비로 업로드 완료", d.Messages.Last());

                // Exact listing: only the outputs of the three chosen files arrive; b.dxf, d.tif
                // and f.kvr were not selected.
                Assert.Equal(new[] { "a.KDB", "a.KPI", "a.gsf", "c.KDB", "c.KPI", "c.gsf", "e.kvr" },
                    Desk.Files(d.Device + "/Storage Card/site2"));
                Assert.Equal("KVR 100 200 300 50 e.jpg", Header(d.Device + "/Storage Card/site2/e.kvr"));
            });
        }

        [Fact]
        public void FolderUploadsOfAJpgInARowAndTogetherAllComplete()
        {
            Desk.Run(d =>
            {
                Desk.Write(d.Pc + "/img1/a.jpg", "jpeg");
                Desk.Write(d.Pc + "/img2/b.jpg", "jpeg");
                Desk.Write(d.Pc + "/img3/c.jpg", "jpeg");
                Desk.Write(d.Pc + "/img4/e.jpg", "jpeg");
                DrawingMode(d, d.Pc);
                d.Dialog = Corners;
                ListBox list = d.Get<ListBox>("PCList");
                foreach (string folder in new[] { "img1", "img2" })
                {
                    list.ClearSelected();
                    list.SelectedItem = folder;
                    d.Click("PCPDA");
                    // Each single upload must add one completion message before the next one
                    // starts.
                    d.WaitFor(() => d.Messages.Count(m => m == "장비로 업로드 완료") == (folder == "img1" ? 1 : 2), folder + "'s upload");
                    Assert.Contains(folder, d.Items("PDAList"));
                }
                list.ClearSelected();
                foreach (string folder in new[] { "img3", "img4" }) list.SelectedItems.Add(folder);
                d.Click("PCPDA");
                // img3 and img4 together add one completion, bringing the count to three, and each
                // folder gets its own .kvr.
                d.WaitFor(() => d.Messages.Count(m => m == "장비로 업로드 완료") == 3, "the upload of img3 and img4 together");
                Assert.Equal(new[] { "c.kvr" }, Desk.Files(d.Device + "/Storage Card/img3"));
                Assert.Equal(new[] { "e.kvr" }, Desk.Files(d.Device + "/Storage Card/img4"));
                Assert.Contains("img3", d.Items("PDAList"));
                Assert.Contains("img4", d.Items("PDAList"));

                // img1 is on the device already
                list.ClearSelected();
                list.SelectedItem = "img1";
                d.Click("PCPDA");
                d.WaitForMessage("장비에 같은 도면이 있습니다. 확인 후 다시 시도해 주세요");
                // The refused repeat adds no completion.
                Assert.Equal(3, d.Messages.Count(m => m == "장비로 업로드 완료"));
            });
        }

        [Fact]
        public void CancelInCoordinateSetEndsTheUpload()
        {
            Desk.Run(d =>
            {
                Desk.Write(d.Pc + "/site3/e.jpg", "jpeg");
                DrawingMode(d, d.Pc);
                d.Get<ListBox>("PCList").SelectedItem = "site3";
                d.Click("PCPDA");
                // No Dialog handler is set here, so the test waits for the CoordinateSet to be
                // hidden without accepted corners, then pumps 500 ms so that any late message or
                // file would show.
                d.WaitFor(() => d.Dialogs.OfType<CoordinateSet>().Any(f => !f.Visible), "CoordinateSet to close");
                d.Pump(500);
                // Ending at the coordinate form shows no message at all and writes no .kvr.
                Assert.Empty(d.Messages);
                Assert.False(File.Exists(d.Device + "/Storage Card/site3/e.kvr"));
            });
        }

        [Fact]
        public void CoordinateSetKeepsOpenUntilEveryCornerIsANumber()
        {
            Desk.Run(d =>
            {
                CoordinateSet dialog = new CoordinateSet();
                dialog.Show();
                Corners(dialog);
                // One non-number corner is enough to keep the form open and CheckCoor false.
                dialog.Controls["RYText"].Text = "x";
                ((Button)dialog.Controls["OK_btn"]).PerformClick();
                d.WaitForMessage("좌표를 숫자로 입력해 주세요");
                Assert.False(dialog.CheckCoor);
                Assert.True(dialog.Visible);

                dialog.Controls["RYText"].Text = "50.5";
                ((Button)dialog.Controls["OK_btn"]).PerformClick();
                Assert.True(dialog.CheckCoor);
                // Corners are parsed as numbers, so 50.5 keeps its fraction; OK then hides the
                // form.
                Assert.Equal(new[] { 100, 200, 300, 50.5 }, new[] { dialog.LX, dialog.LY, dialog.RX, dialog.RY });
                Assert.False(dialog.Visible);
            });
        }
    }
}
