using System.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IParameterCollection : IEnumerable<IParameter>
    {
        IParameter this[string caption] { get; }

        IParameter ByName(string name);

        TParameter ByName<TParameter>(string name)
            where TParameter : IParameter;

        IParameter ByCaption(string caption);

        TParameter ByCaption<TParameter>(string caption)
            where TParameter : IParameter;
    }
}
