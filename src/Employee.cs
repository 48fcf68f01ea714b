/*
 * Plain data record for a staff account implementing IEmployee: ids, profile, name, email,
 * password text, active flag, and lists of slugs, role ids and tabs.
 */
using PRIVALIN_Interface;

using System.Collections.Generic;

namespace LanleVik
{
    public class Employee : IEmployee
    {
        #region Properties
        public long IdEmployee { get; set; }

        public long IdProfile { get; set; }

        public string UserProfile { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public bool Active { get; set; }

        public List<string> Slugs { get; set; }

        public List<string> IdAuthorizationRoles { get; set; }

        public List<string> Tabs { get; set; }

        /// <summary>
        /// CreateNew is a property here, not a method as on the other records, so every read
        /// returns a new empty Employee.
        /// </summary>
        public IEmployee CreateNew
        {
            get
            {
                return new Employee();
            }
        }
        #endregion
    }
}
