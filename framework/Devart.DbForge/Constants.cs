using System;

namespace Devart.DbForge
{
	public static class Constants
	{
		public static readonly Guid OracleProviderId = new Guid("8A30A1B4-4A4D-4A37-8E3E-3C5F8B6E2D01");
		public static readonly Guid OracleSecurityManagerModuleId = new Guid("C2F3E1D4-5B6A-4F7E-9D8C-1A2B3C4D5E61");
		public static readonly Guid OracleSecurityManagerToolWindowId = new Guid("4B7D2E91-6A3C-4F58-B0E2-7C9A1D3F5E84");
		public static readonly Guid OracleSessionManagerModuleId = new Guid("D3E4F5A6-7B8C-4D9E-8F01-2A3B4C5D6E72");
		public static readonly Guid OracleSessionManagerToolWindowId = new Guid("9E2F4A6C-1B3D-4E5F-8A7B-6C5D4E3F2A10");
		public static readonly Guid OracleDebugger = new Guid("5B0C8E2A-93D4-4F61-A7E5-0C2D4B6F8A19");
	}

	/// <summary>
	/// The providers of databases, by the ids of their containers.
	/// </summary>
	public static class DatabaseProvider
	{
		public static readonly Guid Oracle = Constants.OracleProviderId;
	}

	/// <summary>
	/// The editors that open documents.
	/// </summary>
	public static class DocumentFactories
	{
		public static readonly Guid OracleCommonDocumentIdGuid = new Guid("7C1D9F3B-A4E5-4072-B8F6-1D3E5C7A9B20");
	}

	public static class CommonModules
	{
		public static readonly Guid ProjectsGuid = new Guid("3A8B0E94-DF3A-4b19-9ED6-4C543155EFDB");
		public static readonly Guid ObjectExplorerGuid = new Guid("6E1B2C3D-4F5A-4B6C-8D7E-9F0A1B2C3D83");
	}

	/// <summary>
	/// What the studio shows at its start.
	/// </summary>
	public enum StartupAction
	{
		ShowHomePage,
		ShowStartPage,
		CreateSql,
		ShowEmpty
	}
}
