/*
 * Checks how GITMainForm behaves when it is closed and when its tabs change, with the form
 * attached to a simulated relay. The first test initializes the form as the navigator's active
 * tool. It then shows that ParameterFacade keeps one instance per relay until Exit replaces it.
 * The second test starts a stator measurement on the calibrating tab and then tries to switch to
 * the installing tab. A timer answers No to the tool's modal questions, so the running measurement
 * keeps its tab.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DRAVEVIO.PCM.HMI.ToolHostAdapt;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Tools.GIT.UI;
using Xunit;

namespace GIT.Tests
{
    /// <summary>Closing the tool window: Exit releases the services the tool keeps per relay.</summary>
    public class ToolWindowJobTests
    {
        [Fact]
        public void ExitWithTrippingDisabledReleasesThePerRelayServices()
        {
            // Sets the "ToolBlock" value from 1 to 0 in the relay file.
            string relay = RelayTests.DataFile("caption=\"ToolBlock\" value=\"1\"", "caption=\"ToolBlock\" value=\"0\"");
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(relay);
            GITMainForm tool = new GITMainForm();
            nso.Kernel.Navigator.ActiveTool = tool;
            tool.Initialize(nso);
            ParameterFacade parameters = ParameterFacade.GetParameterFacade(nso);
            // Repeated calls for the same relay return the same object, so a different one after
            // Exit shows the kept instance was released.
            Assert.Same(parameters, ParameterFacade.GetParameterFacade(nso));

            tool.Exit();

            Assert.NotSame(parameters, ParameterFacade.GetParameterFacade(nso));
        }

        [Fact]
        public void DecliningToStopARunningMeasurementKeepsItsTabShown()
        {
            // Two swaps: the rotor block is renamed so only the stator is offered, and ToolBlock
            // goes from 1 to 0.
            GITMainForm form = ToolHost.Attach(new GITMainForm(), RelayTests.DataFile("type=\"ROTIPHIZ\"", "type=\"OTHER\"",
                "caption=\"ToolBlock\" value=\"1\"", "caption=\"ToolBlock\" value=\"0\""));
            // Answers No to the questions the tool asks.
            Timer answer = new Timer { Interval = 200 };
            // A Windows Forms timer ticks on the UI thread, and a modal dialog's message loop
            // still dispatches its ticks, so it can answer a question that blocks the test.
            answer.Tick += (sender, e) =>
            {
                // Setting DialogResult closes the dialog, so the open forms are copied first and
                // the collection is not changed while it is enumerated.
                foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (open.Modal && open.Text == "GIT Tool")
                    {
                        open.DialogResult = DialogResult.No;
                    }
                }
            };
            Control first = SelectFunctionJobTests.Field<Control>(form, "impedanceMeasurementerFirst");
            // MeasurementProcessStatus is non-public, so reflection reads it on each call.
            Func<object> firstStatus = () => first.GetType().GetProperty("MeasurementProcessStatus", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(first);
            try
            {
                form.Show();
                answer.Start();
                ToolStripComboBox functions = SelectFunctionJobTests.Field<ToolStripComboBox>(form, "selectFunctionToolStripComboBox");
                SelectFunctionJobTests.WaitFor(() => functions.Items.Count > 0);
                functions.SelectedIndex = 0;
                SelectFunctionJobTests.WaitFor(() => SelectFunctionJobTests.PanelText(form, "tripSignalStatusTextBox").Length > 0);
                TabControl tabs = SelectFunctionJobTests.Field<TabControl>(form, "mainTabControl");
                TabPage calibrating = SelectFunctionJobTests.Field<TabPage>(form, "calibratingTabPage");
                TabPage installing = SelectFunctionJobTests.Field<TabPage>(form, "installingTabPage");
                tabs.SelectedTab = calibrating;
                SelectFunctionJobTests.Field<ToolStripButton>(form, "startStatorMeasurementToolStripButton").PerformClick();
                // The tab switch must come only once the measurement is running; before that, the
                // switch would raise no question.
                SelectFunctionJobTests.WaitFor(() => ProcessStatus.Running.Equals(firstStatus()));

                // This switch triggers the question about stopping the measurement, and the timer
                // answers it with No.
                tabs.SelectedTab = installing;

                Assert.Same(calibrating, tabs.SelectedTab);
                Assert.True(calibrating.Visible);
                Assert.False(installing.Visible);
                Assert.Equal(ProcessStatus.Running, firstStatus());
            }
            finally
            {
                // Closing the form may ask again, and the timer, still running until it is
                // disposed, answers No.
                form.Close();
                answer.Dispose();
            }
        }
    }
}
