using System.Globalization;
using ScriptLib;
using UdpLib;
using Xunit;

namespace UdpLib.Tests
{
    public class StoreTests
    {
        public StoreTests()
        {
            FcParameterManager.Clear();
            FcParameterManager.SendParameters.Clear();
        }

        [Fact]
        public void SetValueRoundsDoublesAwayFromZeroAndKeepsOtherValues()
        {
            Assert.True(FcParameterManager.SetValue("Speed", 1.000025));
            Assert.True(FcParameterManager.SetValue("Torque", -0.000025));
            Assert.True(FcParameterManager.SetValue("SYS_Param0", "1.234565"));
            Assert.Equal(1.00003, FcParameterManager.GetValue("Speed"));
            Assert.Equal(-0.00003, FcParameterManager.GetValue("Torque"));
            Assert.Equal("1.234565", FcParameterManager.GetValue("SYS_Param0"));
        }

        [Fact]
        public void SecondSetValueChangesTheListedParameter()
        {
            FcParameterManager.SetValue("Speed", 1500.0);
            FcParameter listed = Assert.Single(FcParameterManager.FcParameters);
            FcParameterManager.SetValue("Speed", 1600.0);
            Assert.Same(listed, Assert.Single(FcParameterManager.FcParameters));
            Assert.Equal(1600.0, listed.Value);
        }

        [Fact]
        public void GetValueOfMissingNameReturnsIntMinusOne()
        {
            Assert.Equal(-1, Assert.IsType<int>(FcParameterManager.GetValue("Missing")));
        }

        [Fact]
        public void ClearEmptiesParametersAndKeepsSentCommands()
        {
            FcParameterManager.SetValue("Speed", 1500.0);
            FcParameterManager.SendParameters.Add(new SendParameter(System.DateTime.Now, "RECORD_QUICK"));
            FcParameterManager.Clear();
            Assert.Empty(FcParameterManager.FcParameters);
            Assert.Equal(-1, FcParameterManager.GetValue("Speed"));
            Assert.Single(FcParameterManager.SendParameters);
        }

        [Fact]
        public void ScriptReadsTheStore()
        {
            FcParameterManager.SetValue("Torque", 20.5);
            Assert.Equal(20.5, new udpLibApi().GetValue("Torque"));
        }

        [Fact]
        public void ScriptCommandsSendAndLogNothingWithoutALink()
        {
            FcParameterManager.udp = null;
            udpLibApi api = new udpLibApi();
            api.SendCommand("RECORD_QUICK");
            api.SendControl(2, 1500, 0, 30.5, 0, 10);
            api.SendNpControl(1500, 30.5);
            api.SendRecordOnce();
            api.SendRecordQuick();
            Assert.Empty(FcParameterManager.SendParameters);
        }

        [Fact]
        public void ControlCommandCarriesItsSixValuesInOrder()
        {
            Assert.Equal("SEND_CTRL|2|1500|0|30.5|0|10",
                string.Format(CultureInfo.InvariantCulture, FC2005Cmd.SEND_CTRL, 2, 1500, 0.0, 30.5, 0.0, 10));
        }
    }
}
