/*
 * Find results view contract: summary, name and scope setters, cell data placed by row and column,
 * and a separate display call.
 */
namespace Agilent.Vee.Ide.Services
{
    public interface IFindResultsInternal
    {
		void SetSummary(string summaryInfo);

		void SetName(string findName);

		void SetScope(string scope);

		void SetAdvance(bool isAdvance);

		void ClearFindData();

		void SetFindData(string data, int row, int column);

		void DisplayFindData();

		void FindButtonState(bool enable);
	}
}
