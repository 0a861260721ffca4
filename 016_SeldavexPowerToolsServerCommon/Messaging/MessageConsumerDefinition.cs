using System;
using MassTransit;
using Seldavex.PowerTools.Server.Configuration;

namespace Seldavex.PowerTools.Server.Common.Messaging
{
    /// <summary>
    /// Receive endpoint settings of a <see cref="MessageConsumer{TProcessor, TMessage}"/>: how messages are batched, and
    /// whether batches run one at a time, only one consumer of the queue is active, or failed messages are redelivered later.
    /// </summary>
    public abstract class MessageConsumerDefinition<TConsumer, TMessage> : ConsumerDefinition<TConsumer>
        where TConsumer : class, IConsumer<Batch<TMessage>>
        where TMessage : class
    {
        private static readonly TimeSpan[] DELAYED_REDELIVERY_INTERVALS = { TimeSpan.FromSeconds(10), TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(5) };

        private readonly RmtBatchOptions _batchOptions;
        private readonly bool _hasExclusiveBatchConsumption;
        private readonly bool _singleActiveConsumer;
        private readonly bool _isDelayed;

        protected MessageConsumerDefinition(IServiceProvider serviceProvider, RmtBatchOptions batchOptions,
            bool hasExclusiveBatchConsumption = false, bool singleActiveConsumer = false, bool isDelayed = false)
        {
            ServiceProvider = Guard.AgainstNull(serviceProvider, nameof(serviceProvider));
            _batchOptions = batchOptions;
            _hasExclusiveBatchConsumption = hasExclusiveBatchConsumption;
            _singleActiveConsumer = singleActiveConsumer;
            _isDelayed = isDelayed;
        }

        protected IServiceProvider ServiceProvider { get; }

        protected override void ConfigureConsumer(IReceiveEndpointConfigurator endpointConfigurator, IConsumerConfigurator<TConsumer> consumerConfigurator,
            IRegistrationContext context)
        {
            var concurrency = _hasExclusiveBatchConsumption ? 1 : _batchOptions.Concurrency;

            endpointConfigurator.PrefetchCount = Math.Max(endpointConfigurator.PrefetchCount, _batchOptions.MessageLimit * concurrency);
            if (_singleActiveConsumer && endpointConfigurator is IRabbitMqReceiveEndpointConfigurator rabbitMq)
            {
                rabbitMq.SingleActiveConsumer = true;
            }
            if (_isDelayed)
            {
                endpointConfigurator.UseDelayedRedelivery(r => r.Intervals(DELAYED_REDELIVERY_INTERVALS));
            }

            consumerConfigurator.Options<BatchOptions>(options => options
                .SetMessageLimit(_batchOptions.MessageLimit)
                .SetTimeLimit(_batchOptions.TimeLimit)
                .SetConcurrencyLimit(concurrency));
        }
    }
}
