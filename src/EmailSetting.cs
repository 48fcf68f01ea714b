/*
 * Holds one SMTP account's details and saves or loads the whole set as a single JSON array through
 * the data layer's settings store. This is the same type that CustomSendMail reads from
 * GlobalClass.Emails.
 */
namespace LanleVik
{
    using System.Collections.Generic;
    using PRIVALIN_DataSource;
    using PRIVALIN_Interface;

    using Newtonsoft.Json;

    public class EmailSetting : IEmailSetting
    {
        private static dbSettings DbSettings = new dbSettings();

        public string Name { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string Host { get; set; }

        public bool Default { get; set; }

        public IEmailSetting CreateNew()
        {
            return new EmailSetting();
        }

        public static List<EmailSetting> LoadEmailSetting()
        {
            return JsonConvert.DeserializeObject<List<EmailSetting>>(DbSettings.LoadEamilsSettings());
        }

        public static void InsertEmailSetting(EmailSetting emailSetting)
        {
            // A single account is still wrapped in a one-item list, so the stored JSON is always
            // an array, which is the shape LoadEmailSetting deserializes.
            List<EmailSetting> _settings = new List<EmailSetting>();
            _settings.Add(emailSetting);
            DbSettings.InsertEmailsSettings(JsonConvert.SerializeObject(_settings));
        }

        public static void InsertEmailSetting(List<EmailSetting> emailSettings)
        {
            DbSettings.InsertEmailsSettings(JsonConvert.SerializeObject(emailSettings));
        }
    }
}
