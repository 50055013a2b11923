using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using WebMapControl;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    /// <summary>
    /// Drives the map control as frmMain does, through the stand-in browser: the page loads, reports ready,
    /// and receives the control's scripts, which the stand-in keeps in order.
    /// </summary>
    [Collection("UI")]
    public class WebMapControlTests : IDisposable
    {
        private readonly Form form = new Form();
        private readonly WebMapControl.WebMapControl map = new WebMapControl.WebMapControl();
        private readonly WebView2 web;

        public WebMapControlTests()
        {
            web = (WebView2)map.Controls[0];
            map.Dock = DockStyle.Fill;
            form.Controls.Add(map);
            // frmMain sets these before the page exists; the control replays them once the page is ready.
            map.SetDispBalloon(true);
            map.SetLanguage(0);
            form.Show();
            Pump(() => map.CurrentMapState == MapState.Run);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private static void Pump(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        [Fact]
        public void GettersReturnThePagesAnswersAndReloadReplaysThem()
        {
            web.SetScriptAnswer("getCenterLat", "35.68");
            web.SetScriptAnswer("getCenterLng", "139.76");
            web.SetScriptAnswer("getZoom", "13");
            web.SetScriptAnswer("getDispBalloon", "false");
            web.SetScriptAnswer("getMapTypeId", "\"satellite\"");
            web.SetScriptAnswer("getMapVer", "\"1.0\"");
            Assert.Equal(35.68m, map.GetCenterLat());
            Assert.Equal(139.76m, map.GetCenterLng());
            Assert.Equal(13, map.GetZoom());
            Assert.Equal(false, map.GetDispBalloon());
            Assert.Equal("satellite", map.GetMapTypeId());
            Assert.Equal("1.0", map.GetMapVer());

            web.Scripts.Clear();
            map.Reload();
            Assert.Equal(MapState.Reading, map.CurrentMapState);
            Pump(() => map.CurrentMapState == MapState.Run);
            Assert.Equal(new[]
            {
                "getCenterLat();", "getCenterLng();", "getMapTypeId();", "getZoom();", "getDispBalloon();",
                "setCenter(35.68, 139.76);", "setMapTypeId(\"satellite\");", "setZoom(13);", "setDispBalloon(false);",
                "setLanguage(0);",
            }, web.Scripts);
        }

        [Fact]
        public void AMarkerClickWithNoHandlerAttachedIsIgnored()
        {
            map.AddMarker("E0", 35.68, 139.76, "", MarkerType.EVENT, 0);
            // Subscribed after the control: it runs only once the control's own handler has come through.
            bool clicked = false;
            web.WebMessageReceived += (sender, e) => clicked = true;
            web.PostWebMessageFromPage("E0");
            Pump(() => clicked);
        }
    }
}
