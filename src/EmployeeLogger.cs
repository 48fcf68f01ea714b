using PRIVALIN_Interface;

using Newtonsoft.Json;

namespace LanleVik
{
    /// <summary>
    /// Class which stores all data
    ///  about an employee to be printed
    ///  by the logger.
    /// </summary>
    public class EmployeeLogger : LoggerTemplate<EmployeeLogger>
    {
        #region Properties

        /// <summary>
        /// Representation Id_Employee
        /// Id Form an employee.
        /// </summary>
        [JsonProperty("id_employee")]
        public long IdEmployee { get; private set; }
        /// <summary>
        /// Representation for: 
        /// Firstname + ", " + LastName.
        /// All cancaneted.
        /// </summary>
        [JsonProperty("full_name")]
        public string FullName { get; private set; }
        /// <summary>
        /// Employee Email.
        /// </summary>
        [JsonProperty("email")]
        public string Email { get; private set; }
        /// <summary>
        /// The Specify Message tha will
        /// print on the log.
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }
        #endregion

        /// <summary>
        /// For Json.NET, which fills the properties when Deserialize reads a record back.
        /// </summary>
        [JsonConstructor]
        private EmployeeLogger() { }

        /// <summary>
        /// Constructor which takes an IEmployee Object
        /// and store all data in a object type Employee Logger
        /// </summary>
        /// <param name="e"></param>
        public EmployeeLogger(IEmployee e)
        {
            // Values are copied once at construction, so later edits to the employee do not change
            // the log record.
            IdEmployee = e.IdEmployee;
            // A missing name part still leaves the separator, e.g. FirstName "Ann" and no LastName
            // gives "Ann, ".
            FullName = e.FirstName + ", " + e.LastName;
            Email = e.Email;
            // Message starts empty so log output never shows null before a caller sets it.
            Message = string.Empty;
        }

        /// <summary>
        /// Override Method for 
        /// returning a full 
        /// representarion for an
        /// employee log on string format
        /// </summary>
        /// <returns>
        ///  Employee -> id_employee:{0}, full_name:{1}, email:{2}, message:'{3}'
        /// </returns>
        public override string ToString()
        {
            // Full form with the id for detailed logs; the message sits in single quotes so an
            // empty message still shows as ''.
            return string.Format("Employee -> id_employee:{0}, full_name:{1}, email:{2}, message:'{3}'",
                 IdEmployee, FullName, Email, Message);
        }

        /// <summary>
        /// Method for 
        /// returning a short
        /// representarion for an
        /// employee log on string format
        /// </summary>
        /// <returns>The string</returns>
        public string ToShortString()
        {
            // Leaves out the id for shorter log lines.
            return "Employee -> full_name:" + FullName + ", email:" + Email + ", message:'" + Message + "'";
        }
    }
}
