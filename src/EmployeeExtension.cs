using PRIVALIN_DataSource;

using PRIVALIN_Interface;

namespace LanleVik
{
    /// <summary>
    /// Extension helpers on IEmployee; all lookups share one static dbEmployee.
    /// </summary>
    public static class EmployeeExtension
    {
        #region Variables
        private static dbEmployee _dbEmployee = new dbEmployee();
        #endregion

        #region Functions

        #region GetEmployeeByEmail
        /// <summary>
        /// Method to Fetchs an User by his email
        /// </summary>
        /// <param name="email">The email</param>
        /// <param name="password">The password</param>
        /// <param name="hashed">Password encripted</param>
        /// <returns>Employee</returns>
        public static Employee GetEmployeeByEmail(this IEmployee e, string email, string password, bool hashed = false)
        {
            var emp = _dbEmployee.GetEmployeeByEmail(email, password, hashed);
            // No match returns null rather than throwing; a non-null result that is not an
            // Employee makes the cast throw.
            if (emp != null)
                return (Employee)emp;

            return null;
        }
        #endregion

        #region ToEmployeeLogger
        /// <summary>
        ///     Transform an Employee into a Logger Object
        ///     of type Employee Logger
        /// </summary>
        /// <param name="e"></param>
        /// <returns>Employee Logger Object</returns>
        public static EmployeeLogger ToEmployeeLogger(this IEmployee e, string message = "")
        {
            // The message is set after the constructor, overriding the empty default the
            // constructor gives it.
            return new EmployeeLogger(e)
            {
                Message = message
            };
        }
        #endregion

        #endregion
    }
}
