/*
 * Integration tests for the workflow agent. Each test copies the sample configuration into a fresh
 * temporary folder and the sample base into a fresh folder under LIGHTBASE_DATA. It re-dates the
 * timed stages, then drives GTThread, GTReader or GTProcess directly against that copy. Sample has
 * to run before the agent or reader is created, because the configuration it rewrites is what they
 * load. Dispose deletes both folders. The service test also plays the mail server on loopback port
 * 25, collecting two SMTP exchanges through MailTests.ListenOnce.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using GoldenTrackAgent;
using GoldenTrackAgent.Model;
using Xunit;

namespace AlvoVex.Tests
{
    /// <summary>
    /// The workflow agent (005) on a copy of its sample configuration whose timed stages are dated
    /// relative to now; its bases go under a server folder of their own in the LightBase data folder
    /// (the LightBase stand-in reads each base file once per process). In the LightBase collection,
    /// since its tests move LIGHTBASE_DATA.
    /// </summary>
    [Collection("LightBase")]
    public class AgentTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own unique copy
        /// folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gt-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Its folder name is written into Compras.xml as the server (see the Replace below), which
        /// points the agent's bases at this folder.
        /// </summary>
        private readonly string data = Path.Combine(Environment.GetEnvironmentVariable("LIGHTBASE_DATA"), Guid.NewGuid().ToString("N"));

        /// <summary>Copies the sample and dates processes 1, 2 and 3 the given minutes from now.</summary>
        private void Sample(params int[] minutes)
        {
            // The agent queries today only, up to five minutes back: wait out the minutes around midnight.
            while (DateTime.Now.TimeOfDay < TimeSpan.FromMinutes(6) || DateTime.Now.TimeOfDay > new TimeSpan(23, 59, 0))
                Thread.Sleep(1000);
            // The sample folder lies three levels above the build output, beside the test project.
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../GoldenTrackAgent/sample");
            // Old .log files are left out, so Log(dir) only ever sees the log that this run
            // writes.
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".log")))
            {
                string copy = file.Contains("/lightbase/127.0.0.1/") ? Path.Combine(data, "GTUDB", Path.GetFileName(file)) : Path.Combine(dir, file.Substring(sample.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            string app = Path.Combine(dir, "Compras/Compras.xml");
            File.WriteAllText(app, File.ReadAllText(app).Replace("<server>127.0.0.1</server>", "<server>" + Path.GetFileName(data) + "</server>"));
            string bases = Path.Combine(data, "GTUDB/GTPedidos.lbb");
            XmlDocument doc = new XmlDocument();
            doc.Load(bases);
            XmlNodeList records = doc.SelectNodes("/base/record");
            // Record i gets minutes[i] from now: at 10:00, Sample(-1, 60, -1) gives 09:59, 11:00
            // and 09:59. Records beyond the array keep the sample's dates.
            for (int i = 0; i < minutes.Length; i++)
            {
                DateTime timed = DateTime.Now.AddMinutes(minutes[i]);
                records[i]["GT_timed_date"].InnerText = timed.ToString("dd/MM/yyyy");
                records[i]["GT_timed_time"].InnerText = timed.ToString("HH:mm");
            }
            doc.Save(bases);
        }

        public void Dispose()
        {
            foreach (string folder in new[] { dir, data })
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
        }

        /// <summary>
        /// Returns "" until a log exists, so a Contains check inside WaitFor just stays false
        /// instead of throwing while the agent starts.
        /// </summary>
        private static string Log(string dir)
        {
            string[] logs = Directory.GetFiles(Path.Combine(dir, "Agent"), "*.log");
            return logs.Length == 0 ? "" : File.ReadAllText(logs[0]);
        }

        /// <summary>
        /// Polls up to 100 times, 100 ms apart (about 10 seconds), then returns one last check of
        /// the condition.
        /// </summary>
        private static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(100);
            return done();
        }

        [Fact]
        public async Task ServiceWaitsScansMailsOverdueProcessesAndPausesContinuesStops()
        {
            // Processes 1 and 3 went overdue a minute ago and process 2 is due in an hour, so mail
            // is expected for PED-0001 and PED-0003 only.
            Sample(-1, 60, -1);
            // Mono's registry, kept with the copy unless the process has already opened it.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(dir, "registry"));
            // The agent finds its configuration folder through this Path value.
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\AlvoVex\Golden\Track").SetValue("Path", dir);
            // Opened before the agent runs, so its mail has somewhere to connect.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            listener.Start();
            try
            {
                // The interval is read on a host whose locale writes decimals with a comma.
                System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
                GTThread agent = GTThread.getInstance();
                Thread.CurrentThread.CurrentCulture = culture;
                // Confirms that the default interval came out as 180000 ms even under the
                // comma-decimal culture.
                Assert.Equal(180000, GTThread.SLEEP);
                // The first scan waits half of SLEEP; the scan that follows reads the last 2.5 minutes.
                GTThread.SLEEP = 2000;
                agent.Start();
                // This log text shows that the agent has reached its first wait.
                Assert.True(WaitFor(() => Log(dir).Contains("Intervalo de espera")));
                // Set before the scan, so the window reaches 2.5 minutes back: it covers the
                // stages dated one minute ago but not the one an hour ahead.
                GTThread.SLEEP = 150000;
                agent.Pause();
                Thread.Sleep(2000);
                // While paused, no scan may start, even once the short first wait has passed.
                Assert.DoesNotContain("Scan", Log(dir));

                // Listening starts before Resume so the first connection is not missed. The second
                // ListenOnce takes the other overdue process's mail.
                Task<List<string>> first = MailTests.ListenOnce(listener);
                agent.Resume();
                List<string> mails = await first;
                mails.AddRange(await MailTests.ListenOnce(listener));
                string all = string.Join("\n", mails);
                // Waits for the scan's closing log line before stopping, so Stop does not cut the
                // scan short.
                Assert.True(WaitFor(() => Log(dir).Contains("Tempo Gasto")));
                agent.Stop();

                string[] to = mails.Where(l => l.StartsWith("RCPT TO:")).Select(l => l.Substring(l.IndexOf('<'))).OrderBy(l => l).ToArray();
                // A group is expanded into its members' addresses. The group's own name must
                // appear nowhere in the mail.
                Assert.Equal(new[] { "<ana@localhost>", "<bruno@localhost>", "<carla@localhost>", "<davi@localhost>" }, to);
                Assert.Contains("O processo (PED-0001) ultrapassou", all);
                Assert.Contains("O processo (PED-0003) ultrapassou", all);
                Assert.DoesNotContain("PED-0002", all);
                Assert.Contains("\t - Carla Dias", all);
                Assert.DoesNotContain("Grupo de Compras", all);
                // Stop writes a last log line.
                Assert.EndsWith("Stop" + Environment.NewLine, Log(dir));
            }
            finally
            {
                // Frees port 25 even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void ReaderQueriesTheLastIntervalOfTodayAndExpandsGroups()
        {
            // With a five-minute window, process 3 (ten minutes ago) and process 2 (an hour ahead)
            // both fall outside, so Single sees only process 1.
            Sample(-1, 60, -10);
            GTThread.SLEEP = 300000;
            GTApplication app = new GTReader(dir).Applications().Values.Cast<GTApplication>().Single();
            GTBase processes = app.Bases.Values.Cast<GTBase>().Single();
            GTProcess process = processes.Processes.Values.Cast<GTProcess>().Single();

            Assert.Equal("PED-0001", process.ProcessId);
            Dictionary<string, GTUser> users = process.NotificationUsers.Values.Cast<GTUser>().ToDictionary(u => u.Login);
            // The group login COMPRAS is kept beside the expanded members. The ordinal order puts
            // its upper-case letters before the lower-case logins.
            Assert.Equal(new[] { "COMPRAS", "bruno", "carla", "davi" }, users.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.True(users["COMPRAS"].IsGroup);
            Assert.Equal("davi@localhost", users["davi"].Mail);
            Assert.Equal("Ana Souza", process.Owners.Values.Cast<GTUser>().Single().Name);
        }

        [Fact]
        public void RouteGivesTheNotificationUsersOfTheActualStage()
        {
            string route = "<workflow><stage id=\"1\"><notificationUsers><user login=\"ana\" /></notificationUsers></stage>"
                + "<stage id=\"2\"><notificationUsers><user login=\"bruno\" /><user login=\"carla\" /><user login=\"bruno\" /></notificationUsers></stage></workflow>";
            // Stage 2 is the actual stage, so only its users count, and the repeated login bruno
            // collapses to one user.
            GTProcess process = new GTProcess(1, "P", null, 2, route);
            Assert.Equal(new[] { "bruno", "carla" }, process.NotificationUsers.Values.Cast<GTUser>().Select(u => u.Login).OrderBy(l => l));
            // A route that is not well-formed XML fails in the constructor itself.
            Assert.Throws<XmlException>(() => new GTProcess(2, "P", null, 1, "<workflow>"));
        }
    }
}
