/*
 * Event data that carries one removed parameter value item of type TValue, set in the constructor
 * and read-only afterwards.
 */
namespace Seldavex.PowerTools.Workbook.Parameters
{
    using System;

    internal class ParameterValueItemRemovedEventArgs<TValue> : EventArgs
    {
        #region Constructor

        public ParameterValueItemRemovedEventArgs(TValue removedItem)
        {
            RemovedItem = removedItem;
        }
        #endregion

        #region Properties

        public TValue RemovedItem { get; }
        #endregion

    }
}
