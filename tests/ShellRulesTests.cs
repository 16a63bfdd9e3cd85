using System;
using System.Drawing;
using System.IO;
using Devart.DbForge;
using Devart.Shell;
using Features;
using Xunit;

namespace Tests
{
	public class ShellRulesTests
	{
		private sealed class Edition : IProductInfo
		{
			private readonly string code;
			public Edition(string code) { this.code = code; }
			public string GetString(ProductInfoString name) { return null; }
			public string GetString(string name) { return name == "ProductEditionSite" ? code : null; }
			public Version Version { get { return new Version(1, 0); } }
			public BuildType BuildType { get { return BuildType.Release; } }
			public Icon Icon { get { return null; } }
			public ILicenseInfo LicenseInfo { get { return null; } }
		}

		private static FeatureService Features(string edition)
		{
			FeatureService features = new FeatureService();
			FeatureSetup.ApplyEditionFeatures(new Edition(edition), features);
			return features;
		}

		[Fact]
		public void EachEditionGetsItsFeaturesAndAnUnknownOneIsRefused()
		{
			Assert.True(Features("Ent").IsAvailable("Documenter"));
			Assert.True(Features("Ru").IsAvailable("Documenter"));
			Assert.False(Features("Pro").IsAvailable("Documenter"));
			Assert.True(Features("Pro").IsAvailable("Projects"));
			Assert.False(Features("Std").IsAvailable("Projects"));
			Assert.True(Features("Std").IsAvailable("FindInvalidObjects"));
			Assert.False(Features("Exp").IsAvailable("FindInvalidObjects"));
			Assert.True(Features("Exp").IsAvailable("Advertisement"));
			Assert.Throws<InvalidOperationException>(() => Features("ent"));
		}

		[Fact]
		public void UnreadableOptionsFallBackToTheDefaults()
		{
			string home = Studio.NewConfigHome();
			Directory.CreateDirectory(Path.Combine(home, "Oracle Studio"));
			File.WriteAllText(Path.Combine(home, "Oracle Studio", "Options.xml"), "<Options><Group Name=\"Shell\"><Option Name=\"MruItemsCount\">many</Option><Option Name=\"Unknown\">1</Option>");
			using (Studio studio = new Studio(home))
				Assert.Equal(10, studio.Invoke(() => ServiceManager.Options.GetValue("Shell", "MruItemsCount")));
			File.WriteAllText(Path.Combine(home, "Oracle Studio", "Options.xml"), "<Options><Group Name=\"Shell\"><Option Name=\"MruItemsCount\">many</Option><Option Name=\"Unknown\">1</Option><Option Name=\"ShowSplash\">False</Option></Group></Options>");
			using (Studio studio = new Studio(home))
			{
				Assert.Equal(10, studio.Invoke(() => ServiceManager.Options.GetValue("Shell", "MruItemsCount")));
				Assert.Equal(false, studio.Invoke(() => ServiceManager.Options.GetValue("Shell", "ShowSplash")));
			}
		}

		[Fact]
		public void TheProvidersContainerResolvesThePartsRegistrationsAndFallsBackToTheShells()
		{
			using (Studio studio = new Studio())
			{
				IIocContainer oracle = studio.Invoke(() => ServiceManager.GetContainer(Constants.OracleProviderId));
				Assert.Equal("Ent", studio.Invoke(() => oracle.Resolve<IProductInfo>().GetString("ProductEditionSite")));
				Assert.Same(studio.Invoke(() => oracle.Resolve<df.DbDiagramUIConsts>()), studio.Invoke(() => oracle.Resolve<df.DbDiagramUIConsts>()));
				Assert.False(studio.Invoke(() => ServiceManager.Container.IsRegistered<IProductInfo>()));
				Assert.Throws<InvalidOperationException>(() => studio.Invoke(() => ServiceManager.Container.Resolve<IProductInfo>()));
			}
		}
	}
}
