/*
 * A cache change monitor tied to one XML node: a Changed event on the node, which LINQ to XML also
 * raises for changes in its descendants, signals the monitor so that dependent cache entries are
 * evicted.
 */
using System;
using System.Runtime.Caching;
using System.Xml.Linq;

namespace Seldavex.PowerTools.Workbook
{
    internal sealed class XObjectChangeMonitor : ChangeMonitor
    {
        private readonly string _uniqueId;
        private readonly XObject _obj;

        public XObjectChangeMonitor(XObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            _uniqueId = Guid.NewGuid().ToString();
            _obj = obj;
            obj.Changed += OnXObjectChanged;
            // Called last, after the handler is attached, as the ChangeMonitor contract requires
            // of constructors.
            InitializationComplete();
        }

        public override string UniqueId
        {
            get { return _uniqueId; }
        }

        private void OnXObjectChanged(object sender, XObjectChangeEventArgs e)
        {
            OnChanged(null);
        }

        /// <summary>
        /// The Changed handler is detached here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _obj != null)
            {
                _obj.Changed -= OnXObjectChanged;
            }
        }
    }
}
