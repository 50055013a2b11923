/*
 * Handles Windows session-change messages for the main form. When the workstation is unlocked, it
 * closes any open fullscreen dialog. If a picture is loaded in the player at that point, it also
 * clears the player, both charts, all four speed meters and the GPS icon, then shows a warning.
 * Remote-control notifications are only written to the console, and every message still goes on to
 * the base handler.
 */
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using System;
using System.Windows.Forms;
using static SportsDriveRecorder.Properties.Resources;
using static SportsDriveRecorder.Const.CommonConst;
using SportsDriveRecorder.Properties;

namespace SportsDriveRecorder
{
    public partial class frmMain : Form
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_WTSSESSION_CHANGE)
            {
                // WParam carries the session event code, cast to int so it can be matched against
                // the constants.
                switch ((int)m.WParam)
                {
                    case WTS_SESSION_UNLOCK:
                        // ロック画面を解除した時
                        if (dialogFullscreen != null)
                        {
                            dialogFullscreen.Dispose();
                            // Reset to null so later null checks see no dialog and it is not
                            // disposed twice.
                            dialogFullscreen = null;
                        }

                        // ロック解除時は、表示中の映像とグラフ・メーター類をクリアする。
                        if (playMoviePanel.CurrentPictureData != null)
                        {
                            playMoviePanel.ClearContents(false);
                            // The cast picks the SetContents overload that takes a chapter list,
                            // and passing null clears the chart.
                            lineChart.SetContents((System.Collections.Generic.List<ChapterData>)null);
                            circleChart.SetContents((System.Collections.Generic.List<ChapterData>)null);
                            sMeterAnalog.ClearContents();
                            sMeterDigital.ClearContents();
                            sMeterMPHAnalog.ClearContents();
                            sMeterMPHDigital.ClearContents();

                            // Resets the GPS indicator to its off image, since the shown data has
                            // been cleared.
                            this.pctGps.Image = Properties.Resources.parts_gps_off;

                            // Shown only when contents were actually cleared, and owned by this
                            // form.
                            MessageBox.Show(
                                this,
                                Resources.MessageBoxUnlock,
                                Resources.MessageBoxWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
                        }
                        break;
                    case WTS_SESSION_REMOTE_CONTROL:
                        Console.WriteLine("PCがRDP制御されました");
                        break;
                    default:
                        break;
                }
            }
            // Reached for every message, so default handling still runs after a session change is
            // handled.
            base.WndProc(ref m);
        }

        private void playMoviePanel_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
