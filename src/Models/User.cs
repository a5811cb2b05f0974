/*
 * User account row in the Users table, keyed by email.
 */
using System.ComponentModel.DataAnnotations;

namespace testweb.Models
{
    public class User
    {
        /// <summary>
        /// Email as primary key means two accounts cannot share one address.
        /// </summary>
        [Key]
        public string Email { get; set; }
        public string Password { get; set; }
        public string ImageLink { get; set; }
        public string SecurityQuestion { get; set; }
        public string SecurityAnswer { get; set; }
    }
}
