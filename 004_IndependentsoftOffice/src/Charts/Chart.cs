/*
 * Abstract base for chart kinds; each subclass supplies its own copy via CloneChart.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
	public abstract class Chart
	{
		protected Chart()
		{
		}

		internal abstract Chart CloneChart();
	}
}
