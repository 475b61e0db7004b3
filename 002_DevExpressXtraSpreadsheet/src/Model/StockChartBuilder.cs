/*
 * Builds stock charts in which each series is a line series with its outline fill set to none, so
 * the stock view's high-low lines and, optionally, up/down bars are drawn instead of joined lines.
 * StockChartBuilder puts every series into the first view. VolumeStockChartBuilder first adds a
 * clustered column view on the primary axes for volume, then the stock view on a second pair of
 * axes. In that builder, series creation routes by index: series 0 becomes a bar series and later
 * indexes become line series in the second view. Without up/down bars, one series gets a small dot
 * marker.
 */
#region Using Directives

using System;
using DataA = DevExpress.XtraSpreadsheet.Drawing;
using DevExpress.XtraSpreadsheet.Drawing;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region StockChartBuilder
	public class StockChartBuilder : CatValChartBuilder {
		public StockChartBuilder(bool showUpDownBars) {
			this.ShowUpDownBars = showUpDownBars;
		}
		public bool ShowUpDownBars { get; private set; }
		#region Overrides of ChartBuilder
		protected internal override ChartViewType ViewType { get { return ChartViewType.Stock; } }
		protected internal override IChartView CreateViewInstance(IChart chart) { return new StockChartView(chart); }
		/// <summary>
		/// Views that are not a StockChartView are left unchanged. BeginUpdate and EndUpdate wrap
		/// both flag changes, and the finally block ends the update even if a setter throws.
		/// </summary>
		protected internal override void SetupViewWithoutAxes(IChartView view) {
			StockChartView stockView = view as StockChartView;
			if (stockView == null)
				return;
			stockView.BeginUpdate();
			try {
				stockView.ShowHiLowLines = true;
				stockView.ShowUpDownBars = this.ShowUpDownBars;
			}
			finally {
				stockView.EndUpdate();
			}
		}
		protected internal override void SetupSerie(ISeries serie) {
			LineSeries lineSerie = serie as LineSeries;
			if (lineSerie == null)
				return;
			// Both branches clear the outline and differ only in markers. With up/down bars no
			// series gets a marker; without them the series with Index 2 gets a size-3 dot and
			// every other series gets none.
			if (this.ShowUpDownBars) {
				lineSerie.ShapeProperties.Outline.Fill = DataA.DrawingFill.None;
				lineSerie.Marker.Symbol = MarkerStyle.None;
			}
			else {
				lineSerie.ShapeProperties.Outline.Fill = DataA.DrawingFill.None;
				if (lineSerie.Index == 2) {
					lineSerie.Marker.Symbol = MarkerStyle.Dot;
					lineSerie.Marker.Size = 3;
				}
				else
					lineSerie.Marker.Symbol = MarkerStyle.None;
			}
		}
		/// <summary>
		/// This always targets chart.Views[0], so that view must already exist. The series is
		/// configured before it is added to the view's Series.
		/// </summary>
		protected override ISeries CreateSerie(Chart chart, int seriesIndex) {
			LineSeries serie = new LineSeries(chart.Views[0]);
			serie.Index = seriesIndex;
			serie.Order = seriesIndex;
			SetupSerie(serie);
			chart.Views[0].Series.Add(serie);
			return serie;
		}
		#endregion
	}
	#endregion
	#region VolumeStockChartBuilder
	public class VolumeStockChartBuilder : StockChartBuilder {
		public VolumeStockChartBuilder(bool showUpDownBars) : base(showUpDownBars) {
		}
		/// <summary>
		/// Two pairs of axes are built, and each axis crosses its partner. The primary pair is a
		/// bottom category axis and a left value axis. The secondary pair is a bottom category axis
		/// and a right value axis, and Crosses = Max places that value axis at the far end of its
		/// category axis.
		/// </summary>
		protected override void CreateAxes(Chart chart) {
			AxisBase categoryAxis = CreateArgumentAxis(chart, AxisPosition.Bottom, false, false);
			AxisBase valueAxis = CreateValueAxis(chart, AxisPosition.Left, true, ValueAxisCrossBetween);
			categoryAxis.CrossesAxis = valueAxis;
			valueAxis.CrossesAxis = categoryAxis;
			chart.PrimaryAxes.Add(categoryAxis);
			chart.PrimaryAxes.Add(valueAxis);
			categoryAxis = CreateArgumentAxis(chart, AxisPosition.Bottom, false, true);
			valueAxis = CreateValueAxis(chart, AxisPosition.Right, false, ValueAxisCrossBetween);
			valueAxis.Crosses = AxisCrosses.Max;
			categoryAxis.CrossesAxis = valueAxis;
			valueAxis.CrossesAxis = categoryAxis;
			chart.SecondaryAxes.Add(categoryAxis);
			chart.SecondaryAxes.Add(valueAxis);
		}
		protected override void CreateViews(Chart chart) {
			BarChartView volumeView = CreateBarViewWithoutAxes(chart);
			volumeView.Axes = chart.PrimaryAxes;
			chart.Views.Add(volumeView);
			base.CreateViews(chart);
			chart.Views[1].Axes = chart.SecondaryAxes;
		}
		protected internal BarChartView CreateBarViewWithoutAxes(Chart chart) {
			BarChartView barView = new BarChartView(chart);
			Bar2DChartBuilder.SetupViewWithoutAxes(barView, BarChartDirection.Column, BarChartGrouping.Clustered);
			return barView;
		}
		protected internal override void SetupSerie(ISeries serie) {
			BarSeries barSerie = serie as BarSeries;
			if (barSerie != null) {
				SetupBarSerie(barSerie);
				return;
			}
			LineSeries lineSerie = serie as LineSeries;
			if (lineSerie != null)
				SetupLineSerie(lineSerie);
		}
		void SetupBarSerie(BarSeries serie) {
			serie.ShapeProperties.Outline.Fill = DataA.DrawingFill.None;
		}
		void SetupLineSerie(LineSeries serie) {
			if (this.ShowUpDownBars) {
				serie.ShapeProperties.Outline.Fill = DataA.DrawingFill.None;
				serie.Marker.Symbol = MarkerStyle.None;
			}
			else {
				serie.ShapeProperties.Outline.Fill = DataA.DrawingFill.None;
				// Here the dot goes on Index 3 rather than 2 and is size 5 rather than 3.
				if (serie.Index == 3) {
					serie.Marker.Symbol = MarkerStyle.Dot;
					serie.Marker.Size = 5;
				}
				else
					serie.Marker.Symbol = MarkerStyle.None;
			}
		}
		protected override ISeries CreateSerie(Chart chart, int seriesIndex) {
			// Index 0 becomes the volume BarSeries in view 0, and every later index becomes a
			// LineSeries in view 1. Both views must exist before this is called.
			if (seriesIndex == 0) {
				BarSeries serie = new BarSeries(chart.Views[0]);
				serie.Index = seriesIndex;
				serie.Order = seriesIndex;
				SetupSerie(serie);
				chart.Views[0].Series.Add(serie);
				return serie;
			}
			else {
				LineSeries serie = new LineSeries(chart.Views[1]);
				serie.Index = seriesIndex;
				serie.Order = seriesIndex;
				SetupSerie(serie);
				chart.Views[1].Series.Add(serie);
				return serie;
			}
		}
	}
	#endregion
}
