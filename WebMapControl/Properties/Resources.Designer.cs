namespace WebMapControl.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WebMapControl.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用して、すべての資源の検索に対する現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   EdgeBrowserをインストールしますか？に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgBoxWarningEN {
            get {
                return ResourceManager.GetString("MsgBoxWarningEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Voulez-vous installer Microsoft EdgeWebview2Runtime ?に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgBoxWarningFR {
            get {
                return ResourceManager.GetString("MsgBoxWarningFR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ¿Desea instalar Microsoft EdgeWebview2Runtime?に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgBoxWarningSP {
            get {
                return ResourceManager.GetString("MsgBoxWarningSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   EdgeBrowserのランタイムが見つかりません。EdgeBrowserのランタイムをインストールしない場合は地図情報は表示されません。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgBoxWebView2RutimeEN {
            get {
                return ResourceManager.GetString("MsgBoxWebView2RutimeEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Microsoft EdgeWebview2Runtime est introuvable. Si vous n&apos;installez pas Microsoft EdgeWebview2Runtime, les informations cartographiques ne seront pas affichées.に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgBoxWebView2RutimeFR {
            get {
                return ResourceManager.GetString("MsgBoxWebView2RutimeFR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No se ha encontrado el tiempo de funcionamiento de Microsoft EdgeWebview2. Si no instala el tiempo de ejecución de Microsoft EdgeWebview2, la información cartográfica no se mostrará.に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MsgBoxWebView2RutimeSP {
            get {
                return ResourceManager.GetString("MsgBoxWebView2RutimeSP", resourceCulture);
            }
        }
    }
}
