/*
 * Runs the select-function job through the main form and supplies helpers that TrippingJobTests
 * reuses. Field reads a private GITMainForm field by reflection. PanelText looks up a named
 * control inside the select-function panel. WaitFor pumps window messages until a condition holds.
 * The test opens the form on an edited relay data file, waits for the function list, selects its
 * one entry, and checks the panel's texts and the trip controls' state.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.PCM.HMI.ToolHostAdapt;
using DRAVEVIO.PCM.Tools.GIT.UI;
using Xunit;

namespace GIT.Tests
{
    /// <summary>The job "open the tool and select a function", through the main form on the simulated relay.</summary>
    public class SelectFunctionJobTests
    {
        internal static T Field<T>(GITMainForm form, string name)
        {
            // GetField returns null for an unknown name, so a misspelt field fails here with
            // NullReferenceException. A wrong T fails with InvalidCastException.
            return (T)typeof(GITMainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        internal static string PanelText(GITMainForm form, string name)
        {
            // The true argument searches every nested child; a name with no match leaves the array
            // empty and [0] throws IndexOutOfRangeException.
            return Field<Control>(form, "selectFunctionControl").Controls.Find(name, true)[0].Text;
        }

        /// <summary>Lets the form handle its messages until the condition holds or ten seconds pass.</summary>
        internal static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            // Returns quietly on timeout, so callers assert afterwards. The condition is tested
            // before any sleep, so one already true costs no wait.
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void SelectingTheStatorFillsTheSignalsPanelFromTheRelay()
        {
            // With these edits to the relay data, the form lists one function and the panel shows
            // the values asserted below, such as 93.5 for the frequency.
            string path = RelayTests.DataFile("type=\"ROTIPHIZ\"", "type=\"OTHER\"",
                "name=\"TripBlockFromGITStator\" caption=\"ToolBlock\" value=\"1\"", "name=\"TripBlockFromGITStator\" caption=\"ToolBlock\" value=\"0\"",
                "name=\"InjectedVoltageAmplitudeStator\" value=\"40\"", "name=\"InjectedVoltageAmplitudeStator\" value=\"150\"",
                "name=\"InjectedVoltageFreqStator\" value=\"87\"", "name=\"InjectedVoltageFreqStator\" value=\"93.5\"",
                "name=\"TripBoolStator\" value=\"0\"", "name=\"TripBoolStator\" value=\"1\"");
            GITMainForm form = ToolHost.Attach(new GITMainForm(), path);
            try
            {
                form.Show();
                ToolStripComboBox functions = Field<ToolStripComboBox>(form, "selectFunctionToolStripComboBox");
                // The list is only filled once the form has handled its messages after Show, hence
                // the wait.
                WaitFor(() => functions.Items.Count > 0);
                Assert.StartsWith("Stator Function - STTIPHIZ:1", functions.ComboBox.GetItemText(Assert.Single(functions.Items)));

                functions.SelectedIndex = 0;
                // An empty frequency box means the panel has not been filled from the relay yet.
                WaitFor(() => PanelText(form, "voltFreqNumericTextBox").Length > 0);

                Assert.Equal("93.5", PanelText(form, "voltFreqNumericTextBox"));
                Assert.Equal("Open", PanelText(form, "voltageStatusTextBox"));
                Assert.Equal("Close", PanelText(form, "currStatusTextBox"));
                Assert.Equal("Not Ok Disable Functional Tripping", PanelText(form, "tripSignalStatusTextBox"));
                Assert.True(Field<ToolStripButton>(form, "functionTrippingToolStripButton").Enabled);
                Assert.Equal("Disable functional trip", Field<ToolStripLabel>(form, "functionTrippingToolStripLabel").Text);
                Assert.True(Field<ToolStripMenuItem>(form, "disableToolStripMenuItem").Checked);
                Assert.False(Field<ToolStripMenuItem>(form, "enableToolStripMenuItem").Checked);
            }
            finally
            {
                // Closing in finally keeps a failed assert from leaving the form open for later
                // tests.
                form.Close();
            }
        }
    }
}
