/*
 * Drives the main form through downloads of one device project to the PC and checks what lands in
 * the PC folder. MakeProject writes a project file that lists two shapefiles, a device-format
 * polygon layer and a photo. Download then selects that project and presses the download button.
 * Each test runs inside Desk.Run after d.Start, with d.Dialog answering every form the download
 * opens and d.Reply picking the answer to the overwrite question. The tests cover the
 * shapefile-plus-KML path, the refusals and overwrite question, the DXF path with its per-layer
 * settings, and cancelling that path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace JaltaZo.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// Device-side folder in backslash form, prefixed to each file path written into P.gsp;
        /// MakeProject writes the matching files under d.Device with forward slashes.
        /// </summary>
        private const string Project = @"\My Documents\My Project\";

        /// <summary>A device project P: a point and a polyline shapefile, a polygon layer in the device's set, a photo.</summary>
        private static void MakeProject(Desk d)
        {
            string folder = d.Device + "/My Documents/My Project/";
            // Around the four file paths sit a header line and a trailing rotation line; the
            // assertions expect each listed file to reach the PC folder, so every path here has a
            // matching file below.
            Desk.Write(folder + "P.gsp", "좌표계$TM\n" + Project + "P_point.shp\n" + Project + "P_polyline.shp\n"
                + Project + "P_polygon.gsf\n" + Project + "photo.jpg\n로테이션$0\n");
            // Arguments are DXF group-code/value pairs: 0 starts an entity, 8 is its layer text,
            // 10 and 20 are X and Y. The second point, X 3 and Y 4, is what the KML and DXF checks
            // look for.
            Desk.Layer("point", folder + "P_point.shp", "0", "POINT", "8", "wells", "10", "1", "20", "2", "0", "POINT", "8", "wells", "10", "3", "20", "4");
            // One LINE from (0,0), codes 10/20, to (5,5), codes 11/21; the KML check expects it as
            // the coordinate string "0,0 5,5".
            Desk.Layer("polyline", folder + "P_polyline.shp", "0", "LINE", "8", "roads", "10", "0", "20", "0", "11", "5", "21", "5");
            // An LWPOLYLINE with 90 = 3 vertices and 70 = 1 (closed): (0,0), (4,0), (4,3). It is
            // written as .gsf, and the shp download copies it byte for byte to P_polygon.shp.
            Desk.Layer("polygon", folder + "P_polygon.gsf", "0", "LWPOLYLINE", "8", "parcels", "90", "3", "70", "1", "10", "0", "20", "0", "10", "4", "20", "0", "10", "4", "20", "3");
            Desk.Write(folder + "photo.jpg", "jpeg");
        }

        /// <summary>Picks the PC folder as PathDlg_Click does, selects P and clicks the download button.</summary>
        private static void Download(Desk d, string project = "P")
        {
            d.Form.PCPath = d.Pc;
            d.Get<TextBox>("FilePath").Text = d.Pc;
            d.Get<ListBox>("PDAList").SelectedItem = project;
            d.Click("PDAPC");
        }

        [Fact]
        public void DownloadAsShpCopiesConvertsAndWritesOneKml()
        {
            Desk.Run(d =>
            {
                MakeProject(d);
                d.Start();
                d.Dialog = f => true; // SelectType, Shp as it opens
                Download(d);
                d.WaitForMessage("다운로드 완료");
                string pc = d.Pc + "/P/";
                // Assert.Subset takes the superset first, so every listed name must exist in the
                // PC folder while extra files are still allowed: each shapefile with its .shx and
                // .dbf, the .gsf layer as a .shp triple, and one P.kml for the project.
                Assert.Subset(new HashSet<string>(Desk.Files(pc)), new HashSet<string> { "P.gsp", "photo.jpg", "P_point.shp", "P_point.shx", "P_point.dbf",
                    "P_polyline.shp", "P_polyline.shx", "P_polyline.dbf", "P_polygon.shp", "P_polygon.shx", "P_polygon.dbf", "P.kml" });
                Assert.Equal(File.ReadAllBytes(d.Device + "/My Documents/My Project/P_polygon.gsf"), File.ReadAllBytes(pc + "P_polygon.shp"));
                string kml = File.ReadAllText(pc + "P.kml");
                Assert.Contains("<kml xmlns=\"http://www.opengis.net/kml/2.2\">", kml);
                // Exactly three Placemark elements appear in the single KML built from all three
                // layers.
                Assert.Equal(3, Regex.Matches(kml, "<Placemark>").Count);
                // Coordinates are written as X,Y from group codes 10 and 20 of the second point.
                Assert.Contains("<coordinates>3,4</coordinates>", kml);
                Assert.Contains("<LineString><coordinates>0,0 5,5</coordinates></LineString>", kml);
                // The PC list is refreshed after the download and shows the new P folder and
                // nothing else.
                Assert.Equal(new[] { "P" }, d.Items("PCList"));
            });
        }

        [Fact]
        public void DownloadNeedsAProjectAndReplacesAnOldFolderOnlyAfterYes()
        {
            Desk.Run(d =>
            {
                MakeProject(d);
                d.Start();
                d.Dialog = f => true;
                // No project is selected yet, so the click must be refused with a message and
                // write nothing into the PC folder.
                d.Click("PDAPC");
                Assert.Equal("선택한 프로젝트는 다운로드 받을 수 없습니다. 프로젝트명을 확인 해 주세요", d.Messages.Last());
                Assert.Empty(Directory.GetFileSystemEntries(d.Pc));

                Desk.Write(d.Pc + "/P/old.txt", "old");
                // With P already on the PC the download first asks whether to replace it;
                // answering No leaves the old folder untouched and no completion is awaited.
                d.Reply = DialogResult.No;
                Download(d);
                Assert.Equal(new[] { "old.txt" }, Desk.Files(d.Pc + "/P"));

                // Yes clears the old folder before copying, so old.txt is gone and the new KML is
                // there.
                d.Reply = DialogResult.Yes;
                Download(d);
                d.WaitForMessage("다운로드 완료");
                Assert.DoesNotContain("old.txt", Desk.Files(d.Pc + "/P"));
                Assert.Contains("P.kml", Desk.Files(d.Pc + "/P"));

                // the project went from the device after the list was read
                File.Delete(d.Device + "/My Documents/My Project/P.gsp");
                // The question about the existing P folder and the refusal each add one message,
                // hence shown + 2, with the refusal last.
                int shown = d.Messages.Count;
                Download(d);
                d.WaitFor(() => d.Messages.Count == shown + 2, "the message after the question");
                Assert.Equal("선택한 프로젝트는 다운로드 받을 수 없습니다. 프로젝트명을 확인 해 주세요", d.Messages.Last());
            });
        }

        [Fact]
        public void DownloadAsDxfWritesALabelledDxfPerLayerAndDeletesTheCopies()
        {
            Desk.Run(d =>
            {
                MakeProject(d);
                d.Start();
                List<string> shown = new List<string>();
                // For every DxfSetting the empty height is refused first, so each layer adds one
                // refusal message; 2.5 then becomes the TEXT height, group 40, in the output.
                d.Dialog = f =>
                {
                    if (f is SelectType) ((RadioButton)f.Controls["DxfFileCheck"]).Checked = true;
                    if (f is DxfSetting)
                    {
                        ListBox fields = (ListBox)f.Controls["FieldList"];
                        shown.Add(f.Controls["TypeLabel"].Text + " " + string.Join("|", fields.Items.Cast<object>()));
                        fields.SelectedItem = "LAYER";
                        f.Controls["HeightText"].Text = "";
                        ((Button)f.Controls["OK_btn"]).PerformClick(); // refused: no height
                        f.Controls["HeightText"].Text = "2.5";
                    }
                    return true;
                };
                Download(d);
                d.WaitForMessage("다운로드 완료");
                // DxfSetting opens once per layer in project order, and each offers only the LAYER
                // field.
                Assert.Equal(new[] { "도형 종류 : 점(point) LAYER", "도형 종류 : 선(polyline) LAYER", "도형 종류 : 면(polygon) LAYER" }, shown);
                // Three refusals, one from the forced empty-height click in each DxfSetting.
                Assert.Equal(3, d.Messages.Count(m => m == "글자 높이를 숫자로 입력해 주세요"));
                string pc = d.Pc + "/P/";
                // Exact listing: the intermediate shapefile copies are deleted after conversion,
                // leaving one .dxf per layer beside P.gsp and the photo.
                Assert.Equal(new[] { "P.gsp", "P_point.dxf", "P_polygon.dxf", "P_polyline.dxf", "photo.jpg" }, Desk.Files(pc));
                string point = File.ReadAllText(pc + "P_point.dxf");
                Assert.StartsWith("0\nSECTION\n2\nENTITIES\n", point);
                Assert.EndsWith("0\nENDSEC\n0\nEOF\n", point);
                // Label for the second point: TEXT at X 3, Y 4, height 2.5 (group 40) and text
                // wells (group 1) from the source layer value, while the DXF layer (group 8) is
                // named after the file, P_point.
                Assert.Contains("0\nTEXT\n8\nP_point\n10\n3\n20\n4\n40\n2.5\n1\nwells\n", point);
                // Two POINT entities, one per source point; the labels are TEXT entities and do
                // not add to this count.
                Assert.Equal(2, Regex.Matches(point, "\nPOINT\n").Count);
                string polygon = File.ReadAllText(pc + "P_polygon.dxf");
                // The closed polygon becomes a POLYLINE with 66 = 1 (vertices follow) and 70 = 1
                // (closed).
                Assert.Contains("0\nPOLYLINE\n8\nP_polygon\n66\n1\n70\n1\n", polygon);
                Assert.Contains("1\nparcels\n", polygon);

                // a damaged layer on the device cannot be converted
                Desk.Write(d.Device + "/My Documents/My Project/R.gsp", Project + "R_point.shp\n");
                // Every part of R's point layer holds only "x", so the shapefile cannot be read.
                foreach (string ext in new[] { "shp", "shx", "dbf" }) Desk.Write(d.Device + "/My Documents/My Project/R_point." + ext, "x");
                // Refresh rereads the device list so that R can be selected.
                d.Click("Refresh");
                Download(d, "R");
                d.WaitForMessage("shp파일 오류");
                // Only P's earlier download completed; R stopped at the error.
                Assert.Single(d.Messages, "다운로드 완료");
            });
        }

        [Fact]
        public void CancelInDxfSettingEndsTheDownloadAndTheNextOneStillRuns()
        {
            Desk.Run(d =>
            {
                MakeProject(d);
                d.Start();
                // While false, the handler cancels every DxfSetting, so each download ends at its
                // first layer's settings.
                bool confirm = false;
                d.Dialog = f =>
                {
                    if (f is SelectType) ((RadioButton)f.Controls["DxfFileCheck"]).Checked = true;
                    return f is SelectType || confirm;
                };
                for (int i = 1; i <= 5; i++)
                {
                    Download(d);
                    // Dialogs accumulates over the test, so i DxfSetting forms after i downloads
                    // means each cancelled download opened one and went no further; the pump gives
                    // any leftover work time to show.
                    d.WaitFor(() => d.Dialogs.OfType<DxfSetting>().Count() == i && d.Dialogs.All(f => !f.Visible), "DxfSetting to close");
                    d.Pump(300);
                    Assert.DoesNotContain("다운로드 완료", d.Messages);
                    // No completion and no .dxf after any of the five cancels.
                    Assert.Empty(Directory.GetFiles(d.Pc + "/P", "*.dxf"));
                }

                // The sixth download accepts every form and must still produce all three DXF
                // files, so the earlier cancels left the form able to download.
                confirm = true;
                Download(d);
                d.WaitForMessage("다운로드 완료");
                Assert.Equal(3, Directory.GetFiles(d.Pc + "/P", "*.dxf").Length);
            });
        }
    }
}
