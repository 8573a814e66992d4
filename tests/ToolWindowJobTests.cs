using System;
using System.IO;
using DRAVEVIO.PCM.HMI.ToolHostAdapt;
using DRAVEVIO.PCM.PCMInterfaces;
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
            // ToolBlock 0 means tripping disabled. With tripping enabled, closing asks a question
            // that nothing here answers.
            string relay = RelayTests.DataFile("caption=\"ToolBlock\" value=\"1\"", "caption=\"ToolBlock\" value=\"0\"");
            IPCMNavigatorStructureObject nso = ToolHost.LoadIed(relay);
            GITMainForm tool = new GITMainForm();
            nso.Kernel.Navigator.ActiveTool = tool;
            tool.Initialize(nso);
            ParameterFacade parameters = ParameterFacade.GetParameterFacade(nso);
            // One facade is kept per relay object until the tool exits.
            Assert.Same(parameters, ParameterFacade.GetParameterFacade(nso));

            tool.Exit();

            // A new instance after Exit shows that the kept one was released.
            Assert.NotSame(parameters, ParameterFacade.GetParameterFacade(nso));
        }
    }
}
