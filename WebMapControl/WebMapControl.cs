/*
 * Hosts a map page in a WebView2 browser and drives it by calling named JavaScript functions one
 * at a time through invokeScript, which waits for each answer. State is kept on both sides. The
 * control holds the route points, the markers, the vehicle position and the last view settings
 * (center, map type, zoom, balloon, language), so it can replay them into the page after it loads
 * or reloads. The page posts messages back: KidouOK or KidouNG set the map state, and any other
 * message is taken as a clicked marker id and raised as MarkerClick. Drawing requests made before
 * the page is ready only set flags, and MapUpdate carries out the deferred work once the page
 * reports success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System.Diagnostics;

namespace WebMapControl
{
    [ComVisible(true)]
    public partial class WebMapControl : UserControl
    {
        /// <summary>
        /// Last vehicle position sent to the page. DrawMyCar compares against it to skip repeated
        /// calls, and MapUpdate redraws it after a load unless it still equals a default MapPoint.
        /// </summary>
        private MapPoint currentPoint = new MapPoint();
        private MapPoint lastPolyPoint = new MapPoint();
        /// <summary>
        /// Route points in the order accepted by AddPolyPoint; they are sent to the page only when
        /// DrawPolyline runs after init.
        /// </summary>
        private List<MapPoint> polyList = new List<MapPoint>();
        /// <summary>
        /// Marker id to MapPoint, kept in insertion order so DrawMarker sends markers in the order
        /// they were added; OnClick also uses it to look up clicked ids.
        /// </summary>
        private OrderedDictionary markerList = new OrderedDictionary();

        // 初期値
        private decimal? iniCenterLat;
        /// <summary>
        /// Saved view settings that Init replays into a freshly loaded page; a null (or empty map
        /// type) means that setting is skipped.
        /// </summary>
        private decimal? iniCenterLng;
        private string iniMapTypeId;
        private int? iniZoom;
        private bool? iniDispBalloon;
        /// <summary>
        /// 0 selects English, 1 French and 2 Spanish in the branches below; null is handled like 0
        /// when the runtime prompt is chosen, and other values match no branch.
        /// </summary>
        private int? iniLanguage;

        /// <summary>
        /// True once Init has pushed the saved settings into the current page; Reload clears it, so
        /// the next successful load replays them.
        /// </summary>
        private bool flgInit = false;
        /// <summary>
        /// Set when DrawPolyline or DrawMarker is called before init; nothing resets them, so every
        /// later MapUpdate, including after a reload, draws the route and markers again.
        /// </summary>
        private bool flgPoly = false;
        private bool flgMarker = false;

        /// <summary>
        /// None makes invokeScript return null without calling the page; OnHtmlInitialize sets Run
        /// on success and None on failure.
        /// </summary>
        private MapState currentMapState;
        public MapState CurrentMapState { get { return currentMapState; } }

        /// <summary>
        /// Raised from OnClick with the stored indices of the clicked marker.
        /// </summary>
        public delegate void MarkerClickHandler(object sender, MapEventArgs e);
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("マーカーがクリックされた場合に発生するイベントです。")]
        public event MarkerClickHandler MarkerClick;

        public delegate void HideClickHandler(object sender, EventArgs e);
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("非表示ボタンがクリックされた場合に発生するイベントです。")]
        public event HideClickHandler HideClick;

        public delegate void PopupClickHandler(object sender, EventArgs e);
        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("ポップアップボタンがクリックされた場合に発生するイベントです。")]
        public event PopupClickHandler PopupClick;

        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("コントロールに表示されるURLのリソースパスです。")]
        [DefaultValue("Resource\\index.html")]
        public string UrlFilePath
        {
            get { return urlFilePath; }
            set { urlFilePath = value; }
        }
        private string urlFilePath = "Resource\\index.html";

        /// <summary>
        /// Holds the installer process only while StartCommandLine waits for it to exit.
        /// </summary>
        Process prc;
        // WebView2RunTime検索パス
        public static readonly string RUNTIME_PATH = Path.GetDirectoryName(Application.ExecutablePath) + "\\MicrosoftEdgeWebview2Setup.exe";
        string RuntimeInfo;

        /// <summary>
        /// One point record shared by route points, markers and the vehicle; -1 means an index is
        /// unset, and equality looks only at position, icon and GPS flag.
        /// </summary>
        private class MapPoint{
            /// <summary>
            /// Zero position, no icon, no GPS: the "nothing drawn" value that MapUpdate compares
            /// currentPoint against.
            /// </summary>
            public MapPoint() : this(0, 0, IconId.NONE, false, string.Empty, MarkerType.NORMAL,-1,-1,-1)
            {
            }

            public MapPoint(double lat, double lng) : this(lat, lng, IconId.NONE, false, string.Empty, MarkerType.NORMAL, -1, -1, -1)
            {
            }

            public MapPoint(double lat, double lng, IconId iconId, bool isGps) : this(lat, lng, iconId, isGps, string.Empty, MarkerType.NORMAL, -1, -1, -1)
            {
            }

            public MapPoint(double lat, double lng, string msg, MarkerType marker) : this(lat, lng, IconId.NONE, false, msg, marker,-1,-1,-1)
            {
            }

            public MapPoint(double lat, double lng, string msg, MarkerType marker, int tripIndex, int chapterIndex) : this(lat, lng, IconId.NONE, false, msg, marker, tripIndex, chapterIndex, -1)
            {
            }

            public MapPoint(double lat, double lng, string msg, MarkerType marker, int eventIndex) : this(lat, lng, IconId.NONE, false, msg, marker, -1, -1, eventIndex)
            {
            }

            public MapPoint(double lat, double lng, IconId iconId, bool isGps, string msg, MarkerType marker,int tripIndex,int chapterIndex,int eventIndex)
            {
                this.Lat = lat;
                this.Lng = lng;
                this.Icon = iconId;
                this.IsGps = isGps;
                this.Msg = msg;
                this.Marker = marker;
                this.TripIndex = tripIndex;
                this.ChapterIndex = chapterIndex;
                this.EventIndex = eventIndex;
            }

            public double Lat { get; set; }
            public double Lng { get; set; }
            public IconId Icon { get; set; }
            public bool IsGps { get; set; }
            public string Msg { get; set; }
            public MarkerType Marker { get; set; }
            public int TripIndex { get; set; }
            public int ChapterIndex { get; set; }
            public int EventIndex { get; set; }

            /// <summary>
            /// Changes only the fields DrawMyCar tracks, leaving message, marker type and indices
            /// as they were.
            /// </summary>
            public void SetPoint(double lat, double lng, IconId iconId, bool isGps)
            {
                this.Lat = lat;
                this.Lng = lng;
                this.Icon = iconId;
                this.IsGps = isGps;
            }

            /// <summary>
            /// Restores exactly the default constructor's values, so currentPoint.Equals(new
            /// MapPoint()) holds again and MapUpdate stops redrawing the vehicle.
            /// </summary>
            public void ClearPoint()
            {
                this.Lat = 0;
                this.Lng = 0;
                this.Icon = IconId.NONE;
                this.IsGps = false;
                this.Msg = string.Empty;
                this.Marker = MarkerType.NORMAL;
                this.TripIndex = -1;
                this.ChapterIndex = -1;
                this.EventIndex = -1;
            }

            /// <summary>
            /// Exact double comparison of latitude and longitude plus icon and GPS flag; Msg,
            /// Marker and the indices are ignored.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }

                MapPoint p = (MapPoint)obj;
                return (this.Lat == p.Lat) && (this.Lng == p.Lng) && (this.Icon == p.Icon) && (this.IsGps == p.IsGps);
            }

            /// <summary>
            /// XOR of the same four fields Equals compares, so equal points hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return (Lat.GetHashCode() ^ Lng.GetHashCode() ^ Icon.GetHashCode() ^ IsGps.GetHashCode());
            }
        }


        public WebMapControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WebMapControlクラスのワークエリアを再表示（再読込）させる処理
        /// ツール側でWebMapControlのワークエリアが消えてしまった場合に呼び出す必要があります。
        /// </summary>
        public void Reload()
        {
            // With no network available the whole reload is skipped and nothing changes.
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                MapState preState = currentMapState;
                // Reading still lets invokeScript reach the old page, unlike None, so the getters
                // below work; on success the state stays Reading until the reloaded page reports.
                currentMapState = MapState.Reading;
                try
                {
                    decimal? centerLat = GetCenterLat();
                    decimal? centerLng = GetCenterLng();

                    // The saved center is replaced only when both coordinates were read; otherwise
                    // the previous pair is kept.
                    if (centerLat.HasValue && centerLng.HasValue)
                    {
                        iniCenterLat = centerLat.Value;
                        iniCenterLng = centerLng.Value;
                    }

                    // This may store null; Init then skips the map type because of its empty
                    // check.
                    iniMapTypeId = GetMapTypeId();

                    int? zoom = GetZoom();
                    if (zoom.HasValue)
                    {
                        iniZoom = zoom.Value;
                    }
                    bool? dispBalloon = GetDispBalloon();
                    if (dispBalloon.HasValue)
                    {
                        iniDispBalloon = dispBalloon.Value;
                    }
                }
                catch
                {
                    currentMapState = preState;
                }

                // Clearing the flag makes the next MapUpdate run Init, so the settings just read
                // are applied to the reloaded page.
                flgInit = false;
                webView.CoreWebView2?.Reload();
            }
        }

        private void webView_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            string sPath = "file://" + System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\ResTempl\index_en.html";
            if (iniLanguage == 0)
            {
                sPath = "file://" + System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\ResTempl\index_en.html";
            }
            else if (iniLanguage == 1)
            {
                sPath = "file://" + System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\ResTempl\index_fr.html";
            }
            else if (iniLanguage == 2)
            {
                sPath = "file://" + System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\ResTempl\index_es.html";
            }
            webView.Source = new Uri(sPath);
            webView.CoreWebView2.CallDevToolsProtocolMethodAsync(
            "Network.clearBrowserCache", "{}");
        }

        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// If the runtime is missing, the user is asked in the selected language whether to install
        /// it. Answering No returns before the browser is created, so CoreWebView2 stays null and
        /// every later invokeScript returns null.
        /// </summary>
        private async void WebMapControl_Load(object sender, EventArgs e)
        {
            try
            {
                // This call serves as a probe: it throws WebView2RuntimeNotFoundException when no
                // runtime is installed.
                RuntimeInfo = Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString();
            }
            catch (WebView2RuntimeNotFoundException)
            { 
                // WebView2のランタイムが見つからなかった場合、
                // インストールするかを確認する
                if (iniLanguage == 0 || iniLanguage == null)
                {
                    if (MessageBox.Show(Properties.Resources.MsgBoxWebView2RutimeEN, Properties.Resources.MsgBoxWarningEN, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // Blocks the UI thread until the installer exits, then carries on to
                        // create the browser.
                        StartCommandLine(RUNTIME_PATH, "/install");
                    }
                    else
                    {
                        return;
                    }
                }
                else if (iniLanguage == 1)
                {
                    if (MessageBox.Show(Properties.Resources.MsgBoxWebView2RutimeFR, Properties.Resources.MsgBoxWarningFR, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        StartCommandLine(RUNTIME_PATH, "/install");
                    }
                    else
                    {
                        return;
                    }
                }
                else if (iniLanguage == 2)
                {
                    if (MessageBox.Show(Properties.Resources.MsgBoxWebView2RutimeSP, Properties.Resources.MsgBoxWarningSP, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        StartCommandLine(RUNTIME_PATH, "/install");
                    }
                    else
                    {
                        return;
                    }
                }
            }

            // CoreWebView2 を明示的に初期化
            string sTempFolderName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\DASH_CAM_VIEWER";
            // A null browser folder uses the installed runtime; the second argument places the
            // browser's user data under the local application data folder.
            CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(null, sTempFolderName);
            await webView.EnsureCoreWebView2Async(env);
            // The first page's language follows iniLanguage; a value other than null, 0, 1 or 2
            // sets no source.
            if (webView.CoreWebView2 != null)
            {
                //GoogleMapの言語設定を画面で設定された言語に合わせる
                if (iniLanguage == 0 || iniLanguage == null)
                {
                    //英語
                    webView.Source = new Uri("https://maps.googleapis.com/maps/api/staticmap?key=YOUR_API_KEY&center=50.8471,-104.5627&zoom=3&size=400x400&language=en");
                }
                else if (iniLanguage == 1)
                {
                    //フランス
                    webView.Source = new Uri("https://maps.googleapis.com/maps/api/staticmap?key=YOUR_API_KEY&center=50.8471,-104.5627&zoom=3&size=400x400&language=fr");
                }
                else if (iniLanguage == 2)
                {
                    //スペイン
                    webView.Source = new Uri("https://maps.googleapis.com/maps/api/staticmap?key=YOUR_API_KEY&center=50.8471,-104.5627&zoom=3&size=400x400&language=es");
                }
            }
        }

        /// <summary>
        /// Only the text "true" (parsed case-insensitively) counts as success. Run is set before
        /// MapUpdate because invokeScript does nothing while the state is None; any other text,
        /// including unparsable input, leaves the state None.
        /// </summary>
        public void OnHtmlInitialize(string ret)
        {
            bool stateFlg;
            if (bool.TryParse(ret, out stateFlg))
            {
                if (stateFlg)
                {
                    // 地図初期化成功
                    currentMapState = MapState.Run;
                    MapUpdate();
                    return;
                }
            }
            currentMapState = MapState.None;
        }

        /// <summary>
        /// Ids not in markerList are ignored. Markers added with a trip and chapter report those,
        /// the others report the event index.
        /// </summary>
        public void OnClick(string id)
        {
            if (markerList.Contains(id))
            {
                MapPoint p = (MapPoint)markerList[id];
                // A marker added through the event-index overload with a negative index also takes
                // this branch and reports trip and chapter as -1, -1.
                if (p.EventIndex < 0)
                {
                    MarkerClick?.Invoke(this, new MapEventArgs(id, p.Marker, p.TripIndex, p.ChapterIndex));
                }
                else
                {
                    MarkerClick?.Invoke(this, new MapEventArgs(id, p.Marker, p.EventIndex));
                }
            }
        }

        public void OnHideClick()
        {
            HideClick?.Invoke(this, new EventArgs());
        }

        public void OnPopupClick()
        {
            PopupClick?.Invoke(this, new EventArgs());
        }

        public void RemoveCustomControl()
        {
            invokeScript("removeCustomControl");
        }

        public void SetCustomControl()
        {
            invokeScript("setCustomControl");
        }

        /// <summary>
        /// Skips (0, 0) and any point equal to the last or the second-to-last entry. With [A, B]
        /// stored, adding A is rejected by the second-to-last check, and adding B by the last
        /// check, so back-and-forth jitter between A and B adds nothing.
        /// </summary>
        public void AddPolyPoint(double lat, double lng)
        {
            if (!(lat == 0.0 && lng == 0.0))
            {
                if (polyList.Count > 0)
                {
                    MapPoint last = polyList.Last();
                    if (lat == last.Lat && lng == last.Lng)
                    {
                        return;
                    }
                }
                if (polyList.Count > 1)
                {
                    MapPoint last = polyList[polyList.Count - 2];
                    if (lat == last.Lat && lng == last.Lng)
                    {
                        return;
                    }

                }
                polyList.Add(new MapPoint(lat, lng));
            }
        }

        /// <summary>
        /// Clears the page first and then the local list, so a later DrawPolyline starts from an
        /// empty route.
        /// </summary>
        public void RemovePolyPointAll()
        {
            invokeScript("removePolyPointAll");
            polyList.Clear();
        }

        /// <summary>
        /// After init, every stored point is resent before drawing; before init, only the flag is
        /// set and MapUpdate draws later.
        /// </summary>
        public void DrawPolyline()
        {
            if (flgInit)
            {
                foreach (MapPoint p in polyList)
                {
                    invokeScript("addPolyPoint", p.Lat, p.Lng);
                }
                invokeScript("drawPolyline");
            }
            else
            {
                flgPoly = true;
            }
        }

        public void RemovePolyLine()
        {
            invokeScript("removePolyLine");
            polyList.Clear();
        }

        /// <summary>
        /// Unlike RemovePolyLine, this and ShowPolyLine leave polyList untouched.
        /// </summary>
        public void ClearPolyLine()
        {
            invokeScript("clearPolyLine");
        }

        public void ShowPolyLine()
        {
            invokeScript("showPolyLine");
        }

        /// <summary>
        /// Nothing is sent when all four values are unchanged. The new point is recorded even when
        /// invokeScript skipped the call because the page was not ready, and that lets MapUpdate
        /// draw it once the page loads. The icon enum is serialized as its number.
        /// </summary>
        public void DrawMyCar(double lat, double lng, IconId iconId, bool isGps)
        {
            if (lat != currentPoint.Lat || lng != currentPoint.Lng || iconId != currentPoint.Icon || isGps != currentPoint.IsGps)
            {
                invokeScript("drawMyCar", lat, lng, iconId, isGps);
                currentPoint.SetPoint(lat, lng, iconId, isGps);
            }
        }

        public void RemoveMyCar()
        {
            invokeScript("removeMyCar");
            // Resetting to defaults also stops MapUpdate from redrawing the vehicle after a
            // reload.
            currentPoint.ClearPoint();
        }

        /// <summary>
        /// After init, every stored marker is sent with its id, message and marker type; before
        /// init, only the flag is set.
        /// </summary>
        public void DrawMarker()
        {
            if (flgInit)
            {
                foreach (DictionaryEntry entry in markerList)
                {
                    MapPoint p = (MapPoint)entry.Value;
                    invokeScript("addMarker", entry.Key, p.Lat, p.Lng, p.Msg, p.Marker);
                }
            }
            else
            {
                flgMarker = true;
            }
        }

        /// <summary>
        /// Only stores the marker; nothing appears until DrawMarker. OrderedDictionary throws
        /// ArgumentException for a duplicate id.
        /// </summary>
        public void AddMarker(string id, double lat, double lng, string msg, MarkerType marker, int eventIndex)
        {
            markerList.Add(id, new MapPoint(lat, lng, msg, marker, eventIndex));
        }
        public void AddMarker(string id, double lat, double lng, string msg, MarkerType marker, int tripIndex, int chapterIndex)
        {
            markerList.Add(id, new MapPoint(lat, lng, msg, marker, tripIndex, chapterIndex));
        }

        public void RemoveMarker(string id)
        {
            // Removing an id that is not stored leaves markerList unchanged.
            invokeScript("removeMarker", id);
            markerList.Remove(id);
        }

        public void RemoveMarker(MarkerType marker)
        {
            var removeKeys = from entry in markerList.OfType<DictionaryEntry>()
                         let tmp = (MapPoint)entry.Value
                         where tmp.Marker == marker
                         select entry.Key;

            // ToList collects the matching keys first, because removing entries while the query
            // still enumerates markerList would invalidate the enumerator.
            foreach (var key in removeKeys.ToList())
            {
                invokeScript("removeMarker", key);
                markerList.Remove(key);
            }
        }

        public void RemoveMarkerAll()
        {
            invokeScript("removeMarkerAll");
            markerList.Clear();
        }

        /// <summary>
        /// This and the Show, ClearInfoBox and ShowInfoBox calls below act only on the page and
        /// keep markerList as it is.
        /// </summary>
        public void ClearMarker(string id)
        {
            invokeScript("clearMarker", id);
        }

        public void ClearMarkerAll()
        {
            invokeScript("clearMarkerAll");
        }

        public void ShowMarker(string id)
        {
            invokeScript("showMarker", id);
        }

        public void ShowMarkerAll()
        {
            invokeScript("showMarkerAll");
        }

        public void ClearInfoBox(string id)
        {
            invokeScript("clearInfoBox", id);
        }

        public void ClearInfoBoxAll()
        {
            invokeScript("clearInfoBoxAll");
        }

        public void ShowInfoBox(string id)
        {
            invokeScript("showInfoBox", id);
        }

        public void ShowInfoBoxAll()
        {
            invokeScript("showInfoBoxAll");
        }

        public void MovePosition(double lat, double lng)
        {
            invokeScript("movePosition", lat, lng);
        }

        public void MoveEventPosition(string id)
        {
            invokeScript("moveEventPosition", id);
        }

        public void ChangeActiveMarker(string id)
        {
            invokeScript("changeActiveMarker", id);
        }

        /// <summary>
        /// 地図中央の緯度を取得する
        /// </summary>
        /// <returns>取得できない場合はnull</returns>
        public decimal? GetCenterLat()
        {
            // Returns null when the page is not ready or the answer is not numeric. A JSON 35.68
            // arrives as a double, becomes "35.68", and then parses to 35.68m.
            decimal? centerLat = null;
            object ret = invokeScript("getCenterLat");
            decimal outCenterLat;
            if ((ret != null) && decimal.TryParse(ret.ToString(), out outCenterLat))
            {
                centerLat = outCenterLat;
            }
            return centerLat;
        }

        public decimal? GetCenterLng()
        {
            decimal? centerLng = null;
            object ret = invokeScript("getCenterLng");
            decimal outCenterLng;
            if ((ret != null) && decimal.TryParse(ret.ToString(), out outCenterLng))
            {
                centerLng = outCenterLng;
            }
            return centerLng;
        }

        /// <summary>
        /// If either string fails to parse, nothing is sent or saved.
        /// </summary>
        public void SetCenter(string centerLat, string centerLng)
        {
            decimal outCenterLat;
            decimal outCenterLng;

            if (decimal.TryParse(centerLat, out outCenterLat) && decimal.TryParse(centerLng, out outCenterLng))
            {
                SetCenter(outCenterLat, outCenterLng);
            }
        }

        public void SetCenter(decimal centerLat, decimal centerLng)
        {
            invokeScript("setCenter", centerLat, centerLng);
            // Saved even if the page call was skipped, so Init applies the center once the page is
            // ready.
            iniCenterLat = centerLat;
            iniCenterLng = centerLng;
        }

        public string GetMapTypeId()
        {
            object ret = invokeScript("getMapTypeId");
            return ret?.ToString(); 
        }

        public void SetMapTypeId(string mapTypeId)
        {
            // Null or empty is ignored and keeps the previously saved type.
            if (string.IsNullOrEmpty(mapTypeId))
            {
                return;
            }
            invokeScript("setMapTypeId", mapTypeId);
            iniMapTypeId = mapTypeId;
        }

        /// <summary>
        /// 地図が拡大率を取得する
        /// </summary>
        /// <returns>取得できない場合はnull</returns>
        public int? GetZoom()
        {
            int? zoom = null;
            object ret = invokeScript("getZoom");
            int nZoom;
            // A fractional answer such as 12.5 becomes "12.5", which int.TryParse rejects, so the
            // result is null.
            if ((ret != null) && int.TryParse(ret.ToString(), out nZoom))
            {
                zoom = nZoom;
            }
            return zoom;
        }

        public void SetZoom(string zoom)
        {
            int outZoom;

            if (int.TryParse(zoom, out outZoom))
            {
                SetZoom(outZoom);
            }
        }

        public void SetZoom(int zoom)
        {
            invokeScript("setZoom", zoom);
            iniZoom = zoom;
        }

        /// <summary>
        /// With these nulled, Init no longer restores the center or zoom after a reload.
        /// </summary>
        public void ClearZoomAndCenter()
        {
            invokeScript("clearZoomAndCenter");
            iniCenterLat = null;
            iniCenterLng = null;
            iniZoom = null;
        }

        public bool? GetDispBalloon()
        {
            bool? dispBalloon = null;
            object ret = invokeScript("getDispBalloon");
            bool outDispBalloon;
            // A JSON boolean turns into "True" or "False", which bool.TryParse accepts regardless
            // of case.
            if ((ret != null) && bool.TryParse(ret.ToString(), out outDispBalloon ))
            {
                dispBalloon = outDispBalloon;
            }
            return dispBalloon;
        }

        public void SetDispBalloon(bool isCheck)
        {
            invokeScript("setDispBalloon", isCheck);
            iniDispBalloon = isCheck;
        }
        public void SetLanguage(int language)
        {
            invokeScript("setLanguage", language);
            // The saved value also chooses the installer prompt language and the page language
            // used in the load and navigation handlers.
            iniLanguage = language;
        }
        /// <summary>
        /// 地図のバージョンを取得する
        /// </summary>
        public string GetMapVer()
        {
            object ret = invokeScript("getMapVer");
            return ret?.ToString();
        }

        /// <summary>
        /// Init runs first so the saved view is applied, then the route, the markers and the
        /// vehicle are drawn in that order.
        /// </summary>
        private void MapUpdate()
        {
            if (!flgInit)
            {
                Init();
                flgInit = true;
            }
            if (flgPoly)
            {
                DrawPolyline();
            }
            if (flgMarker)
            {
                DrawMarker();
            }
            // A vehicle at exactly (0, 0) with no icon and no GPS cannot be told apart from no
            // vehicle, so it is not redrawn. Otherwise SetCenter moves the map to the vehicle and
            // saves that position as the center.
            if (!currentPoint.Equals(new MapPoint()))
            {
                invokeScript("drawMyCar", currentPoint.Lat, currentPoint.Lng, currentPoint.Icon, currentPoint.IsGps);
                SetCenter((decimal)currentPoint.Lat, (decimal)currentPoint.Lng);
            }
        }

        /// <summary>
        /// Calls the page functions directly rather than the setters, so the saved values are not
        /// written again.
        /// </summary>
        private void Init()
        {
            if (iniCenterLat != null && iniCenterLng != null)
            {
                invokeScript("setCenter", iniCenterLat.Value, iniCenterLng.Value);
            }
            if (!string.IsNullOrEmpty(iniMapTypeId))
            {
                invokeScript("setMapTypeId", iniMapTypeId);
            }
            if (iniZoom != null)
            {
                invokeScript("setZoom", iniZoom.Value);
            }
            if (iniDispBalloon != null)
            {
                invokeScript("setDispBalloon", iniDispBalloon.Value);
            }
            if (iniLanguage != null)
            {
                invokeScript("setLanguage", iniLanguage.Value);
            }
        }

        /// <summary>
        /// Returns null without calling when the browser is not created or the page reported
        /// failure. Otherwise it waits for the page's answer (pumping messages, as the browser answers on this
        /// thread) and returns it read from JSON: a number, string or bool, or null.
        /// </summary>
        private object invokeScript(string scriptName,
    params System.Object[] args)
        {
            if (webView.CoreWebView2 == null || currentMapState == MapState.None)
            {
                return null;
            }
            var task = Extensions.ExecuteScriptFunctionAsync(
            webView, scriptName, args);
            // While waiting, other queued UI messages are handled too, so event handlers such as
            // MarkerClick can run in the middle of this call.
            while (!task.IsCompleted)
            {
                Application.DoEvents();
            }
            // If the script call failed, Result throws an AggregateException; Reload's catch
            // relies on such an exception.
            return JsonConvert.DeserializeObject(task.Result);
        }

        /// <summary>
        /// Runs the file directly without a console window; because the shell is not used, filename
        /// must be an executable's path. The caller is blocked until the process exits.
        /// </summary>
        private void StartCommandLine(String filename, String arg)
        {
            ProcessStartInfo psInfo = new ProcessStartInfo();
            psInfo.FileName = filename;
            psInfo.Arguments = arg;

            //コンソール・ウィンドウを開かない
            psInfo.CreateNoWindow = true;
            //シェル機能を使用しない
            psInfo.UseShellExecute = false;

            prc = Process.Start(psInfo);
            prc.WaitForExit();
            prc.Dispose();
            prc = null;
        }

        private void webView_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {

            // Only the two fixed texts report the page's init result; every other string is passed
            // to OnClick as a marker id.
            string message = e.TryGetWebMessageAsString();
            if (message == "KidouOK")
            {
                OnHtmlInitialize("true");
            }
            else if (message == "KidouNG")
            {
                OnHtmlInitialize("false");
            }
            else
            {
                OnClick(message);
            }
        }
    }
}
