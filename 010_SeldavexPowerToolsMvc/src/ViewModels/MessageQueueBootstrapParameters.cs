/*
 * Form values for message queue bootstrap; Username and Password are required, and Password is
 * marked for a password input.
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Mvc.ViewModels
{
    public struct MessageQueueBootstrapParameters
    {
        [Required]
        public string Username { get; set; }

        [Required]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        public int EnvironmentId { get; set; }

        public string MessageQueueBootstrapToken { get; set; }
    }
}
