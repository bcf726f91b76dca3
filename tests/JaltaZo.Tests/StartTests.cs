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
                Assert.Equal(new[] { "A", "B" }, d.Get<ListBox>("PDAList").Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal(@"\Storage Card\\", d.Form.PathDevice);
                Assert.True(d.Form.CheckDevice);
                Assert.Empty(d.Messages);
            });
        }

        [Fact]
        public void StartWithoutDeviceTellsAndClosesTheWindow()
        {
            Desk.Run(d =>
            {
                Assert.False(new CRapi().CheckRAPI());
                d.Start();
                d.WaitForMessage("장비 연결을 확인해 주세요");
                d.WaitFor(() => !d.Form.Visible, "the window to close");
            }, withDevice: false);
        }
    }
}
