/*
 * Tests WebUpdateService by pointing WebRequest.DefaultWebProxy at an UpdateServerStandIn that
 * serves a given version list, or at an address where nothing listens. The software check compares
 * the list's SOFTWARE_MC406_UI version with the application's own. The firmware check compares the
 * FIRMWARE_MC406 version with the one read from a Board through the started ConnectionManager.
 */
using Stubs.UpdateServer;
using System;
using System.IO;
using System.Net;
using Xunit;

namespace MC406_user_interface.Tests
{
    public class UpdateCheckTests
    {
        /// <summary>
        /// Runs one check with the server serving versionList from the temp folder, and puts the
        /// previous default proxy back even when the check throws.
        /// </summary>
        private static WebUpdateService.UpdateState Check(string versionList, Func<WebUpdateService.UpdateState> check)
        {
            string folder = Path.GetTempPath();
            using (var server = new UpdateServerStandIn(folder) { VersionList = versionList })
            {
                IWebProxy saved = WebRequest.DefaultWebProxy;
                WebRequest.DefaultWebProxy = new WebProxy(server.Address);
                try { return check(); }
                finally { WebRequest.DefaultWebProxy = saved; }
            }
        }

        [Fact]
        public void SoftwareCheckComparesWithTheServersVersion()
        {
            var service = WebUpdateService.Instance;
            // List lines are name;version;date;. Here 1.0.1 is newer, so the state is
            // NewVerisonAvaiable and the date field is kept in SWServerDate.
            Assert.Equal(WebUpdateService.UpdateState.NewVerisonAvaiable, Check("SOFTWARE_MC406_UI;1.0.1;2026-12-01;", service.CheckSoftwareUpdate));
            Assert.Equal("2026-12-01", service.SWServerDate);
            // Both an equal version (1.0.0) and a lower one (0.11.0) give Updated, so the
            // application's version is at least 1.0.0 and below 1.0.1.
            Assert.Equal(WebUpdateService.UpdateState.Updated, Check("SOFTWARE_MC406_UI;1.0.0;2026-01-01;", service.CheckSoftwareUpdate));
            Assert.Equal(WebUpdateService.UpdateState.Updated, Check("SOFTWARE_MC406_UI;0.11.0;2026-01-01;", service.CheckSoftwareUpdate));
            // A list without the SOFTWARE_MC406_UI name gives Unavaiabled rather than Error.
            Assert.Equal(WebUpdateService.UpdateState.Unavaiabled, Check("OTHER_PRODUCT;9.9.9;2026-01-01;", service.CheckSoftwareUpdate));
        }

        [Fact]
        public void NoServerGivesError()
        {
            IWebProxy saved = WebRequest.DefaultWebProxy;
            // Nothing listens at this proxy address, so the request fails and the check reports
            // Error.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9/");
            try
            {
                Assert.Equal(WebUpdateService.UpdateState.Error, WebUpdateService.Instance.CheckSoftwareUpdate());
            }
            finally { WebRequest.DefaultWebProxy = saved; }
        }

        [Fact]
        public void FirmwareCheckComparesWithTheBoardsVersion()
        {
            using (var board = new Board())
            {
                Garvavan.Protocols.StdCommands.ConnectionManager.Instance.Start();
                // Waits until the manager has read the board's firmware version variable, so the
                // firmware check has a value to compare.
                Board.Until(() => TargetVariablesFields.Instance.FwVersion.Value == 1);
                var service = WebUpdateService.Instance;
                // FIRMWARE_MC406 1.3 counts as newer than the board's version, while 1.2 does not.
                Assert.Equal(WebUpdateService.UpdateState.NewVerisonAvaiable, Check("FIRMWARE_MC406;1.3;2026-11-02;", service.CheckFirmwareUpdate));
                Assert.Equal(WebUpdateService.UpdateState.Updated, Check("FIRMWARE_MC406;1.2;2026-11-02;", service.CheckFirmwareUpdate));
            }
        }
    }
}
