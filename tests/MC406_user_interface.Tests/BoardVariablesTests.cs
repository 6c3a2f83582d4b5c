using Garvavan.Protocols.StdCommands;
using Stubs.Board;
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using Xunit;

namespace MC406_user_interface.Tests
{
    public class BoardVariablesTests
    {
        private static TargetVariablesFields Fields { get { return TargetVariablesFields.Instance; } }

        [Fact]
        public void PollingFillsTheFieldsAndReportsChanges()
        {
            using (var board = new Board())
            {
                // Cleared first so that the wait below can only end through a poll, not through a
                // value left by an earlier test.
                Fields.FwVersion.Value = 0;
                ConnectionManager.Instance.Start();
                Board.Until(() => Fields.FwVersion.Value == 1 && Fields.FlowRateTU.Value > 0);
                Assert.Equal(2, Fields.FwRevision.Value);

                bool changed = false;
                Fields.PulseLength.PropertyChanged += (s, e) => changed |= e.PropertyName == "Value";
                BitConverter.GetBytes((ushort)777).CopyTo(board.StandIn.Memory, (int)Fields.PulseLength.Address);
                Board.Until(() => changed);
                Assert.Equal(777, Fields.PulseLength.Value);
            }
        }

        [Fact]
        public void PollingKeepsAnUnwrittenEditAndNotifiesAfterTheWholeRead()
        {
            using (var board = new Board())
            {
                BitConverter.GetBytes((ushort)10).CopyTo(board.StandIn.Memory, (int)Fields.Cutoff.Address);
                board.StandIn.Memory[BoardStandIn.InfoFwVersion] = 5;
                board.StandIn.Memory[BoardStandIn.InfoFwRevision] = 6;
                string seen = null;
                // The handler reads both fields when the version notifies, so "5.6" is seen only
                // if the revision was already stored by then.
                PropertyChangedEventHandler handler = (s, e) => seen = Fields.Info_FwVersion.Value + "." + Fields.Info_FwRevision.Value;
                Fields.Info_FwVersion.PropertyChanged += handler;
                try
                {
                    ConnectionManager.Instance.Start();
                    Board.Until(() => Fields.Cutoff.Value == 10 && seen != null);
                    Assert.Equal("5.6", seen);

                    Fields.Cutoff.Value = 20;
                    // Several 100 ms polls pass while the board still holds 10, and the unwritten
                    // 20 must survive them.
                    Thread.Sleep(600);
                    Assert.Equal(20, Fields.Cutoff.Value);

                    BitConverter.GetBytes((ushort)30).CopyTo(board.StandIn.Memory, (int)Fields.Cutoff.Address);
                    Board.Until(() => Fields.Cutoff.Value == 30);
                }
                finally
                {
                    Fields.Info_FwVersion.PropertyChanged -= handler;
                }
            }
        }

        [Fact]
        public void WriteEepromVariableOfEachKindChangesTheBoard()
        {
            using (var board = new Board())
            {
                byte[] memory = board.StandIn.Memory;

                Fields.FlowrateTechUnit.Value = 2;
                // The manager is not started in this test, and the write is still expected to go
                // through.
                Assert.True(Fields.WriteEepromVariable(Fields.FlowrateTechUnit));
                Assert.Equal(2, memory[Fields.FlowrateTechUnit.Address]);
                Assert.Equal("Cubic meters [m³]", Fields.FlowrateTechUnit.ValAsString);

                Fields.Cutoff.Value = 1234;
                Assert.True(Fields.WriteEepromVariable(Fields.Cutoff));
                Assert.Equal(1234, BitConverter.ToUInt16(memory, (int)Fields.Cutoff.Address));

                // Given with a comma as the decimal separator, it must reach the board as the
                // float 1.25.
                Fields.KaRatio.ValAsString = "1,25";
                Assert.True(Fields.WriteEepromVariable(Fields.KaRatio));
                Assert.Equal(1.25f, BitConverter.ToSingle(memory, (int)Fields.KaRatio.Address));

                Fields.DeviceName.Value = "PLANT-7";
                Assert.True(Fields.WriteEepromVariable(Fields.DeviceName));
                Assert.Equal("PLANT-7", Encoding.ASCII.GetString(memory, (int)Fields.DeviceName.Address, 7));
            }
        }

        [Fact]
        public void WriteEepromVariableAnswersFalseWhenTheBoardDoesNotAnswer()
        {
            using (var board = new Board())
            {
                board.StandIn.Silent = true;
                Fields.Cutoff.Value = 9;
                Assert.False(Fields.WriteEepromVariable(Fields.Cutoff));
            }
        }

        [Fact]
        public void OptionTextSetsTheByteValue()
        {
            Fields.FlowrateTimeBase.ValAsString = "Hour [h]";
            Assert.Equal(2, Fields.FlowrateTimeBase.Value);
        }

        [Fact]
        public void SettingsListsHoldTheLiveVariables()
        {
            var lists = new ViewParametersLists();
            Assert.Contains(Fields.FlowrateTechUnit, lists.FlowrateMeasOption);
            Assert.Contains(Fields.Password, lists.TimeoutAndPassword);
        }

        [Fact]
        public void IoBoardRequestsAreSeenDoneByPolling()
        {
            using (var board = new Board())
            {
                BitConverter.GetBytes((ushort)0x0040).CopyTo(board.StandIn.Memory, (int)Fields.System_TaskErrors.Address);
                ConnectionManager.Instance.Start();
                Board.Until(() => Fields.System_TaskErrors.Value == 0x0040);

                Fields.Utility_SysFlags.Value |= 0x0002;
                Assert.True(Fields.WriteEepromVariable(Fields.Utility_SysFlags));
                Fields.Utility_TaskReset.Value = 0x0040;
                Assert.True(Fields.WriteEepromVariable(Fields.Utility_TaskReset));
                Fields.Utility_VirtualKeys.Value = 4;
                Assert.True(Fields.WriteEepromVariable(Fields.Utility_VirtualKeys));

                Board.Until(() => (Fields.Utility_SysFlags.Value & 0x0002) == 0 && Fields.System_TaskErrors.Value == 0 && Fields.Utility_VirtualKeys.Value == 0);
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(board.Folder, "CONFIG.BIN")));
                Assert.Equal(0, Fields.Utility_TaskReset.Value);
                Assert.Equal(new byte[] { 4 }, board.StandIn.KeysPressed);
            }
        }
    }
}
