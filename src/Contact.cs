/*
 * Plain data record for a customer contact implementing IContact, covering identity, group
 * membership, newsletter and guest flags, order value and count, an active flag and the date
 * added; CreateNew returns an empty instance for callers that only hold the interface.
 */
using PRIVALIN_Interface;
using System;


namespace LanleVik
{
    public class Contact : IContact
    {
        public long ID { get; set; }

        public string SocialTitle { get; set; }

        public string Email { get; set; }

        public string Name { get; set; }

        public string LastName { get; set; }

        public string GroupName { get; set; }

        public long GroupID { get; set; }

        public bool NewsletterSubscribed { get; set; }

        public bool isGuestUser { get; set; }

        public decimal OrdersValue { get; set; }

        public decimal OrdersCount { get; set; }

        public bool Active { get; set; }

        public DateTime DateAdded { get; set; }

        public IContact CreateNew()
        {
            return new Contact();
        }
    }
}
