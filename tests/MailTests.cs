/*
 * Sends a multipart message through the library's SMTP client to a small listener in the same
 * process, then checks the raw lines the listener recorded. ListenOnce is shared with the news
 * mail test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using AlvoVex.Mail;
using AlvoVex.Mail.SmtpAuth;
using Xunit;

namespace AlvoVex.Tests
{
    public class MailTests
    {
        /// <summary>
        /// A one-message SMTP listener on 127.0.0.1 that offers AUTH PLAIN and keeps every line it reads.
        /// </summary>
        internal static Task<List<string>> ListenOnce(TcpListener listener)
        {
            // Runs on a pool thread so the test can send on its own thread while this side
            // answers. The task ends with the recorded lines after QUIT or when the client closes
            // the connection.
            return Task.Run(() =>
            {
                List<string> lines = new List<string>();
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // The greeting goes out before anything is read, since an SMTP client waits
                    // for it.
                    writer.WriteLine("220 localhost");
                    // True between DATA and the lone dot. Those lines are message content and get
                    // no reply.
                    bool data = false;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lines.Add(line);
                        if (data)
                        {
                            // A line holding only a dot ends the body and is answered as queued.
                            if (line == ".") { data = false; writer.WriteLine("250 queued"); }
                        }
                        else if (line.StartsWith("EHLO")) writer.WriteLine("250-localhost\r\n250 AUTH PLAIN");
                        else if (line.StartsWith("AUTH")) writer.WriteLine("235 ok");
                        else if (line == "DATA") { data = true; writer.WriteLine("354 go on"); }
                        else if (line == "QUIT") { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 ok");
                    }
                }
                return lines;
            });
        }

        [Fact]
        public async Task SendsHtmlWithRelatedImageAndTextPartThroughSmtp()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint
            // when the server is created.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Accepting starts before Send, so the client's connection is taken.
            Task<List<string>> received = ListenOnce(listener);

            EmailMessage message = new EmailMessage();
            message.ClearRelatedAttachments();
            FileAttachment image = new FileAttachment(new byte[] { 0x47, 0x49, 0x46, 0x38 });
            // The HTML refers to the image as cid:img1, which matches this ContentId.
            image.ContentId = "img1";
            image.ContentType = "image/gif";
            message.AddRelatedAttachment(image);
            message.HtmlPart = new HtmlAttachment("<p>news</p><img src=\"cid:img1\">");
            message.TextPart = new TextAttachment("news in text");
            message.FromAddress = new EmailAddress("from@example.com");
            message.AddToAddress("to@example.com");
            message.Subject = "Notícia";
            SmtpServer server = new SmtpServer("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            server.SmtpAuthToken = new SmtpAuthToken("user", "secret");
            message.Send(server);

            // Awaiting the listener waits until the SMTP session has ended.
            string all = string.Join("\n", await received);
            // A lowercase copy is used for header checks. The base64 checks use the original text,
            // since base64 is case-sensitive.
            string headers = all.ToLower();
            listener.Stop();
            // AUTH PLAIN carries the base64 of an empty authorization identity, then the user name
            // and the password, each preceded by a NUL byte.
            Assert.Contains("AUTH PLAIN " + Convert.ToBase64String(Encoding.ASCII.GetBytes("\0user\0secret")), all);
            Assert.Contains("rcpt to:<to@example.com>", headers);
            Assert.Contains("multipart/related", headers);
            Assert.Contains("text/plain", headers);
            Assert.Contains("content-id: <img1>", headers);
            Assert.Contains("image/gif", headers);
            // The related image is sent base64-encoded in the message body.
            Assert.Contains(Convert.ToBase64String(new byte[] { 0x47, 0x49, 0x46, 0x38 }), all);
        }
    }
}
