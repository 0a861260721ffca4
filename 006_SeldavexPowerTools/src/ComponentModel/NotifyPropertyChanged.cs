using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Seldavex.PowerTools.ComponentModel
{
    /// <summary>
    /// Base class for objects that announce changes of their properties, named by a lambda so a rename
    /// of the property also renames the notice: <c>OnPropertyChanged(() =&gt; Url)</c>.
    /// </summary>
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            Guard.AgainstNull(property, nameof(property));

            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            if (body is not MemberExpression member)
            {
                throw new ArgumentException($"The expression '{property}' does not name a property.", nameof(property));
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(member.Member.Name));
        }
    }
}
