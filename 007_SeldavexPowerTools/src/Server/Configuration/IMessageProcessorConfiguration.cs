namespace Seldavex.PowerTools.Server.Configuration
{
	/// <summary>
	/// Retry and batch options of a message processor.
	/// </summary>
	public interface IMessageProcessorConfiguration
	{
		RetryOptions RetryOptions { get; }

		RmtBatchOptions BatchOptions { get; }
	}
}
