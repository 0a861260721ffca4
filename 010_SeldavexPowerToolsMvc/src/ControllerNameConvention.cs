using System.Text;

using Microsoft.AspNetCore.Mvc.ApplicationModels;

namespace Seldavex.PowerTools.Mvc
{
    /// <summary>
    /// Routes controllers by their name in lower case with words split by hyphens, so
    /// ServerSetupController answers under "server-setup".
    /// </summary>
    public class ControllerNameConvention : IApplicationModelConvention
    {
        public void Apply(ApplicationModel application)
        {
            foreach (var controller in application.Controllers)
            {
                var name = controller.ControllerName;
                var result = new StringBuilder(name.Length + 4);

                for (int i = 0; i < name.Length; i++)
                {
                    if (char.IsUpper(name[i]) && i > 0)
                        result.Append('-');

                    result.Append(char.ToLowerInvariant(name[i]));
                }

                controller.ControllerName = result.ToString();
            }
        }
    }
}
