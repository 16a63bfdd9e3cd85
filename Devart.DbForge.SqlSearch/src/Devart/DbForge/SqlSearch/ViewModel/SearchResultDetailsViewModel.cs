/*
 * Drives the search result details pane: it links itself to its view, tracks the selected result
 * item and the found objects count, and reports changes to both through PropertyChanged.
 * PrepareToResult must be called to store the data connection before commands can become enabled,
 * after which the view is signalled ready and given a filter. The search mode is read live from
 * the shared search model.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Devart.Shell;
using Devart.DbForge.SqlSearch.View;
using Devart.DbForge.SqlSearch.Interfaces;

namespace Devart.DbForge.SqlSearch.ViewModel
{
	internal class SearchResultDetailsViewModel : INotifyPropertyChanged
	{
		private SearchResultDetailsView searchResultDetailsView;

		private SearchModel model;

		private ISearchResultItem searchResultItem;

		private IDataConnectionSupport connectionSupport;

		private int foundObjectsCount;

		private IIocContainer container;

		public ObjectSearchMode ObjectSearchMode => model.ObjectSearchMode;

		public IIocContainer Container
		{
			get
			{
				return container;
			}
			set
			{
				container = value;
			}
		}

		public int FoundObjectsCount
		{
			get
			{
				return foundObjectsCount;
			}
			set
			{
				foundObjectsCount = value;
				// The event is raised on every assignment, even when the count is unchanged.
				PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
				if (propertyChangedEventHandler != null)
				{
					propertyChangedEventHandler(this, new PropertyChangedEventArgs("FoundObjectsCount"));
				}
			}
		}

		public bool IsCommandEnable
		{
			[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Stays false until PrepareToResult stores a connection support object, and also
				// when that object has no open data connection.
				if (connectionSupport != null)
				{
					return connectionSupport.DataConnection != null;
				}
				return false;
			}
		}

		public ISearchResultItem SearchResultItem
		{
			get
			{
				return searchResultItem;
			}
			set
			{
				searchResultItem = value;
				PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
				if (propertyChangedEventHandler != null)
				{
					propertyChangedEventHandler(this, new PropertyChangedEventArgs("SearchResultItem"));
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public SearchResultDetailsViewModel(SearchModel model, SearchResultDetailsView view)
		{
			searchResultDetailsView = view;
			// The view receives this instance before the model field is set, so ObjectSearchMode
			// cannot be read until the constructor has finished.
			searchResultDetailsView.ViewModel = this;
			this.model = model;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void PrepareToResult(IDataConnectionSupport connectionSupport)
		{
			// Defaults: empty filter, match case on, whole words off, wildcards on.
			PrepareToResult(connectionSupport, string.Empty, matchCase: true, wholeWords: false, useWildCards: true);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void PrepareToResult(IDataConnectionSupport connectionSupport, string filter, bool matchCase, bool wholeWords, bool useWildCards)
		{
			// Stored first so IsCommandEnable already sees the new connection if the view queries
			// it during the following calls.
			this.connectionSupport = connectionSupport;
			searchResultDetailsView.OnReady();
			searchResultDetailsView.UpdateFilter(filter, matchCase, wholeWords, useWildCards);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void Navigate()
		{
			// Does nothing when no item is selected.
			if (SearchResultItem != null)
			{
				SearchResultItem.Navigate();
			}
		}
	}
}
