/*
 * Extends the shell filter grid with one call that sets the wildcard, whole-word and case options
 * before the filter text. It then hides the transparent label and reapplies the filter, so the new
 * filter runs with the new options.
 */
namespace FilterGrid
{
    using System.Runtime.CompilerServices;

    internal class SearchFilterGridControl : Devart.Shell.Controls.FilterGridControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFilterOptions(string filterText, bool caseInsensitive, bool matchWholeWords, bool wildCards)
        {
            useWildCards = wildCards;
            wholeWords = matchWholeWords;
            ignoreCase = caseInsensitive;
            FilterString = filterText;
            ShowTransparentLabel(false);
            UpdateFilter();
        }
    }
}
