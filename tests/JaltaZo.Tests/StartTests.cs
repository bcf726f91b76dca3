/*
 * Checks what the main form does on start, with and without a simulated device, and checks the
 * CRapi calls that copy to and launch on the device. Desk.Run supplies a device tree with projects
 * A and B and a Storage Card folder unless withDevice is false.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JaltaZo.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartListsTheDeviceProjectsAndFindsTheStorageCard()
        {
            Desk.Run(d =>
            {
                d.Start();
                Assert.Equal(new[] { "A", "B" }, d.Items("PDAList"));
                // The card path keeps a doubled trailing backslash, and the assertion expects
                // exactly that form.
                Assert.Equal(@"\Storage Card\\", d.Form.PathDevice);
                // CheckDevice is set once the device is found, and a normal start shows no
                // message.
                Assert.True(d.Form.CheckDevice);
                Assert.Empty(d.Messages);
            });
        }

        [Fact]
        public void StartMarksACardWhenNoneIsMarkedAndMyDocumentsComesFirst()
        {
            Desk.Run(d =>
            {
                // With Storage Card replaced by SD Card, start picks the SD Card and copies the
                // PC's geoSystem file onto it as its mark.
                Directory.Delete(d.Device + "/Storage Card", true);
                Directory.CreateDirectory(d.Device + "/SD Card");
                d.Start();
                Assert.Equal(@"\SD Card\\", d.Form.PathDevice);
                Assert.Equal(File.ReadAllText(@"C:\Program Files\dalneRex Office\geoSystem"), File.ReadAllText(d.Device + "/SD Card/geoSystem"));

                // A geoSystem in My Documents wins over the card, so DeviceSave returns My
                // Documents.
                Desk.Write(d.Device + "/My Documents/geoSystem", "");
                Assert.Equal(@"\My Documents\\", d.Form.DeviceSave());
            });
        }

        [Fact]
        public void StartWithoutDeviceTellsAndClosesTheWindow()
        {
            Desk.Run(d =>
            {
                // Without a device CheckRAPI is false, and start must show the message and hide
                // the window.
                Assert.False(new CRapi().CheckRAPI());
                d.Start();
                d.WaitForMessage("장비 연결을 확인해 주세요");
                d.WaitFor(() => !d.Form.Visible, "the window to close");
            }, withDevice: false);
        }

        [Fact]
        public void CRapiTellsAFailedCopyOrLaunch()
        {
            Desk.Run(d =>
            {
                CRapi rapi = new CRapi();
                string app = Path.Combine(d.Pc, "app.exe");
                File.WriteAllText(app, "app");
                Assert.True(rapi.CeCopyToDevice(app, @"\My Documents\app.exe"));
                Assert.Equal("app", File.ReadAllText(d.Device + "/My Documents/app.exe"));
                // A second copy onto a file that now exists returns false.
                Assert.False(rapi.CeCopyToDevice(app, @"\My Documents\app.exe"));

                Assert.True(rapi.CeRunApplication(@"\My Documents\app.exe"));
                Assert.False(rapi.CeRunApplication(@"\My Documents\none.exe"));
                // A failed launch also shows a message carrying the error code.
                Assert.Equal("Failed to start application. Errorcode = 2", d.Messages.Last());
            });
        }
    }
}
