using System.Collections.Generic;
using Devart.DbForge;

/// <summary>
/// What the SQL Search looks for: the text, the mode (objects or data), the options, and the schemas and
/// object types chosen.
/// </summary>
internal class SearchModel
{
	private readonly List<string> searchTypes = new List<string>();
	private readonly List<string> checkedDatabases = new List<string>();
	private bool matchCase;
	private bool wholeWords;
	private bool useWildCards = true;

	public string SearchString { get; set; }
	public bool SearchProcessing { get; set; }
	public ObjectSearchMode ObjectSearchMode { get; set; }

	public bool GetMatchCase()
	{
		return matchCase;
	}

	public void SetMatchCase(bool value)
	{
		matchCase = value;
	}

	public bool GetWholeWords()
	{
		return wholeWords;
	}

	public void SetWholeWords(bool value)
	{
		wholeWords = value;
	}

	public bool GetUseWildCards()
	{
		return useWildCards;
	}

	public void SetUseWildCards(bool value)
	{
		useWildCards = value;
	}

	/// <summary>
	/// The object types searched.
	/// </summary>
	public List<string> GetSearchTypes()
	{
		return searchTypes;
	}

	/// <summary>
	/// The schemas searched.
	/// </summary>
	public ICollection<string> GetCheckedDatabases()
	{
		return checkedDatabases;
	}
}
