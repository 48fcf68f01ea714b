/*
 * Sends a customer's shipped-order notice. SendEmail fills an HTML template from disk with the
 * order's customer name, reference and tracking number. SendHtmlFormattedEmail then mails it
 * through an SMTP account chosen from GlobalClass.Emails. The store and logo links also come from
 * GlobalClass, so it must be filled in before a mail is sent.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.IO;
using System.Text;

namespace LanleVik
{
    using PRIVALIN_DataSource;
    using System.Linq;

    public static class CustomSendMail
    {
        public static void SendEmail(Order order)
        {
            string mailBody = createEmailBody(order.Customer, order.Reference, order.TrackingNo);

            // Only in live mode does the notice go to the customer; otherwise the same subject and
            // body go to a fixed test address.
            if (DBConnect.Live)
            {
                SendHtmlFormattedEmail("Nordic Webstore: din order er Afsendt", mailBody, order.Customer_Email);
            }
            else SendHtmlFormattedEmail("Nordic Webstore: din order er Afsendt", mailBody, "tester@mail.example");
        }

        private static string createEmailBody(string userName, string OrderRef, string TrackingNumber)
        {
            string body = string.Empty;
            using (StreamReader reader = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + @"\shipped.html"))
            {
                body = reader.ReadToEnd();
            }
            // Values the customer supplied are HTML-encoded before they are inserted, while the
            // two URLs go in as stored. Replace swaps every occurrence of each placeholder.
            body = body.Replace("{UserName}", WebUtility.HtmlEncode(userName)); // replacing the required things  
            body = body.Replace("{tracking_number}", WebUtility.HtmlEncode(TrackingNumber));
            body = body.Replace("{order_name}", WebUtility.HtmlEncode(OrderRef));
            body = body.Replace("{LogoURL}", GlobalClass.CompanyLogoURL);
            body = body.Replace("{ShopURL}", GlobalClass.ShopURL);

            return body;
        }

        private static void SendHtmlFormattedEmail(string subject, string body, string ToEmail)
        {
            // With no accounts configured, nothing is sent and no error is raised.
            if (GlobalClass.Emails.Count < 1)
                return;

            // The account flagged Default is used; if none is flagged, the first in the list is
            // used.
            EmailSetting emailSetting = GlobalClass.Emails.FirstOrDefault(x => x.Default) ?? GlobalClass.Emails.First();

            using (MailMessage mailMessage = new MailMessage())
            {
                mailMessage.From = new MailAddress(emailSetting.Email);
                mailMessage.Subject = subject;
                mailMessage.Body = body;
                mailMessage.IsBodyHtml = true;
                mailMessage.SubjectEncoding = UTF8Encoding.UTF8;
                mailMessage.To.Add(new MailAddress(ToEmail));

                // STARTTLS on port 587, with the account's own login.
                using (SmtpClient smtp = new SmtpClient
                {
                    Host = emailSetting.Host,
                    EnableSsl = true,

                    Credentials = new NetworkCredential
                    {
                        UserName = emailSetting.Email,
                        Password = emailSetting.Password
                    },

                    Port = 587
                })
                {
                    // Sending is synchronous, and with no catch here a failure reaches SendEmail's
                    // caller.
                    smtp.Send(mailMessage);
                }
            }
        }
    }
}
