using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DatabaseCatalog;
using DatabaseSearch.DatabaseViews;
using DatabaseSearch.ObjectTypes;
using DatabaseSearch.Selection;
using DatabaseSearch.TypeViews;
using Devart.DbForge.SqlSearch.View;
using Devart.DbForge.SqlSearch.ViewModel;
using Devart.Shell;
using Devart.Shell.Controls;
using SearchPanel;

namespace Devart.DbForge.SqlSearch
{
	/// <summary>
	/// The SQL Search: the search bar, the schemas and object types searched, the hits and the
	/// details of the selected hit, over the Database Explorer's current connection. An object
	/// search looks at the names first, then at the DDL.
	/// </summary>
	[ToolWindow(Id = "E3C7B1A2-5D4F-4A69-9B8E-2F1D0C3B4A57", Name = "SQL Search", ImageId = 3500)]
	public class SqlSearchToolWindow : ToolWindowControl, IDatabaseInfo
	{
		private readonly IIocContainer container;
		private readonly global::SearchModel model = new global::SearchModel();
		private readonly SearchPanelView searchPanel = new SearchPanelView { Dock = DockStyle.Fill };
		private readonly SearchBindings.SearchModel searchBinding;
		private readonly DatabaseSelector databaseSelector;
		private readonly ObjectTypesView typesView = new ObjectTypesView { Dock = DockStyle.Fill };
		private readonly ObjectTypeFilter typeFilter;
		private readonly CheckBox groupByType = new CheckBox { Name = "groupByType", AutoSize = true, Anchor = AnchorStyles.Left, Text = SqlSearchRes.SqlSearchToolWindow_GroupByType };
		private readonly SearchResultViewModel resultModel;
		private readonly SearchResultDetailsViewModel detailsModel;
		private IDbObjectFindProvider provider;
		private IDataConnection connection;

