/*
 * Wraps one or more extract XML elements of a data source and presents them as a single extract.
 * Getters scan the elements in order and return the first usable value. Setters write to every
 * element. Format and update time live on each element's connection children. Setting the update
 * time requires at least one connection. Equality compares the wrapped elements as an ordered
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DataSourceExtract : IDataSourceExtract
    {
        public DataSourceExtract(IEnumerable<WorkbookDataSources.DataSourceLocalType.ExtractLocalType> ffsXmlSet)
        {
            // ToArray takes a snapshot, so the input is enumerated once and every later property
            // sees the same elements.
            Raw = ffsXmlSet.ToArray();
        }

        public IEnumerable<WorkbookDataSources.DataSourceLocalType.ExtractLocalType> Raw { get; }

        public bool IsEnabled
        {
            get
            {
                foreach (var extractLocalType in Raw)
                {
                    // An element counts as enabled when any of its Enabled values is true; an
                    // element with no values counts as disabled.
                    if (extractLocalType.Enabled.Any(atr => atr.Value == true))
                        return true;
                }

                return false;
            }

            set
            {
                foreach (var extractLocalType in Raw)
                {
                    extractLocalType.Enabled.SetAllOrCreateSingle(value);
                }
            }
        }

        public DataExtractFormat Format
        {
            get
            {
                foreach (var extractLocalType in Raw)
                {
                    foreach (var dataConnection in extractLocalType.Connection)
                    {
                        // The first connection whose class parses as a DataExtractFormat wins; if
                        // none parse, Hyper is returned.
                        var formatBoolean = dataConnection.Class.DefaultParsableValue<DataExtractFormat>();
                        if (formatBoolean != null)
                        {
                            return (DataExtractFormat)formatBoolean;
                        }
                    }
                }

                return DataExtractFormat.Hyper;
            }
            set
            {
                foreach (var extractLocalType in Raw)
                {
                    foreach (var dataConnection in extractLocalType.Connection)
                    {
                        // An element without connections is left untouched here, because the inner
                        // loop simply does not run.
                        dataConnection.Class.SetAllOrCreateSingle(value.GetSeldavexValue());
                    }
                }
            }
        }

        private IEnumerable<DataConnection> EnforceConnectionXml()
        {
            var enumerable = Raw.SelectMany(e => e.Connection);
            // Throws InvalidOperationException when no element carries a connection.
            if (enumerable.IsNullOrEmpty())
            {
                throw new InvalidOperationException("Connection element is missing. Please use physical API to add the connection XML.");
            }
            return enumerable;
            
        }

        public DateTime? UpdateTime
        {
            get
            {
                foreach (var extractLocalType in Raw)
                { 
                    foreach (var dataConnection in extractLocalType.Connection)
                    {
                        var dateTime = dataConnection.GetExtractUpdateTime();
                        if (dateTime != null)
                        {
                            return dateTime;
                        }
                    }
                }

                return null;
            }

            set
            {
                // Unlike the Format setter, this fails on missing connections instead of silently
                // doing nothing.
                foreach (var dataConnection in EnforceConnectionXml())
                {
                    dataConnection.SetExtractUpdateTime(value);
                }
            }
        }

        public static bool operator ==(DataSourceExtract a, DataSourceExtract b)
        {
            // ReSharper disable once SuspiciousEqualityCheck
            if (ReferenceEquals(a, b))
                return true;
            // The casts to object keep these null checks from calling this operator again.
            if ((object)a == null || (object)b == null)
                return false;
            // Order matters: the same elements in a different order compare unequal.
            return a.Raw.SequenceEqual(b.Raw);
        }

        public static bool operator !=(DataSourceExtract a, DataSourceExtract b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            var other = obj as DataSourceExtract;
            // A non-DataSourceExtract obj becomes null, which compares unequal to this.
            return other == this;
        }

        public override int GetHashCode()
        {
            var hash = 2027124281;

            foreach (var ffsXml in Raw)
            {
                // XOR ignores order, so two elements with equal hashes cancel out; for example, a
                // pair of identical elements leaves just the seed.
                hash = hash ^ ffsXml.GetHashCode();
            }

            return hash;
        }
    }
}
