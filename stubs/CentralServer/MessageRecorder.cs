// Stands in for the project's central server, which commands agents: records each message it receives.
using System.Text.Json;
using System.Text.Json.Nodes;
using MassTransit;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.Messaging;

namespace CentralServer
{
    /// <summary>
    /// Appends one JSON line per message to the record file: <c>{"timeUtc", "type", "agentKey", "message"}</c>, the message as it
    /// came over the wire; and logs a summary line.
    /// </summary>
    public class MessageRecorder
    {
        private static readonly object FILE_LOCK = new object();
        private readonly string _path;
        private readonly ILogger _logger;

        public MessageRecorder(CentralServerSettings settings, ILogger<MessageRecorder> logger)
        {
            _path = Path.GetFullPath(settings.RecordFile);
            _logger = logger;
        }

        public void Record<TMessage>(TMessage message, ConsumeContext<TMessage> context) where TMessage : class
        {
            var body = ReadBody(message, context);
            var agentKey = context.Headers.Get<string>(AgentMessageFilter.AGENT_KEY_HEADER)
                           ?? (body as JsonObject)?["agentKey"]?.ToString();
            var line = new JsonObject
            {
                ["timeUtc"] = DateTime.UtcNow,
                ["type"] = typeof(TMessage).Name,
                ["agentKey"] = agentKey,
                ["message"] = body,
            };
            lock (FILE_LOCK)
            {
                File.AppendAllText(_path, line.ToJsonString() + Environment.NewLine);
            }

            var entries = (body as JsonObject)?["messages"] is JsonArray messages ? $": {messages.Count} entries" : string.Empty;
            _logger.LogInformation("{type} from agent {agentKey}{entries}", typeof(TMessage).Name, agentKey ?? "(not named)", entries);
        }

        private static JsonNode ReadBody<TMessage>(TMessage message, ConsumeContext<TMessage> context) where TMessage : class
        {
            try
            {
                if (JsonNode.Parse(context.ReceiveContext.Body.GetBytes()) is JsonObject envelope && envelope["message"] is JsonNode wire)
                {
                    envelope.Remove("message");
                    return wire;
                }
            }
            catch (JsonException)
            {
            }
            return JsonSerializer.SerializeToNode(message, message.GetType(), new JsonSerializerOptions(JsonSerializerDefaults.Web));
        }
    }
}
