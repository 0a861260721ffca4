using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Configuration.Tests
{
	public class SettingValueContainerTests
	{
		private static readonly IntegerSetting Retention = new IntegerSetting("logging:retentionDays", 30);

		[Fact]
		public async Task TypedSettingReadsDefaultThenSavedValue()
		{
			using var file = new SettingsFile();
			using (var settings = file.Open())
			{
				Assert.Equal(30, settings.GetValue(Retention));
				settings.SetValue(Retention, 7);
				await settings.SaveAsync(CancellationToken.None);
			}

			using var reopened = file.Open();
			Assert.Equal(7, reopened.GetValue(Retention));
			Assert.Contains("\"retentionDays\": 7", File.ReadAllText(file.FilePath));
		}

		[Fact]
		public void EnvironmentOverrideIsAppliedAndRemoved()
		{
			using var file = new SettingsFile("{ \"server\": { \"url\": \"http://base\" }, \"environments\": { \"prod\": { \"server\": { \"url\": \"http://prod\" } } } }");
			var url = new StringSetting("server:url");
			var prod = new Level("prod");
			using var settings = file.Open();

			settings.OverrideValues(prod);
			Assert.Equal("http://prod", settings.GetValue(url));
			Assert.True(settings.HasOverride(prod, "server:url"));

			settings.RemoveOverride(prod, "server:url");
			Assert.Equal("http://base", settings.GetValue(url));
			Assert.False(settings.HasOverride(prod, "server:url"));
		}

		[Fact]
		public void RemovingAnOverrideKeepsTheOverrideOfALongerKey()
		{
			using var file = new SettingsFile("{ \"server\": { \"url\": \"http://base\", \"urlFallback\": \"http://base-fallback\" }, \"environments\": { \"prod\": { \"server\": { \"url\": \"http://prod\", \"urlFallback\": \"http://prod-fallback\" } } } }");
			var fallback = new StringSetting("server:urlFallback");
			using var settings = file.Open();

			settings.OverrideValues(new Level("prod"));
			settings.RemoveOverride(new Level("prod"), "server:url");
			settings.OverrideValues(new Level("prod"));

			Assert.Equal("http://prod-fallback", settings.GetValue(fallback));
		}

		[Fact]
		public void ValueSetWhileLevelIsActiveIsStoredForThatLevel()
		{
			using var file = new SettingsFile("{ \"server\": { \"url\": \"http://base\" } }");
			var url = new StringSetting("server:url");
			var test = new Level("test");
			using var settings = file.Open();

			settings.OverrideValues(test);
			settings.SetValue(url, "http://test");

			Assert.True(settings.HasOverride(test, "server:url"));
			settings.RemoveOverride(test, "server:url");
			Assert.Equal("http://base", settings.GetValue(url));
		}

		[Fact]
		public void OverriddenArrayReplacesBaseItems()
		{
			using var file = new SettingsFile("{ \"jobs\": [\"a\", \"b\", \"c\"], \"environments\": { \"prod\": { \"jobs\": [\"x\"] } } }");
			using var settings = file.Open();

			settings.OverrideValues(new Level("prod"));

			Assert.Equal("x", settings.GetValue(new StringSetting("jobs:0")));
			Assert.Null(settings.GetValue(new StringSetting("jobs:1")));
		}

		[Fact]
		public async Task StoreKeepsNestingAndArraysWhenSaved()
		{
			using var file = new SettingsFile("{ \"a\": { \"b\": 5, \"list\": [ { \"n\": true } ] } }");
			var store = new JsonFileSettingValueStore(file.FilePath);
			store.SetValue("a:c", 1.5);
			await store.SaveAsync(CancellationToken.None);

			var reloaded = new JsonFileSettingValueStore(file.FilePath).LoadValues().ToDictionary(p => p.Key, p => p.Value);
			Assert.Equal("5", reloaded["a:b"]);
			Assert.Equal("true", reloaded["a:list:0:n"]);
			Assert.Equal("1.5", reloaded["a:c"]);
			Assert.Equal(new[] { "b", "list:0:n", "c" }, store.LoadValues("a").Select(p => p.Key));
		}

		[Fact]
		public void UnparsableStoredValueThrows()
		{
			using var file = new SettingsFile("{ \"logging\": { \"retentionDays\": \"many\" } }");
			using var settings = file.Open();

			Assert.Throws<FormatException>(() => settings.GetValue(Retention));
			Assert.Throws<FormatException>(() => settings.SetValue((ISetting)Retention, "few"));
		}
	}
}
