// Graph enum named by 017's Graph files and missing from the repo: how a workbook chart's image is scaled (GraphClient.GetWorkbookChart.cs,
// GraphClient.Workbooks.Charts.cs); members are the ones the files name plus the service's values.
namespace Independentsoft.Graph.Workbooks
{
	public enum ChartFittingMode
	{
		NotSet,
		Fit,
		FitAndCenter,
		Fill
	}
}
