/*
 * Covers enabling and disabling function tripping at two levels. The first test goes straight
 * through ParameterFacade, writing Disabled and then Enabled to the Stator's trip block. For each
 * write, it checks both the parameter value and that a fresh read from the relay gives back the
 * same status. The second test clicks the form's tripping button. A WinForms timer meanwhile
 * answers Yes to each modal "GIT Tool" question. The test then checks the panel texts and reads
 * the relay through a new facade session to confirm Disabled was stored.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.PCM.HMI.ToolHostAdapt;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Tools.GIT.UI;
using Xunit;

namespace GIT.Tests
{
    /// <summary>The job "enable and disable function tripping" (RelayTests.WritesReachTheRelayAndEditedValuesStayApart
    /// writes Disabled once; here both ways, and through the form's button).</summary>
    public class TrippingJobTests
    {
        [Fact]
        public void DisablingThenEnablingWritesTheRelaysTripBlock()
        {
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(RelayTests.DataFile());
            ParameterFacade facade = ParameterFacade.GetParameterFacade(nso);
            // The event is set only on a successful read, so a failed ReadCompleted leaves it
            // unset and WaitOne times out, failing the assert.
            AutoResetEvent completed = new AutoResetEvent(false);
            facade.ReadCompleted += ok => { if (ok) completed.Set(); };
            facade.BeginSession(FunctionBlock.Stator);
            // The trip block parameter is found by its caption, and its value text "0" or "1"
            // mirrors Disabled or Enabled.
            IParameter toolBlock = Array.Find(facade.GetSettingParameters(), p => p.TypeData.Caption == "ToolBlock");
            Assert.Equal(TripLogicStatus.Enabled, facade.TripLogicBlockStatus);

            foreach (TripLogicStatus status in new[] { TripLogicStatus.Disabled, TripLogicStatus.Enabled })
            {
                // Reset drops any signal left from the previous round, so WaitOne waits for this
                // write's completion.
                completed.Reset();
                facade.TripLogicBlockStatus = status;
                Assert.True(completed.WaitOne(5000));
                Assert.Equal(status == TripLogicStatus.Disabled ? "0" : "1", toolBlock.GetValue());
                // The local value is turned back; a read brings the relay's written value again.
                toolBlock.SetValue(status == TripLogicStatus.Disabled ? "1" : "0");
                // This read must restore the written status over the value just turned back, which
                // shows the status came from the relay.
                facade.ReadIEDParameters(FunctionBlock.Stator);
                Assert.Equal(status, facade.TripLogicBlockStatus);
            }
            facade.EndSession(FunctionBlock.Stator);
        }

        [Fact]
        public void TheButtonWritesWhatItsQuestionAsked()
        {
            GITMainForm form = ToolHost.Attach(new GITMainForm(), RelayTests.DataFile("type=\"ROTIPHIZ\"", "type=\"OTHER\""));
            // Answers Yes to the questions the tool asks.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
            // OpenForms is copied into an ArrayList first, because setting DialogResult closes a
            // modal form and would change the collection while it is being enumerated.
            answer.Tick += (sender, e) =>
            {
                foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                {
                    // Only modal windows titled "GIT Tool" are answered; any other open form is
                    // left alone.
                    if (open.Modal && open.Text == "GIT Tool")
                    {
                        open.DialogResult = DialogResult.Yes;
                    }
                }
            };
            try
            {
                form.Show();
                ToolStripComboBox functions = SelectFunctionJobTests.Field<ToolStripComboBox>(form, "selectFunctionToolStripComboBox");
                SelectFunctionJobTests.WaitFor(() => functions.Items.Count > 0);
                functions.SelectedIndex = 0;
                SelectFunctionJobTests.WaitFor(() => SelectFunctionJobTests.PanelText(form, "tripSignalStatusTextBox").Length > 0);
                Assert.Equal("Ok Enable Functional Tripping", SelectFunctionJobTests.PanelText(form, "tripSignalStatusTextBox"));

                // The timer starts just before the click, so the question the click raises is
                // answered and PerformClick can return.
                answer.Start();
                SelectFunctionJobTests.Field<ToolStripButton>(form, "functionTrippingToolStripButton").PerformClick();
                // The wait matches only the suffix, since the status text switches from "Enable"
                // to "Disable Functional Tripping".
                SelectFunctionJobTests.WaitFor(() => SelectFunctionJobTests.PanelText(form, "tripSignalStatusTextBox").EndsWith("Disable Functional Tripping"));

                Assert.Equal("Ok Disable Functional Tripping", SelectFunctionJobTests.PanelText(form, "tripSignalStatusTextBox"));
                Assert.Equal("Disable functional trip", SelectFunctionJobTests.Field<ToolStripLabel>(form, "functionTrippingToolStripLabel").Text);
                // A separate session on the form's selected IED object reads the relay again, so
                // the check does not rest on the form's own display.
                ParameterFacade facade = ParameterFacade.GetParameterFacade(SelectFunctionJobTests.Field<IPCMNavigatorStructureObject>(form, "selectedNso"));
                facade.BeginSession(FunctionBlock.Stator);
                facade.ReadIEDParameters(FunctionBlock.Stator);
                Assert.Equal(TripLogicStatus.Disabled, facade.TripLogicBlockStatus);
                facade.EndSession(FunctionBlock.Stator);
            }
            finally
            {
                // Still answering: closing with tripping enabled asks once more.
                form.Close();
                // The timer is disposed only after Close, so the question raised on closing still
                // gets its Yes.
                answer.Dispose();
            }
        }
    }
}
