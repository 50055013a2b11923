/*
 * Tests how ConfigDialog loads, checks and saves the recorder's setting file. Names lists the
 * dialog's value controls, and Sample and Defaults hold the expected values in the same order.
 * Open reads the file, shows the dialog modally and reads the controls once it is on screen; it
 * can also run a change, such as Save. Save sets the controls, presses OK and answers the message
 * boxes that follow from a timer. The first test runs inside the started program, starting from
 * EditSetting's warning; the second drives the dialog with no main form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Tests.TestData;
using SportsDriveRecorder.Types;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    [Collection("UI")]
    public class RecorderSettingsTests : IClassFixture<SampleCardFixture>
    {
        /// <summary>ConfigDialog's value controls, in the order the values below list them.</summary>
        private static readonly string[] Names = { "nmrDtlSns", "nmrDtlCrs", "nmrDtlAngle", "cmbQuality", "cmbBuzzerAction",
            "cmbBuzzerOperation", "cmbBuzzerNoCard", "cmbBuzzerSurveillance", "rbSurvModeOn", "rbSurvModeOff", "cmbPwrMode",
            "nmrSurvSns", "cmbSurvStartDelay", "nmrQuikWakeUpTime", "rbAdvModeOn", "rbAdvModeOff", "trcMA" };

        /// <summary>The values SampleCard.WriteSetting writes.</summary>
        private static readonly object[] Sample = { 0.45m, 3m, 0m, 1, 1, 1, 1, 1, true, false, 0, 0.30m, 1, 30m, false, true, 10 };

        /// <summary>Init's defaults.</summary>
        private static readonly object[] Defaults = { 0.50m, 1m, 0m, 1, 1, 1, 1, 1, true, false, 0, 0.30m, 1, 30m, true, false, 100 };

        /// <summary>
        /// Shared per class. The second test writes into its own "other" folder, so the setting
        /// file under card.Root keeps the Sample values.
        /// </summary>
        private readonly SampleCardFixture card;

        public RecorderSettingsTests(SampleCardFixture card)
        {
            this.card = card;
        }

        /// <summary>
        /// Reads folder's settings file as EditSetting does (a wrong header gives null), shows ConfigDialog on the folder,
        /// returns its control values once shown, then runs change (if any) and closes it if still open.
        /// </summary>
        private static object[] Open(IWin32Window owner, string folder, Action<ConfigDialog> change = null)
        {
            // Load_SETINF is used even when the header is wrong or the file is empty, so the check
            // below can decide what the dialog gets.
            SettingInfo info = new SettingInfo();
            info.Load_SETINF(Path.Combine(folder, CommonConst.FILE_NAME_SETTING_READ));
            object[] values = null;
            Exception failure = null;
            // Only a header equal to a fresh SettingInfo's is handed over; otherwise the dialog
            // gets null and shows its defaults, as the second test asserts.
            using (var dialog = new ConfigDialog { DefaultDirPath = folder, SettingInfo = info.FileInfoData != null
                && info.FileInfoData.SequenceEqual(new SettingInfo().FileInfoData) ? info : null })
            {
                // BeginInvoke defers the read until the Shown handlers have returned and the modal
                // loop is running, so the controls hold the loaded values and Close works.
                dialog.Shown += (s, e) => dialog.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        // Values are read as decimal for NumericUpDown, SelectedValue for
                        // ComboBox, bool for RadioButton and int for TrackBar; Assert.Equal on
                        // object arrays uses Equals, so 1 and 1m would not match.
                        values = Names.Select(n => ProgramRunner.Field<object>(dialog, n)).Select(c => c is NumericUpDown nmr ? nmr.Value
                            : c is ComboBox cmb ? cmb.SelectedValue : c is RadioButton rb ? rb.Checked : (object)((TrackBar)c).Value).ToArray();
                        // Runs inside the dialog's modal loop, so Save can press OK and meet
                        // nested message boxes.
                        change?.Invoke(dialog);
                    }
                    catch (Exception ex) { failure = ex; }
                    // A change that pressed OK has already closed the dialog.
                    if (dialog.Visible) { dialog.Close(); }
                }));
                // Blocks until the dialog closes. An exception raised in the callback is kept and
                // rethrown below, after the dialog has closed.
                dialog.ShowDialog(owner);
            }
            if (failure != null) { throw new Exception("dialog step failed", failure); }
            return values;
        }

        /// <summary>Sets the controls to values, presses OK and answers every message box with OK; returns their texts.</summary>
        private static string Save(ConfigDialog dialog, object[] values)
        {
            for (int i = 0; i < Names.Length; i++)
            {
                object c = ProgramRunner.Field<object>(dialog, Names[i]);
                // The cast requires the exact boxed type from the values array: decimal for
                // numerics, int for the track bar.
                if (c is NumericUpDown nmr) { nmr.Value = (decimal)values[i]; }
                else if (c is ComboBox cmb) { cmb.SelectedValue = values[i]; }
                else if (c is RadioButton rb) { rb.Checked |= (bool)values[i]; }
                else { ((TrackBar)c).Value = (int)values[i]; }
            }
            var texts = new List<string>();
            // PerformClick blocks while a message box is modal; this timer still ticks in that
            // box's loop and answers it.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // A box is matched by its type name and only while unanswered, so each box is
                // recorded once.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")
                    && f.DialogResult == DialogResult.None).ToArray())
                {
                    // All private string fields of the box are joined, the message text among
                    // them, so callers check with Contains.
                    texts.Add(string.Join("|", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                    // Setting DialogResult on a modal form closes it and lets the OK handler go
                    // on.
                    box.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            // Returns only after the OK handler has finished, boxes included.
            ProgramRunner.Field<Button>(dialog, "btnOk").PerformClick();
            timer.Dispose();
            // An OK result shows the save got past its checks.
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            return string.Join("\n", texts);
        }

        [Fact]
        public void TheCardsSettingsReachEveryControlAndAChangeIsWrittenVerifiedAndShownOnReopening()
        {
            Settings.Default.dispViewerSettings = false;
            // Every value differs from Sample, so the reopened dialog can only match if each one
            // was saved.
            object[] changed = { 0.60m, 5m, -10m, 0, 2, 0, 2, 0, false, true, 1, 0.20m, 2, 90m, true, false, 50 };
            ProgramRunner.Run(forms =>
            {
                frmMain main = forms.OfType<frmMain>().FirstOrDefault();
                if (main == null || !main.Visible) { return false; }
                try
                {
                    // Setting > G threshold: this host has no removable drive, so EditSetting stops at its warning.
                    string warning = StopWatchTests.Answer(DialogResult.OK, () => typeof(frmMain)
                        .GetMethod("EditSetting", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null));
                    // The warning from EditSetting must name the missing drive.
                    Assert.Contains(Resources.MessageBoxNotFindDrive, warning);

                    // The rest of EditSetting on the card's root, as the drive dialog returns it.
                    Assert.Equal(Sample, Open(main, card.Root));
                    // The card's root stands in for the folder the drive dialog would return;
                    // saving must report success.
                    Open(main, card.Root, d => Assert.Contains(Resources.MessageBoxSetupSaved, Save(d, changed)));
                    SettingInfo back = new SettingInfo();
                    // Read back with Load from FILE_NAME_SETTING_WRITE, the name the save writes
                    // to.
                    back.Load(Path.Combine(card.Root, CommonConst.FILE_NAME_SETTING_WRITE));
                    // The wake-up time 90m in changed is stored as 90, and start delay index 2 as
                    // 2.
                    Assert.Equal(90, back.GetOpeTime());
                    Assert.Equal(2, back.GetSurvAccOffTime());
                    // Reopening must show changed exactly, with each value in its control's type.
                    Assert.Equal(changed, Open(main, card.Root));
                }
                finally
                {
                    // Closing in finally ends the run even when an assertion above fails.
                    main.Close();
                }
                return true;
            });
        }

        [Fact]
        public void AWrongHeaderIsRefusedAndOutOfRangeValuesTakeTheDefaults()
        {
            string folder = Directory.CreateDirectory(Path.Combine(card.Root, "other")).FullName;
            string path = Path.Combine(folder, CommonConst.FILE_NAME_SETTING_READ);

            // Another header (or an empty file): EditSetting's check refuses it and the dialog shows only the defaults.
            File.WriteAllText(path, File.ReadAllText(SampleCard.WriteSetting(folder)).Replace("SDR-SETTING-0100", "SDR-SETTING-0099"));
            SettingInfo wrong = new SettingInfo();
            wrong.Load_SETINF(path);
            // Load_SETINF keeps the foreign header instead of failing, and it differs from the
            // expected one.
            Assert.False(wrong.FileInfoData.SequenceEqual(new SettingInfo().FileInfoData));
            // No owner window: this test runs without the program's main form.
            Assert.Equal(Defaults, Open(null, folder));
            File.WriteAllText(path, string.Empty);
            wrong.Load_SETINF(path);
            // An empty file leaves FileInfoData null, which Open's check also refuses.
            Assert.Null(wrong.FileInfoData);

            // Every value one step outside ConfigDialog's ranges, a start delay of 3 among them (SLIPS C12).
            SettingInfo outside = new SettingInfo();
            // Defaults' 0.50m is stored as 50 (see GetGTrgLevel below), so 71 is a level of 0.71.
            outside.SetGTrgLevel(71);
            outside.SetGTrgCross(0);
            outside.SetModAngle(true, 46);
            outside.SetQualityMode(3);
            outside.SetBuzzAction(-1);
            outside.SetBuzzOperation(3);
            outside.SetBuzzNoCard(3);
            outside.SetBuzzSurv(3);
            outside.SetSurvRec(true, false, 2);
            outside.SetSurvGSensorX(81);
            outside.SetSurvAccOffTime(3);
            outside.SetOpeTime(181);
            outside.SetAdvMode(true, false);
            outside.SetRecFileCnt(0);
            // Written under the read file name, so Open loads it with a valid header.
            outside.Save(path);
            // Every out-of-range value must fall back to its default in the dialog; saving those
            // defaults must succeed.
            Assert.Equal(Defaults, Open(null, folder, d => Assert.Contains(Resources.MessageBoxSetupSaved, Save(d, Defaults))));
            SettingInfo back = new SettingInfo();
            back.Load(path);
            // The start delay of 3 was replaced by the default 1, and the G level by 50.
            Assert.Equal(1, back.GetSurvAccOffTime());
            Assert.Equal(50, back.GetGTrgLevel());
            // So the saved file differs from the one written out of range.
            Assert.False(back.Equals(outside));
        }
    }
}
