/*
 * Checks that Enumeration.GetString gives each FunctionBlock, Signal and Parameter constant its
 * look-up name, which can differ from the identifier. For example, Signal.ImpedaceImaginaryRotor
 * gives "ImpedanceReactanceRotor". The test also checks that GetString falls back to an empty
 * string.
 */
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using Xunit;

namespace GIT.Tests
{
    public class EnumerationTests
    {
        [Fact]
        public void GetStringGivesTheLookUpNameNotTheConstantName()
        {
            Assert.Equal("STTIPHIZ", Enumeration.GetString(FunctionBlock.Stator));
            Assert.Equal("ROTIPHIZ", Enumeration.GetString(FunctionBlock.Rotor));
            Assert.Equal("TripBoolStator", Enumeration.GetString(Signal.TripStator));
            Assert.Equal("ImpedanceReactanceRotor", Enumeration.GetString(Signal.ImpedaceImaginaryRotor));
            Assert.Equal("TripBlockFromGITStator", Enumeration.GetString(Parameter.ToolBlockTripStator));
            Assert.Equal("MultiplicationConstRealRotor", Enumeration.GetString(Parameter.MultConstRealRotor));
            // No look-up name: a constant without the attribute, and a value with no named constant.
            Assert.Equal(string.Empty, Enumeration.GetString(FunctionBlock.None));
            Assert.Equal(string.Empty, Enumeration.GetString((FunctionBlock)42));
        }
    }
}
