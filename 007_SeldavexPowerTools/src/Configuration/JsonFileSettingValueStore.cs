using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Configuration
{
	/// <summary>
	/// Keeps setting values in a JSON file. Nested objects become colon-separated keys
	/// ("server": { "url": ... } is "server:url") and array items are keyed by their index
	/// ("jobs:0:name"); all values are held as text.
	/// </summary>
	public class JsonFileSettingValueStore : ISettingValueStore
	{
		/// <summary>
		/// Name of the settings file in the configuration directory.
		/// </summary>
		public const string FILE_NAME = "config.json";

		private const char KEY_SEPARATOR = ':';

		private readonly object _sync = new object();
		private readonly List<string> _order = new List<string>();
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Uses the settings file in the configuration directory of the startup configuration.
		/// </summary>
		public JsonFileSettingValueStore(IPowerToolsStartupConfiguration startupConfig)
			: this(Path.Combine(startupConfig.ConfigurationDirectory, FILE_NAME))
		{
		}

		public JsonFileSettingValueStore(string filePath)
		{
			if (string.IsNullOrWhiteSpace(filePath))
				throw new ArgumentException("A file path is required.", nameof(filePath));

			FilePath = filePath;
			Reload();
		}

		public string FilePath { get; }

		/// <summary>
		/// Reads the file again; a missing file holds no values.
		/// </summary>
		public void Reload()
		{
			lock (_sync)
			{
				_values.Clear();
				_order.Clear();

				if (!File.Exists(FilePath))
					return;

				var text = File.ReadAllText(FilePath);
				if (string.IsNullOrWhiteSpace(text))
					return;

				var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
				using (var document = JsonDocument.Parse(text, options))
				{
					Flatten(document.RootElement, null);
				}
			}
		}

		/// <inheritdoc />
		public IEnumerable<KeyValuePair<string, object>> LoadValues()
		{
			lock (_sync)
			{
				return _order.Select(k => new KeyValuePair<string, object>(k, _values[k])).ToList();
			}
		}

		/// <inheritdoc />
		public IEnumerable<KeyValuePair<string, object>> LoadValues(string prefix)
		{
			if (string.IsNullOrEmpty(prefix))
				return LoadValues();

			var keyStart = prefix + KEY_SEPARATOR;
			lock (_sync)
			{
				return _order
					.Where(k => k.StartsWith(keyStart, StringComparison.OrdinalIgnoreCase) && k.Length > keyStart.Length)
					.Select(k => new KeyValuePair<string, object>(k.Substring(keyStart.Length), _values[k]))
					.ToList();
			}
		}

		/// <inheritdoc />
		public void SetValue(string key, object value)
		{
			if (string.IsNullOrWhiteSpace(key))
				throw new ArgumentException("A key is required.", nameof(key));

			var text = SettingValueContainer.ToStoredText(value);
			lock (_sync)
			{
				if (!_values.ContainsKey(key))
					_order.Add(key);

				_values[key] = text;
			}
		}

		/// <inheritdoc />
		public void RemoveValue(string key)
		{
			if (key == null)
				return;

			lock (_sync)
			{
				if (_values.Remove(key))
					_order.RemoveAll(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase));
			}
		}

		/// <inheritdoc />
		public async Task SaveAsync(CancellationToken cancel)
		{
			byte[] content;
			lock (_sync)
			{
				content = Serialize();
			}

			var directory = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			if (!string.IsNullOrEmpty(directory))
				Directory.CreateDirectory(directory);

			// Written beside the file and moved over it, so a failed write leaves the old file.
			var tempPath = FilePath + ".tmp";
			await File.WriteAllBytesAsync(tempPath, content, cancel).ConfigureAwait(false);
			File.Move(tempPath, FilePath, true);
		}

		private void Flatten(JsonElement element, string key)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					foreach (var property in element.EnumerateObject())
						Flatten(property.Value, key == null ? property.Name : key + KEY_SEPARATOR + property.Name);
					break;
				case JsonValueKind.Array:
					var index = 0;
					foreach (var item in element.EnumerateArray())
						Flatten(item, (key == null ? "" : key + KEY_SEPARATOR) + index++);
					break;
				case JsonValueKind.Undefined:
					break;
				default:
					if (key == null)
						break;
					if (!_values.ContainsKey(key))
						_order.Add(key);
					_values[key] = element.ValueKind switch
					{
						JsonValueKind.String => element.GetString(),
						JsonValueKind.Null => null,
						_ => element.GetRawText()
					};
					break;
			}
		}

		private byte[] Serialize()
		{
			var root = new Node();
			foreach (var key in _order)
			{
				var node = root;
				foreach (var part in key.Split(KEY_SEPARATOR))
					node = node.Child(part);

				node.HasValue = true;
				node.Value = _values[key];
			}

			using (var stream = new MemoryStream())
			{
				using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
				{
					Write(writer, root);
				}
				return stream.ToArray();
			}
		}

		private static void Write(Utf8JsonWriter writer, Node node)
		{
			if (node.Children.Count == 0)
			{
				if (node.HasValue && node.Value != null && IsJsonLiteral(node.Value))
					writer.WriteRawValue(node.Value);
				else if (node.HasValue && node.Value != null)
					writer.WriteStringValue(node.Value);
				else if (node.HasValue)
					writer.WriteNullValue();
				else
					writer.WriteStartObject();
				if (!node.HasValue)
					writer.WriteEndObject();
				return;
			}

			// Children named 0..n-1 were array items.
			var indexes = node.Children.Select(c => int.TryParse(c.Name, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out var i) ? i : -1).ToList();
			var isArray = indexes.OrderBy(i => i).SequenceEqual(Enumerable.Range(0, indexes.Count));
			if (isArray)
			{
				writer.WriteStartArray();
				foreach (var child in node.Children.OrderBy(c => int.Parse(c.Name, System.Globalization.CultureInfo.InvariantCulture)))
					Write(writer, child);
				writer.WriteEndArray();
			}
			else
			{
				writer.WriteStartObject();
				foreach (var child in node.Children)
				{
					writer.WritePropertyName(child.Name);
					Write(writer, child);
				}
				writer.WriteEndObject();
			}
		}

		/// <summary>
		/// Text that reads as a JSON boolean or number is written as one, so the file keeps numbers and
		/// flags as such; either way it reads back as the same text.
		/// </summary>
		private static bool IsJsonLiteral(string text)
			=> text == "true" || text == "false" || JsonNumber.IsMatch(text);

		private static readonly System.Text.RegularExpressions.Regex JsonNumber =
			new System.Text.RegularExpressions.Regex(@"^-?(0|[1-9][0-9]{0,14})(\.[0-9]+)?([eE][+-]?[0-9]+)?$");

		private sealed class Node
		{
			private readonly Dictionary<string, Node> _byName = new Dictionary<string, Node>(StringComparer.OrdinalIgnoreCase);

			public string Name { get; private set; }
			public bool HasValue { get; set; }
			public string Value { get; set; }
			public List<Node> Children { get; } = new List<Node>();

			public Node Child(string name)
			{
				if (!_byName.TryGetValue(name, out var child))
				{
					child = new Node { Name = name };
					_byName[name] = child;
					Children.Add(child);
				}
				return child;
			}
		}
	}
}
