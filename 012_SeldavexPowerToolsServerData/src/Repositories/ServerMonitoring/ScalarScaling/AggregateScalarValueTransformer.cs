using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring.ScalarScaling
{
    /// <summary>
    /// <para>
    ///     A scalar value transformer that passes the value through multiple other
    ///     scalar transformers, returning the transformed result.
    /// </para>
    /// <para>
    ///     Each scalar value transformer in order receives as input the result of the transformation of the
    ///     preceding scalar value transformer, and returns to the next one, until the final scalar value transformer
    ///     returns the transformed value to the caller.
    /// </para>
    /// </summary>
    public class AggregateScalarValueTransformer : IScalarValueTransformer
    {
        /// <summary>
        /// Held in processing order; the first element receives the caller's value and the last
        /// produces the result.
        /// </summary>
        private readonly IScalarValueTransformer[] _transformers;

        /// <summary>
        ///     Instantiates a new instance of <see cref="AggregateScalarValueTransformer"/>.
        /// </summary>
        /// <param name="transformers">
        ///     A collection of transformers, in sequential processing order.
        /// </param>
        public AggregateScalarValueTransformer(IEnumerable<IScalarValueTransformer> transformers)
            : this(transformers.ToArray()) { }

        /// <summary>
        ///     Instantiates a new instance of <see cref="AggregateScalarValueTransformer"/>.
        /// </summary>
        /// <param name="transformers">
        ///     A collection of transformers, in sequential processing order.
        /// </param>
        public AggregateScalarValueTransformer(params IScalarValueTransformer[] transformers)
        {
            // The array is kept as passed, not copied, so a caller that later changes an element
            // of an array it passed to the params overload changes this chain too.
            _transformers = transformers;
        }

        /// <summary>
        /// <para>
        ///     Passes the value through multiple other
        ///     scalar transformers, returning the transformed result.
        /// </para>
        /// <para>
        ///     Each scalar value transformer in order receives as input the result of the transformation of the
        ///     preceding scalar value transformer, and returns to the next one, until the final scalar value transformer
        ///     returns the transformed value to the caller.
        /// </para>
        /// </summary>
        /// <param name="value">
        ///     Scalar value to process.
        /// </param>
        /// <returns>
        ///     The scalar value after transformation by all contained transformers.
        /// </returns>
        public decimal? TransformValue(decimal? value)
        {
            // Order matters: each transformer sees the previous one's output, so scale-then-round
            // differs from round-then-scale. With no transformers the input comes back unchanged,
            // null included.
            foreach (var t in _transformers)
                value = t.TransformValue(value);
            // A null returned mid-chain is passed on to the remaining transformers rather than
            // ending the loop early.
            return value;
        }
    }
}
