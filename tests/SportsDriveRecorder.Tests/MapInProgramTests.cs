using System.Linq;
using System.Reflection;
using DataGridView = System.Windows.Forms.DataGridView;
using TabControl = System.Windows.Forms.TabControl;
using TabPage = System.Windows.Forms.TabPage;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Tests.TestData;
using SportsDriveRecorder.Util;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    /// <summary>
    /// The map as the program drives it, seen through the stand-in browser's scripts (it has no script engine, so
    /// the page itself is not drawn here).
    /// </summary>
    [Collection("UI")]
    public class MapInProgramTests : IClassFixture<SampleCardFixture>
    {
        private readonly SampleCardFixture card;

        public MapInProgramTests(SampleCardFixture card)
        {
            this.card = card;
        }

        /// <summary>Runs the program, opens the card once the map page is ready, then calls step until it is done.</summary>
        private void WithCardOpen(System.Func<frmMain, WebView2, bool> step)
        {
            Settings.Default.dispViewerSettings = false;
            Settings.Default.Save();
            bool open = false;
            ProgramRunner.Run(forms =>
            {
                frmMain main = forms.OfType<frmMain>().FirstOrDefault();
                if (main == null || !main.Visible) { return false; }
                var map = ProgramRunner.Field<WebMapControl.WebMapControl>(main, "webMapControl");
                if (map.CurrentMapState != WebMapControl.MapState.Run) { return false; }
                if (!open)
                {
                    Assert.True(main.ReadFile(card.Card));
                    open = true;
                }
                return step(main, ProgramRunner.Field<WebView2>(map, "webView"));
            });
        }

        /// <summary>The first draw's centre: the recording's first point.</summary>
        private static readonly string Centre = string.Format("setCenter({0}, {1});", Number(SampleCard.LATITUDE), Number(SampleCard.LONGITUDE));

        private static string Number(int value)
        {
            return JsonConvert.SerializeObject(KmlUtil.ConvS2D(value, 6));
        }

        [Fact]
        public void MarkersRouteAndCarReachThePageAndTheSavedZoomButNotTheSavedCentreIsUsedOnTheNextOpen()
        {
            Settings.Default.iniMapZoom = "9";
            Settings.Default.iniMapCenterLat = "35.5";
            Settings.Default.iniMapCenterLng = "139.5";
            PlayMoviePanel panel = null;
            WithCardOpen((main, web) =>
            {
                if (panel == null)
                {
                    // A marker per chapter with a position, per event and per adventure chapter; the parking
                    // trip and its surveillance event have no position. Then the saved zoom, centred on the recording.
                    Assert.Equal(new[] { "A0_0", "A0_1", "C0_0", "C0_1", "E0" },
                        web.Scripts.Where(s => s.StartsWith("addMarker(")).Select(s => s.Split('"')[1]).Distinct().OrderBy(s => s));
                    Assert.Contains(string.Format("addMarker(\"C0_1\", {0}, {1}, ", Number(SampleCard.LATITUDE + 200), Number(SampleCard.LONGITUDE + 200)), web.Scripts.First(s => s.Contains("\"C0_1\"")));
                    Assert.EndsWith(", 4);", web.Scripts.First(s => s.Contains("\"A0_0\"")));
                    Assert.Contains("setZoom(9);", web.Scripts);
                    Assert.Equal(new[] { Centre }, web.Scripts.Where(s => s.StartsWith("setCenter(")).Distinct());
                    panel = ProgramRunner.Field<PlayMoviePanel>(main, "playMoviePanel");
                    Assert.True((bool)typeof(frmMain).GetMethod("ChangeRecSelectRow", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { 0, 0 }));
                    return false;
                }
                // The route grows as the chapters' frame data loads: 20 points per chapter.
                int last = web.Scripts.LastIndexOf("drawPolyline();");
                if (last < 40 || web.Scripts.Skip(last - 40).Take(40).Any(s => !s.StartsWith("addPolyPoint("))) { return false; }
                Assert.Equal(string.Format("addPolyPoint({0}, {1});", Number(SampleCard.LATITUDE + 390), Number(SampleCard.LONGITUDE + 390)), web.Scripts[last - 1]);

                // 2.5 s on the time axis is frame 5 of chapter 2: the car there, heading north-east, with GPS.
                panel.Pause();
                panel.Value = 2500;
                Assert.Equal(string.Format("drawMyCar({0}, {1}, 3, true);", Number(SampleCard.LATITUDE + 250), Number(SampleCard.LONGITUDE + 250)),
                    web.Scripts.Last(s => s.StartsWith("drawMyCar(")));

                // What the page answers is saved on close.
                web.SetScriptAnswer("getZoom", "12");
                web.SetScriptAnswer("getCenterLat", "35.75");
                web.SetScriptAnswer("getCenterLng", "139.25");
                web.SetScriptAnswer("getDispBalloon", "false");
                panel.ClearContents();
                main.Close();
                return true;
            });
            Settings.Default.Reload();
            Assert.Equal(new[] { "12", "35.75", "139.25" }, new[] { Settings.Default.iniMapZoom, Settings.Default.iniMapCenterLat, Settings.Default.iniMapCenterLng });
            Assert.False(Settings.Default.iniMapDispBalloon);

            // The next open starts from the saved zoom, centred on the recording's first point.
            WithCardOpen((main, web) =>
            {
                Assert.Equal(new[] { "setDispBalloon(false);", Centre, "setZoom(12);" },
                    web.Scripts.Where(s => s.StartsWith("setDispBalloon(") || s.StartsWith("setZoom(") || s.StartsWith("setCenter(")).Distinct());
                Settings.Default.iniMapDispBalloon = true;
                main.CloseFile();
                main.Close();
                return true;
            });
        }

        [Fact]
        public void AMarkerClickPlaysWhatItStandsFor()
        {
            int step = 0;
            WithCardOpen((main, web) =>
            {
                var panel = ProgramRunner.Field<PlayMoviePanel>(main, "playMoviePanel");
                var tabs = ProgramRunner.Field<TabControl>(main, "tabControl");
                switch (step++)
                {
                    case 0:
                        // Chapter marker: trip 0 from its chapter 1.
                        web.PostWebMessageFromPage("C0_1");
                        return false;
                    case 1:
                        Assert.Equal(new object[] { CommonConst.PlayType.Movie, 1, true, true }, new object[] { panel.PlayType, panel.CurrentIndex,
                            ProgramRunner.Field<DataGridView>(main, "dgvRec").Rows[0].Selected, ProgramRunner.Field<DataGridView>(main, "dgvChapter").Rows[1].Selected });
                        Assert.Same(ProgramRunner.Field<TabPage>(main, "tabChapter"), tabs.SelectedTab);
                        // Adventure marker: adventure 0 from its chapter 1.
                        web.PostWebMessageFromPage("A0_1");
                        return false;
                    case 2:
                        Assert.Equal(new object[] { CommonConst.PlayType.Adventure, 1, true }, new object[] { panel.PlayType, panel.CurrentIndex,
                            ProgramRunner.Field<DataGridView>(main, "dgvAdventure").Rows[0].Selected });
                        Assert.Same(ProgramRunner.Field<TabPage>(main, "tabAdventure"), tabs.SelectedTab);
                        // Event marker: that event's row; an id the map never had changes nothing.
                        web.PostWebMessageFromPage("E0");
                        web.PostWebMessageFromPage("S5");
                        return false;
                    default:
                        Assert.Equal(CommonConst.PlayType.Event, panel.PlayType);
                        Assert.True(ProgramRunner.Field<DataGridView>(main, "dgvEvent").Rows[0].Selected);
                        Assert.Same(ProgramRunner.Field<TabPage>(main, "tabEvent"), tabs.SelectedTab);
                        panel.ClearContents();
                        main.Close();
                        return true;
                }
            });
        }
    }
}
