/*
 * Drives commands against a Board fixture by two routes. One route queues them once through the
 * ConnectionManager singleton, which these tests start first. The other calls send on a command
 * built on Board.Port. Board.Run returns the completion, whose Error and Result outcome the tests
 * assert. The board's StandIn exposes counters, clock, memory and switches, which show whether the
 * command changed the board. Each test disposes its Board through using.
 */
using Garvavan.Protocols;
using Garvavan.Protocols.StdCommands;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace MC406_user_interface.Tests
{
    public class DeviceLinkTests
    {
        /// <summary>
        /// Adds the command to the manager's queue for a single run; callers start the manager
        /// before passing this to Board.Run.
        /// </summary>
        private static void Queue(Command cmd)
        {
            ConnectionManager.Instance.AddCommand(cmd, ConnectionManager.CommandsIntervals.Once);
        }

        [Fact]
        public void QueuedOperationIsPerformedAndPasses()
        {
            using (var board = new Board())
            {
                ConnectionManager.Instance.Start();
                var e = Board.Run(new Operation { OperationCode = BoardOperation.PerformZeroComp }, Queue);

                Assert.Null(e.Error);
                Assert.Equal(CommandResultOutcomes.Passed, e.Result.Outcome);
                Assert.Equal(1, board.StandIn.ZeroCompensations);
            }
        }

        [Fact]
        public void SetDateTimeSetsTheBoardClock()
        {
            using (var board = new Board())
            {
                ConnectionManager.Instance.Start();
                var now = new DateTime(2026, 12, 13, 14, 5, 6);
                Board.Run(new SetDateTime { DateTimeToSet = now }, Queue);
                Assert.Equal(now, board.StandIn.Clock);
            }
        }

        [Fact]
        public void WriteEepromSentOnItsOwnLinkChangesTheBoard()
        {
            using (var board = new Board())
            {
                var damping = TargetVariablesFields.Instance.Damping;
                damping.Value = 4242;
                ConnectionManager.Instance.WritingMode();
                // The command is sent on its own link through send instead of the manager's queue.
                var e = Board.Run(new WriteEEPROM(Board.Port) { Variable = damping }, c => c.send());

                Assert.Equal(CommandResultOutcomes.Passed, e.Result.Outcome);
                // The two memory bytes at the variable's address are read as a UInt16 in machine
                // byte order and must hold 4242.
                Assert.Equal(4242, BitConverter.ToUInt16(board.StandIn.Memory, (int)damping.Address));
            }
        }

        [Fact]
        public void TestModeAndFlowLevelReadBackWhatWasSet()
        {
            using (var board = new Board())
            {
                // Test mode is switched ON first, because the flow level is refused outside test
                // mode (see FlowLevelOutsideTestModeIsRefused).
                Board.Run(new TestMode420mA(Board.Port) { Mode = TestMode420mA.test_mode.ON }, c => c.send());
                var status = new GetTestMode420mAStatus(Board.Port);
                Board.Run(status, c => c.send());
                Assert.Equal(GetTestMode420mAStatus.test_mode.ON, status.Status);

                Board.Run(new Set420mATestFlowLev(Board.Port) { FlowLevel = 12.5f }, c => c.send());
                var level = new Get420mATestFlowLev(Board.Port);
                Board.Run(level, c => c.send());
                Assert.Equal(12.5f, level.FlowLevel);
            }
        }

        [Fact]
        public void FlowLevelOutsideTestModeIsRefused()
        {
            using (var board = new Board())
            {
                // The board answers, so Error stays null, but the outcome is Failed because test
                // mode was never turned on.
                var e = Board.Run(new Set420mATestFlowLev(Board.Port) { FlowLevel = 1f }, c => c.send());
                Assert.Null(e.Error);
                Assert.Equal(CommandResultOutcomes.Failed, e.Result.Outcome);
            }
        }

        [Fact]
        public void ListedFileDownloadsWholeByteForByte()
        {
            using (var board = new Board())
            {
                var content = new byte[300];
                // A seed of 1 makes the 300 bytes the same on every run.
                new Random(1).NextBytes(content);
                File.WriteAllBytes(Path.Combine(board.Folder, "LOG00001.BIN"), content);

                ConnectionManager.Instance.Start();
                var info = new GetFileInfo { FileIndex = 1 };
                Board.Run(info, Queue);
                Assert.Equal("LOG00001.BIN", info.File_Info.RecievedFileInfo.name);
                Assert.Equal(300u, info.File_Info.RecievedFileInfo.size);
                // The manager is stopped before the download loop, which sends each FileDownload
                // itself.
                ConnectionManager.Instance.Stop();

                var received = new List<byte>();
                FileDownload cmd;
                // Each pass sends a fresh FileDownload for index 1. Only FrameOk and FrameEnd
                // answers contribute their first DataLenght bytes, and the loop ends once a
                // FrameEnd answer arrives.
                do
                {
                    cmd = new FileDownload(Board.Port) { FileIndex = 1 };
                    var e = Board.Run(cmd, c => c.send());
                    Assert.Equal(CommandResultOutcomes.Passed, e.Result.Outcome);
                    if (cmd.AnswerFrame == cmd.FrameOk || cmd.AnswerFrame == cmd.FrameEnd)
                        for (int i = 0; i < cmd.DataLenght; i++) received.Add(cmd.FileData[i]);
                } while (cmd.AnswerFrame != cmd.FrameEnd);

                Assert.Equal(content, received.ToArray());
            }
        }

        [Fact]
        public void MissingFileAnswersAsk()
        {
            using (var board = new Board())
            {
                // No LOG file was written for index 4, so the board answers with FrameAsk instead
                // of data.
                var cmd = new FileDownload(Board.Port) { FileIndex = 4 };
                Board.Run(cmd, c => c.send());
                Assert.Equal(cmd.FrameAsk, cmd.AnswerFrame);
            }
        }

        [Fact]
        public void SilentBoardCompletesWithErrorAndManagerStaysUsable()
        {
            using (var board = new Board())
            {
                ConnectionManager.Instance.Start();
                // While Silent is set the queued reset gets no answer and completes with an error.
                // Clearing Silent and queuing again shows the manager still delivers commands.
                // Resets ends at 1, so the unanswered reset was not counted.
                board.StandIn.Silent = true;
                var e = Board.Run(new TargetReset(), Queue);
                Assert.NotNull(e.Error);

                board.StandIn.Silent = false;
                e = Board.Run(new TargetReset(), Queue);
                Assert.Null(e.Error);
                Assert.Equal(1, board.StandIn.Resets);
            }
        }

        [Fact]
        public void NoPortCompletesSentCommandWithError()
        {
            using (new Board())
            {
                // OpenLink is replaced so that opening any port throws, and that IOException comes
                // back as the completion's Error.
                ConnectionManager.OpenLink = port => { throw new IOException("no such port"); };
                var e = Board.Run(new EnterSuspendMode(Board.Port), c => c.send());
                Assert.IsType<IOException>(e.Error);
            }
        }
    }
}