		public SqlSearchToolWindow(Guid providerId)
		{
			container = ServiceManager.GetContainer(providerId);
			model.ObjectSearchMode = ObjectSearchMode.Name;
			searchBinding = new SearchBindings.SearchModel(model, searchPanel);
			DatabaseListView databasesView = new DatabaseListView { Dock = DockStyle.Fill };
			databaseSelector = new DatabaseSelector(model, databasesView, this);
			typeFilter = new ObjectTypeFilter(model, typesView);
			SearchResultView resultView = new SearchResultView { Dock = DockStyle.Fill };
			resultModel = new SearchResultViewModel(model, resultView);
			SearchResultDetailsView detailsView = new SearchResultDetailsView { Dock = DockStyle.Fill };
			detailsModel = new SearchResultDetailsViewModel(model, detailsView) { Container = container };

			TableLayoutPanel bar = new TableLayoutPanel { Dock = DockStyle.Top, Height = 34, ColumnCount = 4, RowCount = 1 };
			bar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			bar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			bar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			bar.ColumnStyles.Add(new ColumnStyle());
			bar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			bar.Controls.Add(searchPanel, 0, 0);
			bar.Controls.Add(databasesView, 1, 0);
			bar.Controls.Add(typesView, 2, 0);
			bar.Controls.Add(groupByType, 3, 0);
			SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			split.Panel1.Controls.Add(resultView);
			split.Panel2.Controls.Add(detailsView);
			Controls.Add(split);
			Controls.Add(bar);

			searchBinding.SearchRequested += (sender, e) => Search();
			searchBinding.CancelRequested += (sender, e) => provider.CancelOperation();
			searchBinding.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName == "ObjectSearchMode")
					LoadTypes();
			};
			groupByType.CheckedChanged += (sender, e) => resultModel.UseGroup = groupByType.Checked;
			resultModel.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName == "SelectedItem")
					detailsModel.SearchResultItem = resultModel.SelectedItem;
			};
			detailsView.SelectedObjectRemoved += (sender, e) => resultModel.Items.Remove(resultModel.SelectedItem);
			detailsView.ExpandCollapseChanged += (sender, e) => split.SplitterDistance = Math.Max(split.Panel1MinSize, split.Height - split.SplitterWidth - e.Value);
			searchPanel.RefreshObjectList();
			resultModel.PrepareToResult(null, false);
			detailsModel.PrepareToResult(null);

			IExplorerService explorer = ServiceManager.Container.Resolve<IExplorerService>();
			explorer.CurrentConnectionChanged += (sender, current) =>
			{
				if (!model.SearchProcessing)
					Bind(current);
			};
			Bind(explorer.CurrentConnection);
		}

		public string GetDatabaseName()
		{
			return connection == null ? string.Empty : connection.Name;
		}

		public bool IsSystemDatabase(string database)
		{
			return provider != null && provider.IsSystemDatabase(database);
		}

		/// <summary>
		/// Searches the connection: its schemas, and the object types of the search mode.
		/// </summary>
		private void Bind(IDataConnection current)
		{
			connection = current;
			if (connection == null)
				return;
			IDataConnectionSupport support = connection.ConnectionSupport;
			try
			{
				if (!support.IsOpen)
					support.Open();
			}
			catch (OperationCanceledException)
			{
				connection = null;
				return;
			}
			if (provider == null)
			{
				provider = container.Resolve<IDbObjectFindProvider>();
				provider.AddResultItem += OnAddResult;
				provider.OperationStop += OnOperationStop;
			}
			provider.ConnectionSupport = support;
			provider.Initialize();
			databaseSelector.SetDatabaseList(provider.GetAvailableDatabases().OrderBy(name => name).ToList(), support.Database);
			LoadTypes();
		}

		private void LoadTypes()
		{
			if (provider == null)
				return;
			Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();
			foreach (string type in provider.GetSearchObjectTypes(model.ObjectSearchMode))
			{
				string group = provider.GetTypeGroupName(type) ?? string.Empty;
				if (!groups.ContainsKey(group))
					groups.Add(group, new List<string>());
				groups[group].Add(type);
			}
			typeFilter.LoadGroups(groups, provider);
			typeFilter.UpdateTreeState();
			typesView.ShowGroups();
		}

		private void Search()
		{
			searchPanel.RefreshObjectList();
			if (connection == null || string.IsNullOrEmpty(model.SearchString))
				return;
			IDataConnectionSupport support = connection.ConnectionSupport;
			provider.ConnectionSupport = support;
			provider.FindWhat = model.SearchString;
			provider.NameFilter = model.ObjectSearchMode == ObjectSearchMode.Data ? string.Empty : model.SearchString;
			provider.FindOptions = new FindOptions { MatchCase = model.GetMatchCase(), MatchWholeWord = model.GetWholeWords(), UseWildCards = model.GetUseWildCards() };
			provider.OwnerObjects = model.GetCheckedDatabases().ToArray();
			provider.FindTypes = new List<string>(model.GetSearchTypes());
			provider.CombineNameAndSource = true;
			resultModel.PrepareToResult(support, true);
			detailsModel.PrepareToResult(support, model.SearchString, model.GetMatchCase(), model.GetWholeWords(), model.GetUseWildCards());
			searchBinding.SearchProcessing = true;
			searchPanel.UpdateButtonsEnabled();
			provider.StartSearch(model.ObjectSearchMode);
		}

		private void OnAddResult(IFindObjectResult result)
		{
			resultModel.OnAddResult(result);
			detailsModel.FoundObjectsCount = resultModel.Items.Count;
		}

		/// <summary>
		/// A name search that ran to its end goes on in the DDL, without a name filter; the hits of
		/// both are listed.
		/// </summary>
		private void OnOperationStop(object sender, EventArgs<bool> e)
		{
			if (!e.Value && model.ObjectSearchMode == ObjectSearchMode.Name)
			{
				model.ObjectSearchMode = ObjectSearchMode.Source;
				provider.NameFilter = string.Empty;
				provider.StartSearch(ObjectSearchMode.Source, false);
				return;
			}
			if (model.ObjectSearchMode == ObjectSearchMode.Source)
				model.ObjectSearchMode = ObjectSearchMode.Name;
			searchBinding.SearchProcessing = false;
			searchPanel.UpdateButtonsEnabled();
			resultModel.OnSearchCompleted();
		}
	}
}
