/*
 * Static entry point that asks one shared dbContact for customers subscribed between two dates and
 * casts each result to Contact.
 */
using PRIVALIN_DataSource;

using System;
using System.Collections.Generic;

namespace LanleVik
{
    public static class Contacts 
    {
        private static dbContact DbContact = new dbContact();

        public static List<Contact> GetNewSubscribedCustomers(DateTime dateFrom, DateTime dateTo)
        {
            return DbContact.GetNewSubscribedCustomers(dateFrom, dateTo).ConvertAll(c => (Contact)c);
        }

    }
}
