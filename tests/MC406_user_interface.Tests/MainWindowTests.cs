/*
 * Checks two parts of the user interface's state. SaveIniFile on the CommonResources singleton
 * writes the options that a ConfigFile XML read returns, with XDG_DATA_HOME pointed at a fresh
 * temporary folder. MainBoardViewModel's TimeStamp follows the board clock after a SetDateTime is
 * queued through the started ConnectionManager.
 */
using Garvavan.Protocols.StdCommands;
using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace MC406_user_interface.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void SavedOptionsAreTheFileLoadIniFileReads()
        {
            // Under Mono the user's local application data is XDG_DATA_HOME: a temporary folder here.
            string home = Path.Combine(Path.GetTempPath(), "mc406-" + Guid.NewGuid().ToString("N")), before = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // Each run uses its own GUID-named folder, so saved options from other runs or the
            // real user never interfere.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            try
            {
                var resources = CommonResources.Instance;
                // DataSolutionInit runs before IniFileName is used; the file is expected at
                // home/MC406_user_interface/IniFileName.
                resources.DataSolutionInit();
                string file = Path.Combine(home, "MC406_user_interface", resources.IniFileName);
                resources.UserCommPort = "COM7";
                resources.ConnectionWorkingInterval = 750;
                resources.GraphSeparator = ',';
                resources.TempUnit = true;

                // The file is read back with XmlSerializer into ConfigFile, whose underscore
                // fields must hold the values set above.
                resources.SaveIniFile();

                CommonResources.ConfigFile saved;
                using (var reader = new StreamReader(file))
                    saved = (CommonResources.ConfigFile)new XmlSerializer(typeof(CommonResources.ConfigFile)).Deserialize(reader);
                Assert.Equal("COM7", saved._UserCommPort);
                Assert.Equal(750, saved._ConnectionWorkingInterval);
                Assert.Equal(',', saved._GraphSeparator);
                Assert.True(saved._TempUnit);
                Assert.Equal(resources.DownloadFolder, saved._DownloadFolder);
                // By this point the chosen port name has also reached ConnectionManager.
                Assert.Equal("COM7", ConnectionManager.Instance.PortName);
            }
            finally
            {
                // The previous XDG_DATA_HOME is restored and the temporary folder deleted even if
                // an assertion failed.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", before);
                Directory.Delete(home, true);
            }
        }

        [Fact]
        public void MainBoardShowsTheBoardsClock()
        {
            using (var board = new Board())
            {
                var model = new MainBoardViewModel();
                ConnectionManager.Instance.Start();
                var clock = new DateTime(2026, 3, 4, 5, 6, 7);
                Board.Run(new SetDateTime { DateTimeToSet = clock }, c => ConnectionManager.Instance.AddCommand(c, ConnectionManager.CommandsIntervals.Once));
                // Board.Until waits until TimeStamp falls in the minute after the set clock, which
                // allows the board's clock to have moved on.
                Board.Until(() => model.TimeStamp >= clock && model.TimeStamp < clock.AddMinutes(1));
            }
        }
    }
}
