/*
 * Adapts a search model from the global namespace to the search panel view, adding change
 * notification and a search history store. The search string, processing flag and search mode are
 * read from and written to the inner model, and each setter raises PropertyChanged; the option
 * flags pass through without notification. ExecuteSearch serves as both start and cancel: while a
 * search is running it raises CancelRequested, otherwise it stores the chosen text, records it in
 * history and raises SearchRequested. AddToHistory offers a way to record suggestions without
 * starting a search.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Devart.DbForge;
using Devart.DbForge.SqlSearch.Interfaces;
using ObjectSearchHistory;
using SearchPanel;

namespace SearchBindings
{
	internal class SearchModel : INotifyPropertyChanged
	{
		private SearchPanelView view;

		/// <summary>
		/// The global prefix selects the same-named model class outside this namespace, which holds
		/// the actual search state.
		/// </summary>
		private global::SearchModel model;

		/// <summary>
		/// Each instance creates its own history store in the constructor.
		/// </summary>
		private SearchHistoryStore history;

		[BindableAttribute(true)]
		public string SearchString
		{
			get
			{
				return model.SearchString;
			}
			set
			{
				model.SearchString = value;
				// Raised on every assignment, even when the text is unchanged.
				PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
				if (propertyChangedEventHandler != null)
				{
					propertyChangedEventHandler(this, new PropertyChangedEventArgs("SearchString"));
				}
			}
		}

		[BindableAttribute(true)]
		public bool SearchProcessing
		{
			get
			{
				return model.SearchProcessing;
			}
			set
			{
				model.SearchProcessing = value;
				PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
				if (propertyChangedEventHandler != null)
				{
					propertyChangedEventHandler(this, new PropertyChangedEventArgs("SearchProcessing"));
				}
			}
		}

		public ObjectSearchMode ObjectSearchMode
		{
			get
			{
				return model.ObjectSearchMode;
			}
			set
			{
				// Unlike the other setters, notification fires only when the mode actually
				// changes.
				if (model.ObjectSearchMode != value)
				{
					model.ObjectSearchMode = value;
					PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
					if (propertyChangedEventHandler != null)
					{
						propertyChangedEventHandler(this, new PropertyChangedEventArgs("ObjectSearchMode"));
					}
				}
			}
		}

		public event EventHandler SearchRequested;

		public event EventHandler CancelRequested;

		public event PropertyChangedEventHandler PropertyChanged;

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public SearchModel(global::SearchModel model, SearchPanelView view)
		{
			this.view = view;
			// The view receives this instance before the inner model is stored, so its properties
			// cannot be read until the constructor has finished.
			this.view.SetModel(this);
			this.model = model;
			history = new SearchHistoryStore();
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public bool GetMatchCase()
		{
			return model.GetMatchCase();
		}
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMatchCase(bool value)
		{
			model.SetMatchCase(value);
		}

		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetWholeWords()
		{
			return model.GetWholeWords();
		}

		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void SetWholeWords(bool value)
		{
			model.SetWholeWords(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public bool GetUseWildCards()
		{
			return model.GetUseWildCards();
		}

		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUseWildCards(bool value)
		{
			model.SetUseWildCards(value);
		}

		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public object GetHistoryItem()
		{
			// Returns whatever the history store produces, typed as object for the view to bind
			// to.
			return history.GetHistory();
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void ExecuteSearch(object searchItem)
		{
			// Example: a second call while SearchProcessing is true only raises CancelRequested
			// and leaves the search string and history untouched.
			if (SearchProcessing)
			{
				EventHandler eventHandler = CancelRequested;
				if (eventHandler != null)
				{
					eventHandler(this, EventArgs.Empty);
				}
			}
			else
			{
				if (searchItem != null)
				{
					// The item's ToString text becomes the query, and its usage count is saved to
					// history on every run.
					SearchString = searchItem.ToString();
					history.IncrementUsage(searchItem);
					history.Save();
				}
				else
				{
					// A null item clears the search string and skips history, but SearchRequested
					// is still raised.
					SearchString = string.Empty;
				}
				EventHandler eventHandler2 = SearchRequested;
				if (eventHandler2 != null)
				{
					eventHandler2(this, EventArgs.Empty);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public void AddToHistory(string text)
		{
			// Null or empty text is ignored, and the suggestion is not saved here, unlike the
			// usage update in ExecuteSearch.
			if (!string.IsNullOrEmpty(text))
			{
				history.AddSuggestion(text);
			}
		}
	}
}
