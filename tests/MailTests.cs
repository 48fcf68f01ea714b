/*
 * Sends order mails through the library's SMTP path to a local server that stores each delivered
 * message as a JSON file in MAIL_FOLDER, then reads those files to check recipients, sender,
 * subject and HTML body. The constructor resets the database and empties the folder, so each test
 * sees only its own mails. The tests change static GlobalClass and DBConnect settings, so Live is
 * set back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using Newtonsoft.Json.Linq;
using PRIVALIN_DataSource;
using Xunit;

namespace LanleVik.Tests
{
    /// <summary>
    /// Against the SMTP stand-in that run-tests.sh starts, reading what it stored in MAIL_FOLDER.
    /// </summary>
    public class MailTests
    {
        private static readonly string Folder = Environment.GetEnvironmentVariable("MAIL_FOLDER");
        private static readonly string User = Environment.GetEnvironmentVariable("SMTP_USER");

        public MailTests()
        {
            Db.Reset();
            foreach (var file in Directory.GetFiles(Folder))
                File.Delete(file);
        }

        /// <summary>
        /// Files are sorted by name, and the first test relies on that order matching the send
        /// order when it compares recipients.
        /// </summary>
        private static List<JObject> Delivered() => Directory.GetFiles(Folder).OrderBy(f => f).Select(f => JObject.Parse(File.ReadAllText(f))).ToList();

        [Fact]
        public void ShippedMailGoesToTheTesterOrWhenLiveToTheCustomer()
        {
            EmailSetting.InsertEmailSetting(new EmailSetting { Email = User, Password = Environment.GetEnvironmentVariable("SMTP_PASSWORD"), Host = "localhost", Default = true });
            GlobalClass.Emails = EmailSetting.LoadEmailSetting();
            GlobalClass.CompanyLogoURL = "http://shop.example/logo.png";
            var order = Orders.GetOrders().First(o => o.id == 1);
            // The name contains HTML special characters so the body check can show they are
            // escaped.
            order.Customer = "Ann & <Bo>";
            try
            {
                // With Live off the mail goes to the tester address; with Live on it goes to the
                // customer address, as the recipient assertion below expects.
                CustomSendMail.SendEmail(order);
                DBConnect.Live = true;
                CustomSendMail.SendEmail(order);
            }
            finally
            {
                DBConnect.Live = false;
            }
            var mails = Delivered();
            // Each stored mail has a single recipient, read from its "to" array.
            Assert.Equal(new[] { "tester@mail.example", "ann@mail.example" }, mails.Select(m => (string)m["to"].Single()));
            Assert.Equal((User, "Nordic Webstore: din order er Afsendt"), ((string)mails[0]["from"], (string)mails[0]["subject"]));
            var html = (string)mails[0]["html"];
            Assert.Contains("Hej Ann &amp; &lt;Bo&gt;,", html);
            Assert.Contains("Din ordre A er afsendt", html);
            Assert.Contains("sporingsnummer: T1", html);
            Assert.Contains("<img src=\"http://shop.example/logo.png\"", html);
        }

        [Fact]
        public void NoAccountSendsNothingAndAWrongPasswordThrows()
        {
            var order = new Order { Customer = "Ann", Customer_Email = "ann@mail.example" };
            GlobalClass.Emails = new List<EmailSetting>();
            // An empty account list sends nothing and does not throw. A wrong password makes the
            // SMTP login fail with an SmtpException, and the folder stays empty.
            CustomSendMail.SendEmail(order);
            GlobalClass.Emails = new List<EmailSetting> { new EmailSetting { Email = User, Password = "wrong", Host = "localhost" } };
            Assert.ThrowsAny<SmtpException>(() => CustomSendMail.SendEmail(order));
            Assert.Empty(Delivered());
        }
    }
}
