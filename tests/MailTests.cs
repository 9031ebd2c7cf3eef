/*
 * Sends two messages through MVP.MailMessage to a local SMTP server script run with python3 on a
 * free loopback port, one plain and one with a file attached. The test then reads the files in the
 * maildir's new folder, picks them by subject, and checks the headers, the bodies and the base64
 * attachment. MVP.SmtpHost, MVP.SmtpPort and the certificate callback are process-wide statics, so
 * the finally block resets them, kills the server and deletes the temp directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MVPlibrary;
using Xunit;

namespace MVPlibrary.Tests
{
    public class MailTests
    {
        [Fact]
        public void MailMessageReachesTheStandIn()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string maildir = Path.Combine(dir, "mail");
            string attachment = Path.Combine(dir, "note.txt");
            Directory.CreateDirectory(dir);
            File.WriteAllText(attachment, "attached text");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 makes the OS pick a free port, and the listener is stopped so the server can
            // bind it.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "smtp_server.py");
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{stub}\" {port} \"{maildir}\"") { UseShellExecute = false });
            try
            {
                WaitForPort(port);
                MVP.SmtpHost = "127.0.0.1";
                MVP.SmtpPort = port;
                // Accepts any server certificate for the whole process until the finally block
                // resets it.
                ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
                MVP.MailMessage("Sender", "Reader", "reader@example.org", "Plain subject", "Plain body");
                MVP.MailMessage("Sender", "Reader", "reader@example.org", "File subject", "File body", attachment);
                // Opening with FileShare.None throws if any handle to the attachment is still
                // open, so this checks that MailMessage released it.
                File.Open(attachment, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                string plain = null, withFile = null;
                foreach (string f in Directory.GetFiles(Path.Combine(maildir, "new")))
                {
                    string text = File.ReadAllText(f);
                    if (text.Contains("Subject: Plain subject")) plain = text;
                    if (text.Contains("Subject: File subject")) withFile = text;
                }
                // If no file matched a subject, its variable stays null and these asserts fail.
                Assert.Contains("From: \"Sender\" <sender@mail.example>", plain);
                Assert.Contains("To: \"Reader\" <reader@example.org>", plain);
                Assert.Contains("Plain body", plain);
                Assert.Contains("File body", withFile);
                Assert.Contains("filename=note.txt", withFile);
                // The attachment content appears as the base64 of its UTF-8 bytes.
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("attached text")), withFile);
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = null;
                MVP.SmtpHost = "smtp.mail.ru";
                MVP.SmtpPort = 25;
                server.Kill();
                server.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Retries a connection every 100 ms, and once 100 attempts have failed the filter stops
        /// catching, so the next SocketException escapes and fails the test.
        /// </summary>
        static void WaitForPort(int port)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException) when (i < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
