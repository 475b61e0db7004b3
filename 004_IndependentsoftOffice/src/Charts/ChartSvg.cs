/*
 * Converts a parsed chart model into a standalone SVG string. Render rejects unusable input and
 * turns any exception into null. RenderCore first copies each supported chart group into a private
 * Plot holding flat value, gap-flag and category arrays, using ExtractPlot, the Add*Series
 * helpers, ReadNumbers, ReadCategories and Finish. It then reserves space for the title and legend
 * and picks pie, radar or axis-based drawing from the first plot's kind. Every drawing helper
 * appends elements to the StringBuilder in one shared Context, so the order of the calls is the
 * paint order. Colors come from GetSeriesColor, which uses explicit fills resolved against the
 * theme, or else cycles through the accent colors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Independentsoft.Office.Drawing;
using Independentsoft.Office.Themes;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Renders a parsed <see cref="ChartSpace"/> to a standalone SVG vector image. The result mimics
    /// the visual form of the original chart (bars, lines, areas, pie slices, scatter points, radar
    /// shapes) with axes, gridlines and a legend, using colors from the chart's own series formatting
    /// and the document theme. This is a best-effort rendering of charts stored inside a workbook,
    /// intended to carry an overview of the chart; it is not a full chart layout engine, so obscure
    /// chart types or unusual axis configurations may be drawn only approximately or as generic charts.
    /// </summary>
    internal static class ChartSvg
    {
        /// <summary>
        /// Sizes in SVG user units. LabelFontSize also drives layout: the gap reserved below the
        /// grid, and the 0.35 × size baseline shift that roughly centers text on a gridline or
        /// point.
        /// </summary>
        private const double TitleFontSize = 15;
        private const double LabelFontSize = 11;
        private const double LegendFontSize = 11;
        /// <summary>
        /// If reserving room for axis labels would leave a grid narrower or shorter than these,
        /// RenderAxisPlots drops the label margins and uses the whole plot rectangle instead.
        /// </summary>
        private const double MinimumPlotWidth = 40;
        private const double MinimumPlotHeight = 30;

        /* A series or category range cannot span more cells than a worksheet has rows */
        private const int MaximumPointCount = 1048576;

        /// <summary>Builds an SVG document for the given chart, or null when the chart cannot be rendered.</summary>
        internal static string Render(ChartSpace chartSpace, Theme theme, double width, double height)
        {
            // Null is the only failure signal. It is returned for a missing chart or plot area,
            // for a non-positive size, and (through the catch below) for any exception raised
            // while rendering.
            if (chartSpace == null || chartSpace.PlotArea == null || width <= 0 || height <= 0)
            {
                return null;
            }

            try
            {
                // The bare catch means callers never see an exception from RenderCore; they
                // receive null instead.
                return RenderCore(chartSpace, theme, width, height);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lays the image out from top to bottom: the title text, then legend space carved out of
        /// the remaining rectangle, then the plot drawn into what is left, then the legend.
        /// Elements are appended to context.Svg in that order, so later ones paint over earlier
        /// ones.
        /// </summary>
        private static string RenderCore(ChartSpace chartSpace, Theme theme, double width, double height)
        {
            // ExtractPlots drops unsupported chart types and groups with no series, so an empty
            // list means there is nothing drawable.
            List<Plot> plots = ExtractPlots(chartSpace.PlotArea);
            if (plots.Count == 0)
            {
                return null;
            }

            // A series counts as having data when its value array has any slots. Slots come from
            // point indices, so a series whose points all failed to parse still passes this check
            // as long as indices were present.
            bool hasData = false;
            for (int p = 0; p < plots.Count && !hasData; p++)
            {
                for (int s = 0; s < plots[p].Series.Count && !hasData; s++)
                {
                    hasData = plots[p].Series[s].Values.Length > 0;
                }
            }

            if (!hasData)
            {
                return null;
            }

            Context context = new Context();
            context.Theme = theme;

            // An 8-unit margin on every side separates content from the image edge.
            double outerLeft = 8;
            double outerTop = 8;
            double outerRight = width - 8;
            double outerBottom = height - 8;

            string title = GetChartTitle(chartSpace, plots);
            if (title != null)
            {
                // The title baseline sits one font size below the margin. The top edge then moves
                // down past the title plus a 10-unit gap; for example, from 8 to 33 with the
                // 15-unit title font.
                AppendText(context, width / 2, outerTop + TitleFontSize, title, TitleFontSize, "middle", "#404040", true);
                outerTop += TitleFontSize + 10;
            }

            /* Legend entries and position */
            bool pieLike = plots[0].Kind == PlotKind.Pie;
            // A pie legend lists categories, one entry per slice. Every other legend lists series
            // names across all plots, in the same order that colors are assigned.
            List<string> legendEntries = GetLegendEntries(plots, pieLike);

            LegendPosition legendPosition = LegendPosition.None;
            // A legend is drawn only when the chart declares one, it is not an overlay, and there
            // are at least two entries. A single-series chart therefore shows no legend, and its
            // series name may become the title instead.
            if (chartSpace.Legend != null && chartSpace.Legend.Overlay == false && legendEntries.Count > 1)
            {
                // A declared legend with no position is placed on the right.
                legendPosition = chartSpace.Legend.Position == LegendPosition.None ? LegendPosition.Right : chartSpace.Legend.Position;
            }

            double legendWidth = 0;
            double legendHeight = 0;
            if (legendPosition != LegendPosition.None)
            {
                // A top or bottom legend takes a fixed 21-unit strip. A side legend takes the
                // widest entry plus 26 units for the swatch and gaps, capped at 32% of the width.
                // Example: width 400 and widest entry 60 gives min(128, 86) = 86.
                if (legendPosition == LegendPosition.Top || legendPosition == LegendPosition.Bottom)
                {
                    legendHeight = 21;
                }
                else
                {
                    legendWidth = Math.Min(width * 0.32, MeasureLongest(legendEntries, LegendFontSize) + 26);
                }
            }

            /* Plot rectangle after reserving outer space */
            double plotLeft = outerLeft;
            double plotTop = outerTop;
            double plotRight = outerRight;
            double plotBottom = outerBottom;

            // TopRight reserves space on the right just as Right does; its legendHeight stays 0
            // because only Top and Bottom set a height.
            if (legendPosition == LegendPosition.Right || legendPosition == LegendPosition.TopRight)
            {
                plotRight -= legendWidth;
            }
            else if (legendPosition == LegendPosition.Left)
            {
                plotLeft += legendWidth;
            }
            else if (legendPosition == LegendPosition.Bottom)
            {
                plotBottom -= legendHeight;
            }
            else if (legendPosition == LegendPosition.Top)
            {
                plotTop += legendHeight;
            }

            // Pie and radar charts draw only the first plot, use the whole plot rectangle and have
            // no cartesian axes. Every other first-plot kind goes through the axis path, which
            // draws all plots over one shared grid.
            if (pieLike)
            {
                RenderPiePlot(context, plots[0], plotLeft, plotTop, plotRight, plotBottom);
            }
            else if (plots[0].Kind == PlotKind.Radar)
            {
                RenderRadarPlot(context, plots[0], plotLeft, plotTop, plotRight, plotBottom);
            }
            else
            {
                RenderAxisPlots(context, chartSpace, plots, plotLeft, plotTop, plotRight, plotBottom, width);
            }

            // The legend is drawn last, so it paints over anything that reached into its strip.
            if (legendPosition != LegendPosition.None)
            {
                RenderLegend(context, plots, legendEntries, pieLike, legendPosition, outerLeft, outerTop, outerRight, outerBottom, plotLeft, plotTop, plotRight, plotBottom);
            }

            // The viewBox equals the requested size, while width and height of 100% with xMidYMid
            // meet let the image scale to its container without distortion. The white rectangle is
            // emitted before the collected content so it sits behind everything.
            StringBuilder result = new StringBuilder();
            result.Append("<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 ");
            result.Append(Number(width));
            result.Append(" ");
            result.Append(Number(height));
            result.Append("\" width=\"100%\" height=\"100%\" preserveAspectRatio=\"xMidYMid meet\" font-family=\"Calibri, sans-serif\">");
            result.Append("<rect x=\"0\" y=\"0\" width=\"");
            result.Append(Number(width));
            result.Append("\" height=\"");
            result.Append(Number(height));
            result.Append("\" fill=\"#FFFFFF\"/>");
            result.Append(context.Svg.ToString());
            result.Append("</svg>");

            return result.ToString();
        }

        /// <summary>
        /// Checks sources in priority order. A deleted auto title suppresses every title, even an
        /// explicit one. Next comes non-empty explicit title text. Last comes the name of the only
        /// series, but only when that name came from the file (HasName), so a generated "Series 1"
        /// never becomes a title.
        /// </summary>
        private static string GetChartTitle(ChartSpace chartSpace, List<Plot> plots)
        {
            if (chartSpace.AutoTitleDeleted)
            {
                return null;
            }

            if (chartSpace.Title != null)
            {
                string text = GetTitleText(chartSpace.Title);
                if (text != null && text.Length > 0)
                {
                    return text;
                }
            }

            if (plots.Count == 1 && plots[0].Series.Count == 1 && plots[0].Series[0].HasName)
            {
                return plots[0].Series[0].Name;
            }

            return null;
        }

        /// <summary>
        /// Cached text from a string reference wins over rich text, and only its first cached point
        /// is used. Rich text joins the TextRun contents of each paragraph, skips other content
        /// kinds, and puts one space between paragraphs. It can return an empty string, which
        /// GetChartTitle treats as no title.
        /// </summary>
        private static string GetTitleText(Title title)
        {
            if (title.ChartText == null)
            {
                return null;
            }

            if (title.ChartText.StringReference != null && title.ChartText.StringReference.StringCache != null)
            {
                IList<StringPoint> points = title.ChartText.StringReference.StringCache.StringPoints;
                if (points.Count > 0)
                {
                    return points[0].Value;
                }
            }

            if (title.ChartText.RichText != null)
            {
                StringBuilder result = new StringBuilder();
                for (int p = 0; p < title.ChartText.RichText.Paragraphs.Count; p++)
                {
                    TextParagraph paragraph = title.ChartText.RichText.Paragraphs[p];
                    for (int i = 0; i < paragraph.Content.Count; i++)
                    {
                        TextRun run = paragraph.Content[i] as TextRun;
                        if (run != null && run.Text != null)
                        {
                            result.Append(run.Text);
                        }
                    }

                    if (p < (title.ChartText.RichText.Paragraphs.Count - 1))
                    {
                        result.Append(" ");
                    }
                }

                return result.ToString();
            }

            return null;
        }

        /// <summary>
        /// Null names and categories become empty strings rather than being dropped, so each entry
        /// index still lines up with the color index that GetLegendColor computes.
        /// </summary>
        private static List<string> GetLegendEntries(List<Plot> plots, bool pieLike)
        {
            List<string> entries = new List<string>();

            if (pieLike)
            {
                string[] categories = plots[0].Categories;
                if (categories != null)
                {
                    for (int i = 0; i < categories.Length; i++)
                    {
                        entries.Add(categories[i] != null ? categories[i] : "");
                    }
                }
            }
            else
            {
                for (int p = 0; p < plots.Count; p++)
                {
                    for (int s = 0; s < plots[p].Series.Count; s++)
                    {
                        entries.Add(plots[p].Series[s].Name != null ? plots[p].Series[s].Name : "");
                    }
                }
            }

            return entries;
        }

        /// <summary>
        /// Keeps the PlotArea chart order. That order decides which plot is "first" for layout, and
        /// how colors are offset across plots.
        /// </summary>
        private static List<Plot> ExtractPlots(PlotArea plotArea)
        {
            List<Plot> result = new List<Plot>();

            for (int i = 0; i < plotArea.Charts.Count; i++)
            {
                Plot plot = ExtractPlot(plotArea.Charts[i]);
                if (plot != null && plot.Series.Count > 0)
                {
                    result.Add(plot);
                }
            }

            return result;
        }

        /// <summary>
        /// Tests the chart against each supported type in turn and maps it onto one PlotKind. 3D
        /// variants are flattened to their 2D kind, doughnuts become pies with a hole, and surface
        /// charts become lines. Each branch calls Finish so that Categories is never null; any
        /// other chart type yields null.
        /// </summary>
        private static Plot ExtractPlot(Chart chart)
        {
            Plot plot = new Plot();

            BarChart barChart = chart as BarChart;
            if (barChart != null)
            {
                plot.Kind = PlotKind.Bar;
                plot.Horizontal = barChart.Direction == BarDirection.Bar;
                plot.Grouping = ToGrouping(barChart.Grouping);
                // A gap width of 0 or less is treated as unset and replaced by 150, the same value
                // as the Plot default.
                plot.GapWidth = barChart.GapWidth > 0 ? barChart.GapWidth : 150;
                plot.Overlap = barChart.Overlap;
                plot.DataLabels = barChart.DataLabels;
                plot.VaryColors = barChart.VaryColors;
                AddBarSeries(plot, barChart.Series);
                return Finish(plot);
            }

            Bar3DChart bar3DChart = chart as Bar3DChart;
            if (bar3DChart != null)
            {
                plot.Kind = PlotKind.Bar;
                plot.Horizontal = bar3DChart.Direction == BarDirection.Bar;
                plot.Grouping = ToGrouping(bar3DChart.Grouping);
                plot.GapWidth = bar3DChart.GapWidth > 0 ? bar3DChart.GapWidth : 150;
                plot.DataLabels = bar3DChart.DataLabels;
                plot.VaryColors = bar3DChart.VaryColors;
                AddBarSeries(plot, bar3DChart.Series);
                return Finish(plot);
            }

            LineChart lineChart = chart as LineChart;
            if (lineChart != null)
            {
                plot.Kind = PlotKind.Line;
                // Line and area groupings already use the Grouping type, so no ToGrouping
                // conversion is needed here.
                plot.Grouping = lineChart.Grouping;
                plot.ShowMarkers = lineChart.ShowMarker;
                plot.DataLabels = lineChart.DataLabels;
                plot.VaryColors = lineChart.VaryColors;
                AddLineSeries(plot, lineChart.Series);
                return Finish(plot);
            }

            Line3DChart line3DChart = chart as Line3DChart;
            if (line3DChart != null)
            {
                plot.Kind = PlotKind.Line;
                plot.Grouping = line3DChart.Grouping;
                plot.DataLabels = line3DChart.DataLabels;
                AddLineSeries(plot, line3DChart.Series);
                return Finish(plot);
            }

            StockChart stockChart = chart as StockChart;
            if (stockChart != null)
            {
                plot.Kind = PlotKind.Stock;
                plot.DataLabels = stockChart.DataLabels;
                AddLineSeries(plot, stockChart.Series);
                return Finish(plot);
            }

            PieChart pieChart = chart as PieChart;
            if (pieChart != null)
            {
                plot.Kind = PlotKind.Pie;
                plot.FirstSliceAngle = pieChart.FirstSliceAngle;
                plot.DataLabels = pieChart.DataLabels;
                // Pie-type plots always vary colors by slice, whatever the file declares.
                // RenderPiePlot colors by point index in any case.
                plot.VaryColors = true;
                AddPieSeries(plot, pieChart.Series);
                return Finish(plot);
            }

            Pie3DChart pie3DChart = chart as Pie3DChart;
            if (pie3DChart != null)
            {
                plot.Kind = PlotKind.Pie;
                plot.DataLabels = pie3DChart.DataLabels;
                plot.VaryColors = true;
                AddPieSeries(plot, pie3DChart.Series);
                return Finish(plot);
            }

            OfPieChart ofPieChart = chart as OfPieChart;
            if (ofPieChart != null)
            {
                plot.Kind = PlotKind.Pie;
                plot.DataLabels = ofPieChart.DataLabels;
                plot.VaryColors = true;
                AddPieSeries(plot, ofPieChart.Series);
                return Finish(plot);
            }

            DoughnutChart doughnutChart = chart as DoughnutChart;
            if (doughnutChart != null)
            {
                plot.Kind = PlotKind.Pie;
                // A hole size of 0 or less becomes 50%. A non-zero HoleSize is what makes
                // RenderPiePlot draw a ring instead of wedges.
                plot.HoleSize = doughnutChart.HoleSize > 0 ? doughnutChart.HoleSize : 50;
                plot.FirstSliceAngle = doughnutChart.FirstSliceAngle;
                plot.DataLabels = doughnutChart.DataLabels;
                plot.VaryColors = true;
                // The model exposes doughnut series as BarChartSerie, so they are read with the
                // bar helper.
                AddBarSeries(plot, doughnutChart.BarChartSeries);
                return Finish(plot);
            }

            AreaChart areaChart = chart as AreaChart;
            if (areaChart != null)
            {
                plot.Kind = PlotKind.Area;
                plot.Grouping = areaChart.Grouping;
                plot.DataLabels = areaChart.DataLabels;
                AddAreaSeries(plot, areaChart.Series);
                return Finish(plot);
            }

            Area3DChart area3DChart = chart as Area3DChart;
            if (area3DChart != null)
            {
                plot.Kind = PlotKind.Area;
                plot.Grouping = area3DChart.Grouping;
                plot.DataLabels = area3DChart.DataLabels;
                AddAreaSeries(plot, area3DChart.Series);
                return Finish(plot);
            }

            ScatterChart scatterChart = chart as ScatterChart;
            if (scatterChart != null)
            {
                plot.Kind = PlotKind.Scatter;
                // Markers are on unless the scatter style is Line or Smooth. RenderScatter
                // combines this flag with each series' Smooth flag to decide whether a connecting
                // path is built.
                plot.ShowMarkers = scatterChart.Style != ScatterStyle.Line && scatterChart.Style != ScatterStyle.Smooth;
                plot.DataLabels = scatterChart.DataLabels;
                AddScatterSeries(plot, scatterChart.Series, scatterChart.Style);
                return Finish(plot);
            }

            BubbleChart bubbleChart = chart as BubbleChart;
            if (bubbleChart != null)
            {
                plot.Kind = PlotKind.Bubble;
                plot.DataLabels = bubbleChart.DataLabels;
                AddBubbleSeries(plot, bubbleChart.Series);
                return Finish(plot);
            }

            RadarChart radarChart = chart as RadarChart;
            if (radarChart != null)
            {
                plot.Kind = PlotKind.Radar;
                // Filled radar draws shaded polygons. Only the Marker style turns on plot-wide
                // markers.
                plot.FilledRadar = radarChart.Style == RadarStyle.Filled;
                plot.ShowMarkers = radarChart.Style == RadarStyle.Marker;
                plot.DataLabels = radarChart.DataLabels;
                AddRadarSeries(plot, radarChart.Series);
                return Finish(plot);
            }

            SurfaceChart surfaceChart = chart as SurfaceChart;
            if (surfaceChart != null)
            {
                // Surface charts have no dedicated renderer; their series are drawn as ordinary
                // line series.
                plot.Kind = PlotKind.Line;
                AddSurfaceSeries(plot, surfaceChart.Series);
                return Finish(plot);
            }

            Surface3DChart surface3DChart = chart as Surface3DChart;
            if (surface3DChart != null)
            {
                plot.Kind = PlotKind.Line;
                AddSurfaceSeries(plot, surface3DChart.Series);
                return Finish(plot);
            }

            return null;
        }

        /// <summary>
        /// Only Stacked and PercentStacked are carried over; every other bar grouping renders as
        /// Standard, side by side.
        /// </summary>
        private static Grouping ToGrouping(BarGrouping grouping)
        {
            if (grouping == BarGrouping.Stacked)
            {
                return Grouping.Stacked;
            }

            if (grouping == BarGrouping.PercentStacked)
            {
                return Grouping.PercentStacked;
            }

            return Grouping.Standard;
        }

        /// <summary>
        /// Picks the first series' non-empty category array as the plot's categories. If no series
        /// has one, the categories are generated as "1" to N, where N is the longest value array.
        /// Example: series with 3 and 5 values and no categories give "1" to "5". Category arrays
        /// taken from a file may still contain null slots.
        /// </summary>
        private static Plot Finish(Plot plot)
        {
            /* Categories come from the first series that declares them */
            for (int i = 0; i < plot.Series.Count; i++)
            {
                if (plot.Series[i].Categories != null && plot.Series[i].Categories.Length > 0)
                {
                    plot.Categories = plot.Series[i].Categories;
                    break;
                }
            }

            if (plot.Categories == null)
            {
                // Category count drives every bar, line, area and stock loop, so it must cover the
                // longest series for generated labels.
                int count = 0;
                for (int i = 0; i < plot.Series.Count; i++)
                {
                    count = Math.Max(count, plot.Series[i].Values.Length);
                }

                plot.Categories = new string[count];
                for (int i = 0; i < count; i++)
                {
                    plot.Categories[i] = (i + 1).ToString(CultureInfo.InvariantCulture);
                }
            }

            return plot;
        }

        /// <summary>
        /// The index passed to GetSeriesName is the series' position within this plot, so generated
        /// names restart at "Series 1" in each plot.
        /// </summary>
        private static void AddBarSeries(Plot plot, IList<BarChartSerie> series)
        {
            for (int i = 0; i < series.Count; i++)
            {
                BarChartSerie serie = series[i];

                Series target = new Series();
                bool named = false;
                target.Name = GetSeriesName(serie.SeriesText, plot.Series.Count, out named);
                target.HasName = named;
                target.ShapeProperties = serie.ChartShapeProperties;
                target.DataPoints = serie.DataPoints;
                ReadValues(serie.Values, target);
                target.Categories = ReadCategories(serie.CategoryAxis);

                plot.Series.Add(target);
            }
        }

        /// <summary>
        /// Also copies the marker and smoothing settings. ShowsMarkers reads the marker to decide
        /// whether points get symbols.
        /// </summary>
        private static void AddLineSeries(Plot plot, IList<LineChartSerie> series)
        {
            for (int i = 0; i < series.Count; i++)
            {
                LineChartSerie serie = series[i];

                Series target = new Series();
                bool named = false;
                target.Name = GetSeriesName(serie.SeriesText, plot.Series.Count, out named);
                target.HasName = named;
                target.ShapeProperties = serie.ChartShapeProperties;
                target.DataPoints = serie.DataPoints;
                target.Marker = serie.Marker;
                target.Smooth = serie.Smoothing;
                ReadValues(serie.Values, target);
                target.Categories = ReadCategories(serie.CategoryAxis);

                plot.Series.Add(target);
            }
        }

        /// <summary>
        /// Every series is collected, but RenderPiePlot draws only the first one.
        /// </summary>
        private static void AddPieSeries(Plot plot, IList<PieChartSerie> series)
        {
            for (int i = 0; i < series.Count; i++)
            {
                PieChartSerie serie = series[i];

                Series target = new Series();
                bool named = false;
                target.Name = GetSeriesName(serie.SeriesText, plot.Series.Count, out named);
                target.HasName = named;
                target.ShapeProperties = serie.ChartShapeProperties;
                target.DataPoints = serie.DataPoints;
                ReadValues(serie.Values, target);
                target.Categories = ReadCategories(serie.CategoryAxis);

                plot.Series.Add(target);
            }
        }

        /// <summary>
        /// Area series carry no marker; RenderAreas draws each as a filled outline.
        /// </summary>
        private static void AddAreaSeries(Plot plot, IList<AreaChartSerie> series)
        {
            for (int i = 0; i < series.Count; i++)
            {
                AreaChartSerie serie = series[i];

                Series target = new Series();
                bool named = false;
                target.Name = GetSeriesName(serie.SeriesText, plot.Series.Count, out named);
                target.HasName = named;
                target.ShapeProperties = serie.ChartShapeProperties;
                target.DataPoints = serie.DataPoints;
                ReadValues(serie.Values, target);
                target.Categories = ReadCategories(serie.CategoryAxis);

                plot.Series.Add(target);
            }
        }

        /// <summary>
        /// Radar series keep their marker, although RenderRadarPlot draws only outlines or fills.
        /// </summary>
        private static void AddRadarSeries(Plot plot, IList<RadarChartSerie> series)
        {
            for (int i = 0; i < series.Count; i++)
            {
                RadarChartSerie serie = series[i];

                Series target = new Series();
                bool named = false;
                target.Name = GetSeriesName(serie.SeriesText, plot.Series.Count, out named);
                target.HasName = named;
                target.ShapeProperties = serie.ChartShapeProperties;
                target.DataPoints = serie.DataPoints;
                target.Marker = serie.Marker;
                ReadValues(serie.Values, target);
                target.Categories = ReadCategories(serie.CategoryAxis);

                plot.Series.Add(target);
            }
        }

        /// <summary>
        /// Surface series have no data points or markers, so only theme or series colors apply.
        /// </summary>
        private static void AddSurfaceSeries(Plot plot, IList<SurfaceChartSerie> series)
        {
            for (int i = 0; i < series.Count; i++)
            {
                SurfaceChartSerie serie = series[i];

                Series target = new Series();
                bool named = false;
                target.Name = GetSeriesName(serie.SeriesText, plot.Series.Count, out named);
                target.HasName = named;
                target.ShapeProperties = serie.ChartShapeProperties;
                ReadValues(serie.Values, target);
                target.Categories = ReadCategories(serie.CategoryAxis);

                plot.Series.Add(target);
            }
        }

        /// <summary>
        /// Y values go into Values and HasValue, which are what value-range and drawing code read.
        /// X values go into a plain array, so missing X points read as 0. Smoothing is on when the
        /// series asks for it or the chart style is Smooth or SmoothMarker.
        /// </summary>
        private static void AddScatterSeries(Plot plot, IList<ScatterChartSerie> series, ScatterStyle style)
        {
            for (int i = 0; i < series.Count; i++)
            {
                ScatterChartSerie serie = series[i];

                Series target = new Series();
                bool named = false;
                target.Name = GetSeriesName(serie.SeriesText, plot.Series.Count, out named);
                target.HasName = named;
                target.ShapeProperties = serie.ChartShapeProperties;
                target.DataPoints = serie.DataPoints;
                target.Marker = serie.Marker;
                target.Smooth = serie.Smoothing || style == ScatterStyle.Smooth || style == ScatterStyle.SmoothMarker;
                ReadNumbers(serie.YValues != null ? serie.YValues.NumberReference : null, serie.YValues != null ? serie.YValues.NumberLiteral : null, target);
                target.XValues = ReadNumberArray(serie.XValues != null ? serie.XValues.NumberReference : null, serie.XValues != null ? serie.XValues.NumberLiteral : null);

                plot.Series.Add(target);
            }
        }

        /// <summary>
        /// Like scatter, but also reads bubble sizes into a plain array. RenderScatter turns these
        /// into radii relative to the largest absolute size in the plot.
        /// </summary>
        private static void AddBubbleSeries(Plot plot, IList<BubbleChartSerie> series)
        {
            for (int i = 0; i < series.Count; i++)
            {
                BubbleChartSerie serie = series[i];

                Series target = new Series();
                bool named = false;
                target.Name = GetSeriesName(serie.SeriesText, plot.Series.Count, out named);
                target.HasName = named;
                target.ShapeProperties = serie.ChartShapeProperties;
                target.DataPoints = serie.DataPoints;
                ReadNumbers(serie.YValues != null ? serie.YValues.NumberReference : null, serie.YValues != null ? serie.YValues.NumberLiteral : null, target);
                target.XValues = ReadNumberArray(serie.XValues != null ? serie.XValues.NumberReference : null, serie.XValues != null ? serie.XValues.NumberLiteral : null);
                target.BubbleSizes = ReadNumberArray(serie.Size != null ? serie.Size.NumberReference : null, serie.Size != null ? serie.Size.NumberLiteral : null);

                plot.Series.Add(target);
            }
        }

        /// <summary>
        /// Uses the literal text first, then the first cached string of the reference. named stays
        /// true only when one of these supplies the name. Otherwise the name is generated from the
        /// zero-based index; for example, index 2 gives "Series 3". An empty literal is skipped,
        /// but an empty cached string is still returned as a real name.
        /// </summary>
        private static string GetSeriesName(SeriesText seriesText, int index, out bool named)
        {
            named = true;
            if (seriesText != null)
            {
                if (seriesText.Value != null && seriesText.Value.Length > 0)
                {
                    return seriesText.Value;
                }

                if (seriesText.StringReference != null && seriesText.StringReference.StringCache != null)
                {
                    IList<StringPoint> points = seriesText.StringReference.StringCache.StringPoints;
                    if (points.Count > 0 && points[0].Value != null)
                    {
                        return points[0].Value;
                    }
                }
            }

            named = false;
            return "Series " + (index + 1).ToString(CultureInfo.InvariantCulture);
        }

        private static void ReadValues(Values values, Series target)
        {
            // Values with no reference or literal lead to empty arrays, not null arrays.
            ReadNumbers(values != null ? values.NumberReference : null, values != null ? values.NumberLiteral : null, target);
        }

        /// <summary>
        /// Prefers the cached numbers of a reference over a literal, and records the format code of
        /// whichever source was used. Points may be sparse or out of order, so arrays are sized by
        /// the highest valid index and gaps stay false in HasValue. Example: indices 0 and 3 give
        /// length 4, with slots 1 and 2 marked missing. If an index repeats, the later point
        /// overwrites the earlier one.
        /// </summary>
        private static void ReadNumbers(NumberReference reference, NumberLiteral literal, Series target)
        {
            IList<NumericPoint> points = null;
            if (reference != null && reference.NumberCache != null)
            {
                points = reference.NumberCache.NumericPoints;
                target.ValueFormat = reference.NumberCache.Format;
            }
            else if (literal != null)
            {
                points = literal.NumericPoints;
                target.ValueFormat = literal.FormatCode;
            }

            if (points == null || points.Count == 0)
            {
                // Empty but non-null arrays let every caller use Values.Length and HasValue
                // without null checks.
                target.Values = new double[0];
                target.HasValue = new bool[0];
                return;
            }

            /* Points can be sparse; size the arrays by the highest point index */
            int length = 0;
            // Indices that are negative or at least MaximumPointCount are left out of the sizing.
            // The second loop then skips them through its length check, so one bad index cannot
            // allocate a huge array.
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i].Index >= 0 && points[i].Index < MaximumPointCount)
                {
                    length = Math.Max(length, points[i].Index + 1);
                }
            }

            target.Values = new double[length];
            target.HasValue = new bool[length];
            for (int i = 0; i < points.Count; i++)
            {
                NumericPoint point = points[i];
                double value = 0;
                // Parsing uses the invariant culture and NumberStyles.Any, so a decimal point is
                // expected whatever the machine locale. A value that does not parse leaves its
                // slot at 0 and marked missing.
                if (point.Index >= 0 && point.Index < length && point.Value != null && double.TryParse(point.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                {
                    target.Values[point.Index] = value;
                    target.HasValue[point.Index] = true;
                }
            }
        }

        /// <summary>
        /// Discards the HasValue flags, so a gap reads as 0. The result is empty, never null, when
        /// there are no points.
        /// </summary>
        private static double[] ReadNumberArray(NumberReference reference, NumberLiteral literal)
        {
            Series temp = new Series();
            ReadNumbers(reference, literal, temp);
            return temp.Values;
        }

        /// <summary>
        /// Tries sources in order: cached strings of a string reference, a string literal, the
        /// first level of a multi-level reference, then numbers. Numbers are formatted with their
        /// own format code, and missing numeric slots become empty strings. Returns null when the
        /// axis gives no data, and Finish then generates labels.
        /// </summary>
        private static string[] ReadCategories(CategoryAxis categoryAxis)
        {
            if (categoryAxis == null)
            {
                return null;
            }

            if (categoryAxis.StringReference != null && categoryAxis.StringReference.StringCache != null)
            {
                return ToStringArray(categoryAxis.StringReference.StringCache.StringPoints);
            }

            if (categoryAxis.StringLiteral != null)
            {
                return ToStringArray(categoryAxis.StringLiteral.StringPoints);
            }

            if (categoryAxis.MultiLevelStringReference != null && categoryAxis.MultiLevelStringReference.Cache != null)
            {
                IList<Level> levels = categoryAxis.MultiLevelStringReference.Cache.Levels;
                if (levels.Count > 0)
                {
                    // Only the first cached level of a multi-level category is used; the other
                    // levels are not shown.
                    return ToStringArray(levels[0].StringPoints);
                }
            }

            NumberReference numberReference = categoryAxis.NumberReference;
            NumberLiteral numberLiteral = categoryAxis.NumberLiteral;
            if (numberReference != null || numberLiteral != null)
            {
                Series temp = new Series();
                ReadNumbers(numberReference, numberLiteral, temp);
                string[] result = new string[temp.Values.Length];
                for (int i = 0; i < result.Length; i++)
                {
                    string resolved = null;
                    result[i] = temp.HasValue[i] ? NumberFormatText.FormatNumber(temp.Values[i], temp.ValueFormat, false, out resolved) : "";
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Uses the same sparse sizing as ReadNumbers, with slots that have no point left null.
        /// Returns null for an empty list, and Finish treats that the same as a missing category
        /// axis.
        /// </summary>
        private static string[] ToStringArray(IList<StringPoint> points)
        {
            if (points == null || points.Count == 0)
            {
                return null;
            }

            int length = 0;
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i].Index >= 0 && points[i].Index < MaximumPointCount)
                {
                    length = Math.Max(length, points[i].Index + 1);
                }
            }

            string[] result = new string[length];
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i].Index >= 0 && points[i].Index < length)
                {
                    result[points[i].Index] = points[i].Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Draws all plots over one grid. The first value axis and first category axis in the
        /// PlotArea supply scaling, formats and deletion flags for every plot. The value range
        /// spans all plots, zero is included for bar and area kinds, and the first plot decides
        /// orientation. Room for labels is carved from the rectangle: for columns, the widest value
        /// label plus 8 on the left; for horizontal bars, the widest category label plus 8.
        /// Example: left 8 and value labels 30 wide give a grid left edge of 46.
        /// </summary>
        private static void RenderAxisPlots(Context context, ChartSpace chartSpace, List<Plot> plots, double left, double top, double right, double bottom, double chartWidth)
        {
            ValueAxis valueAxis = FindValueAxis(chartSpace.PlotArea);
            ChartCategoryAxis categoryAxis = FindCategoryAxis(chartSpace.PlotArea);

            bool horizontal = plots[0].Horizontal;
            bool scatterLike = plots[0].Kind == PlotKind.Scatter || plots[0].Kind == PlotKind.Bubble;

            double minimum;
            double maximum;
            GetValueRange(plots, out minimum, out maximum);

            Scale valueScale = BuildScale(minimum, maximum, valueAxis != null ? valueAxis.Scaling : null, plots[0].Kind == PlotKind.Bar || plots[0].Kind == PlotKind.Area, plots[0].Grouping == Grouping.PercentStacked);
            string valueFormat = GetAxisFormat(valueAxis, plots);

            double valueLabelWidth = MeasureScaleLabels(valueScale, valueFormat);

            double gridLeft = left + (horizontal ? 0 : valueLabelWidth + 8);
            // Leaves one label line plus 6 units below the grid for category or value labels, and
            // 0.6 of a line above it so the top tick label is not clipped.
            double gridBottom = bottom - LabelFontSize - 6;
            double gridRight = right - 4;
            double gridTop = top + LabelFontSize * 0.6;
            if (horizontal)
            {
                gridLeft = left + MeasureLongest(new List<string>(plots[0].Categories), LabelFontSize) + 8;
            }

            // If the reserved margins leave too small a grid, the margins are dropped altogether;
            // labels may then overlap the edge, but the grid stays usable.
            if (gridRight - gridLeft < MinimumPlotWidth || gridBottom - gridTop < MinimumPlotHeight)
            {
                gridLeft = left;
                gridTop = top;
                gridRight = right;
                gridBottom = bottom;
            }

            double gridWidth = gridRight - gridLeft;
            double gridHeight = gridBottom - gridTop;

            // Only scatter and bubble charts place X by value. For every other kind the scale
            // stays null and categories get equal slots.
            Scale categoryScale = null;
            if (scatterLike)
            {
                double xMinimum;
                double xMaximum;
                GetXRange(plots, out xMinimum, out xMaximum);
                categoryScale = BuildScale(xMinimum, xMaximum, categoryAxis != null ? categoryAxis.Scaling : null, false, false);
            }

            RenderGridAndAxes(context, plots, valueScale, categoryScale, valueAxis, categoryAxis, valueFormat, gridLeft, gridTop, gridWidth, gridHeight, horizontal, scatterLike, chartWidth);

            /* Series are rendered in declaration order across all plots; colors follow the same order */
            int colorOffset = 0;
            for (int p = 0; p < plots.Count; p++)
            {
                Plot plot = plots[p];
                switch (plot.Kind)
                {
                    case PlotKind.Bar:
                        RenderBars(context, plot, valueScale, gridLeft, gridTop, gridWidth, gridHeight, colorOffset);
                        break;
                    case PlotKind.Area:
                        RenderAreas(context, plot, valueScale, gridLeft, gridTop, gridWidth, gridHeight, colorOffset);
                        break;
                    case PlotKind.Scatter:
                        RenderScatter(context, plot, valueScale, categoryScale, gridLeft, gridTop, gridWidth, gridHeight, colorOffset, false);
                        break;
                    case PlotKind.Bubble:
                        RenderScatter(context, plot, valueScale, categoryScale, gridLeft, gridTop, gridWidth, gridHeight, colorOffset, true);
                        break;
                    case PlotKind.Stock:
                        RenderStock(context, plot, valueScale, gridLeft, gridTop, gridWidth, gridHeight, colorOffset);
                        break;
                    default:
                        RenderLines(context, plot, valueScale, gridLeft, gridTop, gridWidth, gridHeight, colorOffset);
                        break;
                }

                // Color indices run on across plots. Example: plots with 2 and 3 series give the
                // second plot's series color indices 2, 3 and 4, the same order GetLegendColor
                // walks.
                colorOffset += plot.Series.Count;
            }
        }

        /// <summary>
        /// Draws value ticks from Minimum to Maximum in Step increments. The 0.001-step tolerance
        /// keeps the last tick despite float drift, for example 0.1 steps summing to
        /// 0.30000000000000004. In column layout, values run up the left side and categories along
        /// the bottom. In horizontal layout, values run along the bottom and categories up the left
        /// side, with the first category at the bottom. A missing value axis counts as visible with
        /// gridlines.
        /// </summary>
        private static void RenderGridAndAxes(Context context, List<Plot> plots, Scale valueScale, Scale categoryScale, ValueAxis valueAxis, ChartCategoryAxis categoryAxis, string valueFormat, double left, double top, double width, double height, bool horizontal, bool scatterLike, double chartWidth)
        {
            /* Axis tick labels are only drawn when the axis is not deleted, and gridlines only when present */
            bool showValueLabels = valueAxis == null || !valueAxis.Delete;
            bool showCategoryLabels = categoryAxis == null || !categoryAxis.Delete;
            bool drawValueGridlines = valueAxis == null || valueAxis.MajorGridlines != null;

            /* Value axis (gridlines and labels) */
            for (double value = valueScale.Minimum; value <= valueScale.Maximum + valueScale.Step * 0.001; value += valueScale.Step)
            {
                if (horizontal)
                {
                    double x = valueScale.Position(value, left, width);
                    if (drawValueGridlines)
                    {
                        AppendLine(context, x, top, x, top + height, "#D9D9D9", 1);
                    }

                    if (showValueLabels)
                    {
                        AppendText(context, x, top + height + LabelFontSize + 2, FormatValue(value, valueFormat), LabelFontSize, "middle", "#595959", false);
                    }
                }
                else
                {
                    // Scale.Position grows upward from 0, but SVG y grows downward, so the
                    // position is subtracted from the grid's bottom edge.
                    double y = top + height - valueScale.Position(value, 0, height);
                    if (drawValueGridlines)
                    {
                        AppendLine(context, left, y, left + width, y, "#D9D9D9", 1);
                    }

                    if (showValueLabels)
                    {
                        // Value labels are right-aligned 5 units left of the grid and shifted down
                        // 0.35 of a line so they sit centered on their gridline.
                        AppendText(context, left - 5, y + LabelFontSize * 0.35, FormatValue(value, valueFormat), LabelFontSize, "end", "#595959", false);
                    }
                }
            }

            /* Plot area border */
            AppendRectangle(context, left, top, width, height, null, "#BFBFBF", 1);

            // A deleted category axis hides category labels and also scatter X labels, while value
            // gridlines and the border are already drawn.
            if (!showCategoryLabels)
            {
                return;
            }

            /* Category axis labels */
            if (scatterLike && categoryScale != null)
            {
                // Scatter X labels use General formatting, since the category axis number format
                // is not read.
                for (double value = categoryScale.Minimum; value <= categoryScale.Maximum + categoryScale.Step * 0.001; value += categoryScale.Step)
                {
                    double x = categoryScale.Position(value, left, width);
                    AppendText(context, x, top + height + LabelFontSize + 2, FormatValue(value, null), LabelFontSize, "middle", "#595959", false);
                }

                return;
            }

            string[] categories = plots[0].Categories;
            if (categories == null || categories.Length == 0)
            {
                return;
            }

            // Each category gets an equal slot. For columns, only every step-th label is drawn
            // when the widest label does not fit. Example: width 300 and 30 categories give slot
            // 10; a widest label of 44 + 6 = 50 gives step 5, so labels 0, 5, 10 and so on are
            // drawn. Horizontal category labels are never thinned.
            double slot = (horizontal ? height : width) / categories.Length;
            int step = 1;
            if (!horizontal)
            {
                double needed = MeasureLongest(new List<string>(categories), LabelFontSize) + 6;
                if (slot > 0 && needed > slot)
                {
                    step = (int)Math.Ceiling(needed / slot);
                }
            }

            for (int i = 0; i < categories.Length; i++)
            {
                if (i % step != 0)
                {
                    continue;
                }

                string category = categories[i] != null ? categories[i] : "";
                if (horizontal)
                {
                    // The first category sits in the bottom slot, matching RenderBars' horizontal
                    // placement, with the label centered vertically in its slot.
                    double y = top + height - (i + 0.5) * slot + LabelFontSize * 0.35;
                    AppendText(context, left - 5, y, category, LabelFontSize, "end", "#595959", false);
                }
                else
                {
                    double x = left + (i + 0.5) * slot;
                    /* Clamp so the first or last label is not cut off at the image edge */
                    double textWidth = MeasureText(category, LabelFontSize) / 2;
                    string anchor = "middle";
                    // The check is against the image edges (0 and chartWidth), not the margins, so
                    // a label is re-anchored only when it would actually leave the image.
                    if (x - textWidth < 0)
                    {
                        anchor = "start";
                        x = 1;
                    }
                    else if (x + textWidth > chartWidth)
                    {
                        anchor = "end";
                        x = chartWidth - 1;
                    }

                    AppendText(context, x, top + height + LabelFontSize + 2, category, LabelFontSize, anchor, "#595959", false);
                }
            }
        }

        /// <summary>
        /// Divides each category slot into a bar band and a gap: band = slot / (1 + GapWidth/100).
        /// Example: slot 60 and gap 150 give band 24, centered with 18 units on each side; three
        /// clustered series get bars 8 wide. Stacked bars use the full band width. Values outside
        /// the scale are clamped to the grid edge.
        /// </summary>
        private static void RenderBars(Context context, Plot plot, Scale scale, double left, double top, double width, double height, int seriesOffset)
        {
            int categoryCount = plot.Categories.Length;
            if (categoryCount == 0)
            {
                return;
            }

            bool stacked = plot.Grouping == Grouping.Stacked || plot.Grouping == Grouping.PercentStacked;
            double slot = (plot.Horizontal ? height : width) / categoryCount;
            double band = slot / (1 + plot.GapWidth / 100.0);
            double barSize = stacked ? band : band / Math.Max(1, plot.Series.Count);
            // The zero position is only used for the zero line, which is drawn only when the scale
            // spans zero.
            double zero = plot.Horizontal ? scale.Position(Clamp(0, scale), left, width) : top + height - scale.Position(0, 0, height);

            for (int c = 0; c < categoryCount; c++)
            {
                double positive = 0;
                double negative = 0;
                // The percent-stack total sums absolute values, so negatives keep their sign.
                // Example: 30 and -10 give a total of 40, plotted as 75 and -25.
                double categoryTotal = GetStackSum(plot, c);
                for (int s = 0; s < plot.Series.Count; s++)
                {
                    Series serie = plot.Series[s];
                    // A missing value draws nothing. In stacked mode the next series still starts
                    // from the running total of the series that were present.
                    if (c >= serie.Values.Length || serie.HasValue[c] == false)
                    {
                        continue;
                    }

                    double value = serie.Values[c];
                    if (plot.Grouping == Grouping.PercentStacked && categoryTotal != 0)
                    {
                        value = value / categoryTotal * 100.0;
                    }

                    // With VaryColors, the category index is passed as the point index, so each
                    // category takes its own data-point fill or accent color instead of one color
                    // per series.
                    string fill = GetSeriesColor(context, serie, seriesOffset + s, plot.VaryColors ? c : -1);

                    double from;
                    double to;
                    // Positive and negative values stack on separate running totals that start at
                    // zero. Example: 5, -3 and 4 produce bars over [0,5], [0,-3] and [5,9].
                    if (stacked)
                    {
                        if (value >= 0)
                        {
                            from = positive;
                            to = positive + value;
                            positive = to;
                        }
                        else
                        {
                            from = negative;
                            to = negative + value;
                            negative = to;
                        }
                    }
                    else
                    {
                        from = 0;
                        to = value;
                    }

                    if (plot.Horizontal)
                    {
                        double x1 = scale.Position(Clamp(from, scale), left, width);
                        double x2 = scale.Position(Clamp(to, scale), left, width);
                        double y = top + height - (c + 1) * slot + (slot - band) / 2 + (stacked ? 0 : s * barSize);
                        // Width and height have a floor of 1 unit, so zero or clamped values still
                        // leave a visible hairline.
                        AppendRectangle(context, Math.Min(x1, x2), y, Math.Max(1, Math.Abs(x2 - x1)), Math.Max(1, barSize), fill, null, 0);
                    }
                    else
                    {
                        double y1 = top + height - scale.Position(Clamp(from, scale), 0, height);
                        double y2 = top + height - scale.Position(Clamp(to, scale), 0, height);
                        double x = left + c * slot + (slot - band) / 2 + (stacked ? 0 : s * barSize);
                        AppendRectangle(context, x, Math.Min(y1, y2), Math.Max(1, barSize), Math.Max(1, Math.Abs(y2 - y1)), fill, null, 0);
                    }
                }
            }

            /* Zero axis line */
            if (scale.Minimum < 0 && scale.Maximum > 0)
            {
                // Appended after the bars so it paints over them, marking the baseline between
                // positive and negative bars.
                if (plot.Horizontal)
                {
                    AppendLine(context, zero, top, zero, top + height, "#808080", 1);
                }
                else
                {
                    AppendLine(context, left, zero, left + width, zero, "#808080", 1);
                }
            }
        }

        /// <summary>
        /// Places each point at the center of its category slot and breaks the line at missing
        /// values by starting a new subpath. Stacked series add onto a per-category running total
        /// shared by all series in this plot. Percent stacking first divides by the absolute-value
        /// sum of that category. The Smooth flag is not read here; segments are always straight.
        /// </summary>
        private static void RenderLines(Context context, Plot plot, Scale scale, double left, double top, double width, double height, int seriesOffset)
        {
            int categoryCount = plot.Categories.Length;
            if (categoryCount == 0)
            {
                return;
            }

            double slot = width / categoryCount;
            bool stacked = plot.Grouping == Grouping.Stacked || plot.Grouping == Grouping.PercentStacked;
            double[] running = new double[categoryCount];

            for (int s = 0; s < plot.Series.Count; s++)
            {
                Series serie = plot.Series[s];
                string color = GetSeriesColor(context, serie, seriesOffset + s, -1);
                double lineWidth = GetSeriesLineWidth(serie, 2);
                // A copy, so that marker positions can use stacked values without overwriting the
                // series' own values, which GetStackSum still reads when later series in the stack
                // are processed.
                double[] plotted = (double[])serie.Values.Clone();

                StringBuilder path = new StringBuilder();
                bool open = false;
                for (int c = 0; c < categoryCount; c++)
                {
                    // Clearing open makes the next present point start a new subpath with M, so
                    // gaps show as breaks, not as lines bridging them.
                    if (c >= serie.Values.Length || serie.HasValue[c] == false)
                    {
                        open = false;
                        continue;
                    }

                    double value = serie.Values[c];
                    if (plot.Grouping == Grouping.PercentStacked)
                    {
                        double total = GetStackSum(plot, c);
                        value = total != 0 ? value / total * 100.0 : 0;
                    }

                    // A missing value is skipped before this point, so it adds nothing to the
                    // running total and later series stack on the values that were present.
                    if (stacked)
                    {
                        value += running[c];
                        running[c] = value;
                    }

                    plotted[c] = value;
                    double x = left + (c + 0.5) * slot;
                    double y = top + height - scale.Position(Clamp(value, scale), 0, height);
                    path.Append(open ? " L " : " M ");
                    path.Append(Number(x) + " " + Number(y));
                    open = true;
                }

                if (path.Length > 0)
                {
                    context.Svg.Append("<path d=\"" + path.ToString().Trim() + "\" fill=\"none\" stroke=\"" + color + "\" stroke-width=\"" + Number(lineWidth) + "\" stroke-linejoin=\"round\"/>");
                }

                // Markers are appended after the line so they paint on top of it.
                if (ShowsMarkers(plot, serie))
                {
                    // A throwaway series that carries the stacked values, because RenderMarkers
                    // reads positions straight from Values.
                    Series shown = new Series();
                    shown.Values = plotted;
                    shown.HasValue = serie.HasValue;
                    shown.Marker = serie.Marker;
                    RenderMarkers(context, shown, scale, left, top, width, height, slot, color);
                }
            }
        }

        /// <summary>
        /// An explicit marker with any symbol other than None always shows. An explicit None always
        /// hides. With no marker element, the plot-wide setting decides, and that setting stays
        /// false for plots that never set it, such as 3D line and surface plots.
        /// </summary>
        private static bool ShowsMarkers(Plot plot, Series serie)
        {
            if (serie.Marker != null && serie.Marker.Symbol != MarkerStyle.None)
            {
                return true;
            }

            return plot.ShowMarkers && serie.Marker == null;
        }

        /// <summary>
        /// Uses the marker's own size when positive, otherwise 5 units. Only points flagged in
        /// HasValue are drawn, using the same slot-center X as RenderLines.
        /// </summary>
        private static void RenderMarkers(Context context, Series serie, Scale scale, double left, double top, double width, double height, double slot, string color)
        {
            double size = serie.Marker != null && serie.Marker.Size > 0 ? serie.Marker.Size : 5;

            for (int c = 0; c < serie.Values.Length; c++)
            {
                if (serie.HasValue[c] == false)
                {
                    continue;
                }

                double x = left + (c + 0.5) * slot;
                double y = top + height - scale.Position(Clamp(serie.Values[c], scale), 0, height);
                AppendMarker(context, x, y, size, serie.Marker != null ? serie.Marker.Symbol : MarkerStyle.Circle, color);
            }
        }

        /// <summary>
        /// size is the full width of the symbol. Dash and Plus are drawn as squares. Diamond and
        /// Triangle get polygons, and every other symbol falls through to a circle of radius
        /// size/2.
        /// </summary>
        private static void AppendMarker(Context context, double x, double y, double size, MarkerStyle style, string color)
        {
            double half = size / 2;

            switch (style)
            {
                case MarkerStyle.Dash:
                case MarkerStyle.Plus:
                case MarkerStyle.Square:
                    AppendRectangle(context, x - half, y - half, size, size, color, null, 0);
                    break;
                case MarkerStyle.Diamond:
                    // Diamond vertices go top, right, bottom, left around the point.
                    context.Svg.Append("<polygon points=\"" + Number(x) + "," + Number(y - half) + " " + Number(x + half) + "," + Number(y) + " " + Number(x) + "," + Number(y + half) + " " + Number(x - half) + "," + Number(y) + "\" fill=\"" + color + "\"/>");
                    break;
                case MarkerStyle.Triangle:
                    // Triangle points up: apex above the point, base below it.
                    context.Svg.Append("<polygon points=\"" + Number(x) + "," + Number(y - half) + " " + Number(x + half) + "," + Number(y + half) + " " + Number(x - half) + "," + Number(y + half) + "\" fill=\"" + color + "\"/>");
                    break;
                default:
                    context.Svg.Append("<circle cx=\"" + Number(x) + "\" cy=\"" + Number(y) + "\" r=\"" + Number(half) + "\" fill=\"" + color + "\"/>");
                    break;
            }
        }

        /// <summary>
        /// Unlike lines, a missing value counts as 0 so the filled outline stays closed. Each
        /// area's top edge runs left to right; its base (zero, or the previous stack top) is
        /// prepended point by point, so it reads right to left. Example with two categories: "M x0
        /// top0 L x1 top1 L x1 base1 L x0 base0 Z".
        /// </summary>
        private static void RenderAreas(Context context, Plot plot, Scale scale, double left, double top, double width, double height, int seriesOffset)
        {
            int categoryCount = plot.Categories.Length;
            if (categoryCount == 0)
            {
                return;
            }

            bool stacked = plot.Grouping == Grouping.Stacked || plot.Grouping == Grouping.PercentStacked;
            double slot = width / categoryCount;
            double[] running = new double[categoryCount];

            for (int s = 0; s < plot.Series.Count; s++)
            {
                Series serie = plot.Series[s];
                string color = GetSeriesColor(context, serie, seriesOffset + s, -1);

                StringBuilder top2 = new StringBuilder();
                StringBuilder bottom = new StringBuilder();
                bool open = false;
                for (int c = 0; c < categoryCount; c++)
                {
                    double value = c < serie.Values.Length && serie.HasValue[c] ? serie.Values[c] : 0;
                    if (plot.Grouping == Grouping.PercentStacked)
                    {
                        double total = GetStackSum(plot, c);
                        value = total != 0 ? value / total * 100.0 : 0;
                    }

                    // Unstacked areas all start at zero and overlap. The 0.55 fill opacity keeps
                    // earlier series visible under later ones.
                    double from = stacked ? running[c] : 0;
                    double to = from + value;
                    if (stacked)
                    {
                        running[c] = to;
                    }

                    double x = left + (c + 0.5) * slot;
                    double yTo = top + height - scale.Position(Clamp(to, scale), 0, height);
                    double yFrom = top + height - scale.Position(Clamp(from, scale), 0, height);

                    top2.Append((open ? " L " : " M ") + Number(x) + " " + Number(yTo));
                    bottom.Insert(0, " L " + Number(x) + " " + Number(yFrom));
                    open = true;
                }

                // open becomes true as soon as one category is processed, so every series gets a
                // closed shape when categories exist.
                if (open)
                {
                    context.Svg.Append("<path d=\"" + (top2.ToString() + bottom.ToString()).Trim() + " Z\" fill=\"" + color + "\" fill-opacity=\"0.55\" stroke=\"" + color + "\" stroke-width=\"1.5\"/>");
                }
            }
        }

        /// <summary>
        /// For bubbles, a radius is the square root of each size's share of the largest absolute
        /// size in the plot, times 12% of the smaller grid side, so area follows size. Example: a
        /// 300 × 200 grid gives a largest radius of 24, and a size of 25 against a maximum of 100
        /// gets sqrt(0.25) × 24 = 12. Radii have a floor of 2 units. When all sizes are 0, bubbles
        /// fall back to radius 4.
        /// </summary>
        private static void RenderScatter(Context context, Plot plot, Scale valueScale, Scale xScale, double left, double top, double width, double height, int seriesOffset, bool bubble)
        {
            double maximumSize = 0;
            if (bubble)
            {
                for (int s = 0; s < plot.Series.Count; s++)
                {
                    double[] sizes = plot.Series[s].BubbleSizes;
                    if (sizes != null)
                    {
                        for (int i = 0; i < sizes.Length; i++)
                        {
                            maximumSize = Math.Max(maximumSize, Math.Abs(sizes[i]));
                        }
                    }
                }
            }

            /* Reference size so bubbles fit the plot area reasonably */
            double bubbleScale = Math.Min(width, height) * 0.12;

            for (int s = 0; s < plot.Series.Count; s++)
            {
                Series serie = plot.Series[s];
                string color = GetSeriesColor(context, serie, seriesOffset + s, -1);
                // Per-series markers need the plot-wide flag on and no explicit None symbol on the
                // series.
                bool markers = plot.ShowMarkers && (serie.Marker == null || serie.Marker.Symbol != MarkerStyle.None);

                StringBuilder path = new StringBuilder();
                bool open = false;
                for (int i = 0; i < serie.Values.Length; i++)
                {
                    if (serie.HasValue[i] == false)
                    {
                        open = false;
                        continue;
                    }

                    // A missing X value falls back to the 1-based point number, the same fallback
                    // GetXRange uses, so those points stay inside the scale.
                    double xValue = serie.XValues != null && i < serie.XValues.Length ? serie.XValues[i] : i + 1;
                    // Without an X scale, points are spread over equal slots across the grid
                    // width.
                    double x = xScale != null ? xScale.Position(Clamp(xValue, xScale), left, width) : left + (i + 0.5) * (width / Math.Max(1, serie.Values.Length));
                    double y = top + height - valueScale.Position(Clamp(serie.Values[i], valueScale), 0, height);

                    if (bubble)
                    {
                        double size = serie.BubbleSizes != null && i < serie.BubbleSizes.Length ? Math.Abs(serie.BubbleSizes[i]) : 0;
                        double radius = maximumSize > 0 ? Math.Sqrt(size / maximumSize) * bubbleScale : 4;
                        context.Svg.Append("<circle cx=\"" + Number(x) + "\" cy=\"" + Number(y) + "\" r=\"" + Number(Math.Max(2, radius)) + "\" fill=\"" + color + "\" fill-opacity=\"0.65\" stroke=\"" + color + "\"/>");
                        continue;
                    }

                    // A connecting path is built when markers are off or the series is smooth;
                    // otherwise only the marker symbols are drawn.
                    if (markers == false || serie.Smooth)
                    {
                        path.Append(open ? " L " : " M ");
                        path.Append(Number(x) + " " + Number(y));
                        open = true;
                    }

                    if (markers)
                    {
                        double size = serie.Marker != null && serie.Marker.Size > 0 ? serie.Marker.Size : 6;
                        AppendMarker(context, x, y, size, serie.Marker != null ? serie.Marker.Symbol : MarkerStyle.Circle, color);
                    }
                }

                if (path.Length > 0)
                {
                    // Stroke width comes from the series outline in the same way as for line
                    // charts, with 2 as the fallback.
                    context.Svg.Append("<path d=\"" + path.ToString().Trim() + "\" fill=\"none\" stroke=\"" + color + "\" stroke-width=\"" + Number(GetSeriesLineWidth(serie, 2)) + "\"/>");
                }
            }
        }

        /// <summary>
        /// Draws in two passes. First, a gray vertical stem per category runs from the lowest to
        /// the highest value among all series (the high-low line). Then each series gets a
        /// horizontal tick in its color, 40% of the slot wide; for example, slot 50 gives ticks 20
        /// units wide. No value lines join categories.
        /// </summary>
        private static void RenderStock(Context context, Plot plot, Scale scale, double left, double top, double width, double height, int seriesOffset)
        {
            int categoryCount = plot.Categories.Length;
            if (categoryCount == 0)
            {
                return;
            }

            double slot = width / categoryCount;

            /* High-low lines: vertical stem spanning the minimum and maximum values of each category */
            for (int c = 0; c < categoryCount; c++)
            {
                double minimum = double.MaxValue;
                double maximum = double.MinValue;
                for (int s = 0; s < plot.Series.Count; s++)
                {
                    Series serie = plot.Series[s];
                    if (c < serie.Values.Length && serie.HasValue[c])
                    {
                        minimum = Math.Min(minimum, serie.Values[c]);
                        maximum = Math.Max(maximum, serie.Values[c]);
                    }
                }

                // Minimum stays above maximum only when no series has a value in this category, so
                // no stem is drawn.
                if (minimum > maximum)
                {
                    continue;
                }

                double x = left + (c + 0.5) * slot;
                double y1 = top + height - scale.Position(Clamp(maximum, scale), 0, height);
                double y2 = top + height - scale.Position(Clamp(minimum, scale), 0, height);
                AppendLine(context, x, y1, x, y2, "#595959", 1);
            }

            /* Tick marks for each series */
            for (int s = 0; s < plot.Series.Count; s++)
            {
                Series serie = plot.Series[s];
                string color = GetSeriesColor(context, serie, seriesOffset + s, -1);

                for (int c = 0; c < serie.Values.Length && c < categoryCount; c++)
                {
                    if (serie.HasValue[c] == false)
                    {
                        continue;
                    }

                    double x = left + (c + 0.5) * slot;
                    double y = top + height - scale.Position(Clamp(serie.Values[c], scale), 0, height);
                    AppendLine(context, x - slot * 0.2, y, x + slot * 0.2, y, color, 2);
                }
            }
        }

        /// <summary>
        /// Draws only the first series. Slice sizes use absolute values, so a negative value draws
        /// as a positive slice. Angles start at -90 degrees, which is 12 o'clock because SVG y
        /// points down, shifted by FirstSliceAngle and running clockwise. Example: values 1, 1 and
        /// 2 give sweeps of 90, 90 and 180.
        /// </summary>
        private static void RenderPiePlot(Context context, Plot plot, double left, double top, double right, double bottom)
        {
            if (plot.Series.Count == 0)
            {
                return;
            }

            Series serie = plot.Series[0];
            double total = 0;
            for (int i = 0; i < serie.Values.Length; i++)
            {
                if (serie.HasValue[i])
                {
                    total += Math.Abs(serie.Values[i]);
                }
            }

            if (total <= 0)
            {
                return;
            }

            double centerX = (left + right) / 2;
            double centerY = (top + bottom) / 2;
            // The radius fits the smaller side with 6 units of padding.
            double radius = Math.Min(right - left, bottom - top) / 2 - 6;
            if (radius <= 0)
            {
                return;
            }

            // HoleSize is a percentage of the outer radius; 50 with radius 100 gives an inner
            // radius of 50.
            double innerRadius = plot.HoleSize > 0 ? radius * plot.HoleSize / 100.0 : 0;
            double angle = -90 + plot.FirstSliceAngle;
            bool showPercent = plot.DataLabels != null && plot.DataLabels.ShowPercent;
            bool showValue = plot.DataLabels != null && plot.DataLabels.ShowValue;

            for (int i = 0; i < serie.Values.Length; i++)
            {
                if (serie.HasValue[i] == false)
                {
                    continue;
                }

                double value = Math.Abs(serie.Values[i]);
                double sweep = value / total * 360.0;
                if (sweep <= 0)
                {
                    continue;
                }

                // The slice index serves as both color index and point index. A data-point fill
                // wins; otherwise a series-level fill colors every slice alike; otherwise each
                // slice gets its own accent.
                string fill = GetSeriesColor(context, serie, i, i);
                // An exploded slice moves outward along its mid-angle by a percentage of the
                // radius; for example, radius 100 and explosion 10 moves it 10 units. Its label
                // moves with it.
                double explosion = GetExplosion(serie, i);

                double midAngle = (angle + sweep / 2) * Math.PI / 180.0;
                double offsetX = explosion > 0 ? Math.Cos(midAngle) * radius * explosion / 100.0 : 0;
                double offsetY = explosion > 0 ? Math.Sin(midAngle) * radius * explosion / 100.0 : 0;

                AppendSlice(context, centerX + offsetX, centerY + offsetY, radius, innerRadius, angle, sweep, fill);

                if (showPercent || showValue)
                {
                    // Labels sit halfway across a doughnut ring, or at 70% of the radius for a
                    // full pie.
                    double labelRadius = innerRadius > 0 ? (radius + innerRadius) / 2 : radius * 0.7;
                    double labelX = centerX + offsetX + Math.Cos(midAngle) * labelRadius;
                    double labelY = centerY + offsetY + Math.Sin(midAngle) * labelRadius + LabelFontSize * 0.35;
                    // When both are requested, the percentage is shown and rounded to a whole
                    // number; otherwise the value is formatted with the series format.
                    string label = showPercent ? Math.Round(value / total * 100).ToString(CultureInfo.InvariantCulture) + "%" : FormatValue(serie.Values[i], serie.ValueFormat);
                    // Labels are skipped for slices of 12 degrees or less.
                    if (sweep > 12)
                    {
                        AppendText(context, labelX, labelY, label, LabelFontSize, "middle", "#FFFFFF", false);
                    }
                }

                // Only slices that were drawn advance the angle, so missing or zero values take up
                // no space.
                angle += sweep;
            }
        }

        /// <summary>
        /// Returns the explosion of the first data point with this index, or 0 when there is none.
        /// </summary>
        private static double GetExplosion(Series serie, int index)
        {
            if (serie.DataPoints == null)
            {
                return 0;
            }

            for (int i = 0; i < serie.DataPoints.Count; i++)
            {
                if (serie.DataPoints[i].Index == index)
                {
                    return serie.DataPoints[i].Explosion;
                }
            }

            return 0;
        }

        /// <summary>
        /// SVG cannot draw an arc whose start and end points coincide, so a near-full slice is
        /// drawn separately. A ring uses two half-circle arcs for the outer edge and two for the
        /// inner edge, and the evenodd fill rule cuts out the hole. A plain circle is used
        /// otherwise. These full shapes get no white stroke.
        /// </summary>
        private static void AppendSlice(Context context, double centerX, double centerY, double radius, double innerRadius, double startAngle, double sweep, string fill)
        {
            /* Full circle is drawn directly */
            if (sweep >= 359.99)
            {
                if (innerRadius > 0)
                {
                    context.Svg.Append("<path d=\"M " + Number(centerX - radius) + " " + Number(centerY) + " A " + Number(radius) + " " + Number(radius) + " 0 1 1 " + Number(centerX + radius) + " " + Number(centerY) + " A " + Number(radius) + " " + Number(radius) + " 0 1 1 " + Number(centerX - radius) + " " + Number(centerY) + " Z M " + Number(centerX - innerRadius) + " " + Number(centerY) + " A " + Number(innerRadius) + " " + Number(innerRadius) + " 0 1 0 " + Number(centerX + innerRadius) + " " + Number(centerY) + " A " + Number(innerRadius) + " " + Number(innerRadius) + " 0 1 0 " + Number(centerX - innerRadius) + " " + Number(centerY) + " Z\" fill=\"" + fill + "\" fill-rule=\"evenodd\"/>");
                    return;
                }

                context.Svg.Append("<circle cx=\"" + Number(centerX) + "\" cy=\"" + Number(centerY) + "\" r=\"" + Number(radius) + "\" fill=\"" + fill + "\"/>");
                return;
            }

            // A partial slice draws its outer arc clockwise (sweep flag 1) from start to end; the
            // large-arc flag is set when the sweep exceeds 180 degrees. A ring then runs inward
            // and back along the inner arc counter-clockwise (sweep flag 0). A pie wedge starts
            // and ends at the center.
            double start = startAngle * Math.PI / 180.0;
            double end = (startAngle + sweep) * Math.PI / 180.0;
            double x1 = centerX + Math.Cos(start) * radius;
            double y1 = centerY + Math.Sin(start) * radius;
            double x2 = centerX + Math.Cos(end) * radius;
            double y2 = centerY + Math.Sin(end) * radius;
            int largeArc = sweep > 180 ? 1 : 0;

            StringBuilder path = new StringBuilder();
            if (innerRadius > 0)
            {
                double ix1 = centerX + Math.Cos(end) * innerRadius;
                double iy1 = centerY + Math.Sin(end) * innerRadius;
                double ix2 = centerX + Math.Cos(start) * innerRadius;
                double iy2 = centerY + Math.Sin(start) * innerRadius;
                path.Append("M " + Number(x1) + " " + Number(y1));
                path.Append(" A " + Number(radius) + " " + Number(radius) + " 0 " + largeArc + " 1 " + Number(x2) + " " + Number(y2));
                path.Append(" L " + Number(ix1) + " " + Number(iy1));
                path.Append(" A " + Number(innerRadius) + " " + Number(innerRadius) + " 0 " + largeArc + " 0 " + Number(ix2) + " " + Number(iy2));
                path.Append(" Z");
            }
            else
            {
                path.Append("M " + Number(centerX) + " " + Number(centerY));
                path.Append(" L " + Number(x1) + " " + Number(y1));
                path.Append(" A " + Number(radius) + " " + Number(radius) + " 0 " + largeArc + " 1 " + Number(x2) + " " + Number(y2));
                path.Append(" Z");
            }

            // The white stroke separates adjacent slices.
            context.Svg.Append("<path d=\"" + path.ToString() + "\" fill=\"" + fill + "\" stroke=\"#FFFFFF\" stroke-width=\"1\"/>");
        }

        /// <summary>
        /// Needs at least three categories to form a polygon. The scale always includes zero and
        /// does not read the axis scaling. Spoke c points at angle -90 + c × 360/n, so the first
        /// category is at the top and the rest follow clockwise; for example, 4 categories face
        /// top, right, bottom and left. Draw order is level polygons, then spokes and labels, then
        /// series.
        /// </summary>
        private static void RenderRadarPlot(Context context, Plot plot, double left, double top, double right, double bottom)
        {
            int categoryCount = plot.Categories.Length;
            if (categoryCount < 3)
            {
                return;
            }

            double minimum;
            double maximum;
            GetValueRange(new List<Plot>(new Plot[] { plot }), out minimum, out maximum);
            Scale scale = BuildScale(minimum, maximum, null, true, false);

            double centerX = (left + right) / 2;
            double centerY = (top + bottom) / 2;
            // The radius leaves room outside for one line of category labels plus 6 units.
            double radius = Math.Min(right - left, bottom - top) / 2 - LabelFontSize - 6;
            if (radius <= 0)
            {
                return;
            }

            /* Polygons representing value levels */
            for (double value = scale.Minimum; value <= scale.Maximum + scale.Step * 0.001; value += scale.Step)
            {
                // Each tick becomes a polygon whose distance from the center is the tick's scale
                // position, so the scale minimum sits at the center.
                double level = scale.Position(value, 0, radius);
                StringBuilder path = new StringBuilder();
                for (int c = 0; c < categoryCount; c++)
                {
                    double angle = (-90 + c * 360.0 / categoryCount) * Math.PI / 180.0;
                    path.Append((c == 0 ? "M " : " L ") + Number(centerX + Math.Cos(angle) * level) + " " + Number(centerY + Math.Sin(angle) * level));
                }

                path.Append(" Z");
                context.Svg.Append("<path d=\"" + path.ToString() + "\" fill=\"none\" stroke=\"#D9D9D9\" stroke-width=\"1\"/>");
            }

            /* Axis lines and labels per category */
            for (int c = 0; c < categoryCount; c++)
            {
                double angle = (-90 + c * 360.0 / categoryCount) * Math.PI / 180.0;
                double x = centerX + Math.Cos(angle) * radius;
                double y = centerY + Math.Sin(angle) * radius;
                AppendLine(context, centerX, centerY, x, y, "#D9D9D9", 1);

                string label = plot.Categories[c] != null ? plot.Categories[c] : "";
                double labelX = centerX + Math.Cos(angle) * (radius + 8);
                double labelY = centerY + Math.Sin(angle) * (radius + 8) + LabelFontSize * 0.35;
                // Labels on spokes within about 11.5 degrees of vertical (|cos| < 0.2) are
                // centered. Labels on the right start at the point, and labels on the left end at
                // it, so text extends away from the chart.
                string anchor = Math.Abs(Math.Cos(angle)) < 0.2 ? "middle" : (Math.Cos(angle) > 0 ? "start" : "end");
                AppendText(context, labelX, labelY, label, LabelFontSize, anchor, "#595959", false);
            }

            /* Series polygons */
            for (int s = 0; s < plot.Series.Count; s++)
            {
                Series serie = plot.Series[s];
                // Colors use the series index with no offset, since only this one plot is drawn.
                string color = GetSeriesColor(context, serie, s, -1);

                StringBuilder path = new StringBuilder();
                bool open = false;
                for (int c = 0; c < categoryCount; c++)
                {
                    // A missing value is skipped, so the polygon joins its neighbors directly.
                    if (c >= serie.Values.Length || serie.HasValue[c] == false)
                    {
                        continue;
                    }

                    double angle = (-90 + c * 360.0 / categoryCount) * Math.PI / 180.0;
                    double level = scale.Position(Clamp(serie.Values[c], scale), 0, radius);
                    path.Append((open ? " L " : "M ") + Number(centerX + Math.Cos(angle) * level) + " " + Number(centerY + Math.Sin(angle) * level));
                    open = true;
                }

                if (open)
                {
                    path.Append(" Z");
                    if (plot.FilledRadar)
                    {
                        context.Svg.Append("<path d=\"" + path.ToString() + "\" fill=\"" + color + "\" fill-opacity=\"0.45\" stroke=\"" + color + "\" stroke-width=\"2\"/>");
                    }
                    else
                    {
                        context.Svg.Append("<path d=\"" + path.ToString() + "\" fill=\"none\" stroke=\"" + color + "\" stroke-width=\"2\"/>");
                    }
                }
            }
        }

        /// <summary>
        /// Top and bottom legends form one centered row without wrapping, each entry taking its
        /// text width plus 26 units. Side legends stack entries 17 units apart (font size plus 6),
        /// starting one line below the plot top; Left starts at the margin, and Right and TopRight
        /// start 8 units right of the plot. Swatches are 10 × 8 with their top 8.8 units above the
        /// text baseline.
        /// </summary>
        private static void RenderLegend(Context context, List<Plot> plots, List<string> entries, bool pieLike, LegendPosition position, double left, double top, double right, double bottom, double plotLeft, double plotTop, double plotRight, double plotBottom)
        {
            if (entries.Count == 0)
            {
                return;
            }

            /* Legend swatches use the series colors */
            if (position == LegendPosition.Bottom || position == LegendPosition.Top)
            {
                // The bottom row's baseline is 4 units above the bottom margin. The top row's
                // baseline is one line below the current top edge, which is already below any
                // title.
                double y = position == LegendPosition.Bottom ? bottom - 4 : top + LegendFontSize;
                double totalWidth = 0;
                for (int i = 0; i < entries.Count; i++)
                {
                    totalWidth += MeasureText(entries[i], LegendFontSize) + 26;
                }

                // Example: width 400 gives edges 8 and 392; two entries 40 wide total 132, so the
                // row starts at (400 - 132) / 2 = 134. Rows too wide to center start at the left
                // margin.
                double x = Math.Max(left, (left + right - totalWidth) / 2);
                for (int i = 0; i < entries.Count; i++)
                {
                    string color = GetLegendColor(context, plots, pieLike, i);
                    AppendRectangle(context, x, y - 8.8, 10, 8, color, null, 0);
                    AppendText(context, x + 14, y, entries[i], LegendFontSize, "start", "#595959", false);
                    x += MeasureText(entries[i], LegendFontSize) + 26;
                }

                return;
            }

            double lineY = plotTop + LegendFontSize;
            double lineX = position == LegendPosition.Left ? left + 2 : plotRight + 8;
            for (int i = 0; i < entries.Count; i++)
            {
                // Entries that would fall below the bottom margin are dropped, not wrapped.
                if (lineY > bottom)
                {
                    break;
                }

                string color = GetLegendColor(context, plots, pieLike, i);
                AppendRectangle(context, lineX, lineY - 8.8, 10, 8, color, null, 0);
                AppendText(context, lineX + 14, lineY, entries[i], LegendFontSize, "start", "#595959", false);
                lineY += LegendFontSize + 6;
            }
        }

        /// <summary>
        /// Must match the colors the plots were drawn with. For a pie, the index is the slice index
        /// of the first series. Otherwise the method walks series across plots in the same order as
        /// RenderAxisPlots' color offset and uses the running index as the color index. An index
        /// past the last series falls back to the theme default for that index.
        /// </summary>
        private static string GetLegendColor(Context context, List<Plot> plots, bool pieLike, int index)
        {
            if (pieLike)
            {
                return GetSeriesColor(context, plots[0].Series[0], index, index);
            }

            int offset = 0;
            for (int p = 0; p < plots.Count; p++)
            {
                for (int s = 0; s < plots[p].Series.Count; s++)
                {
                    if (offset == index)
                    {
                        return GetSeriesColor(context, plots[p].Series[s], index, -1);
                    }

                    offset++;
                }
            }

            return GetDefaultSeriesColor(context.Theme, index);
        }

        /// <summary>
        /// Percent-stacked plots contribute a fixed 0 to 100. Stacked plots contribute each
        /// category's negative sum and positive sum. Other plots contribute every present value.
        /// Example: stacked values 5, -3 and 4 give -3 to 9. With no values at all, the range
        /// becomes 0 to 1 so BuildScale always gets a valid span.
        /// </summary>
        private static void GetValueRange(List<Plot> plots, out double minimum, out double maximum)
        {
            minimum = double.MaxValue;
            maximum = double.MinValue;

            for (int p = 0; p < plots.Count; p++)
            {
                Plot plot = plots[p];
                bool stacked = plot.Grouping == Grouping.Stacked || plot.Grouping == Grouping.PercentStacked;

                if (plot.Grouping == Grouping.PercentStacked)
                {
                    minimum = Math.Min(minimum, 0);
                    maximum = Math.Max(maximum, 100);
                    continue;
                }

                if (stacked)
                {
                    int categoryCount = plot.Categories != null ? plot.Categories.Length : 0;
                    for (int c = 0; c < categoryCount; c++)
                    {
                        double positive = 0;
                        double negative = 0;
                        for (int s = 0; s < plot.Series.Count; s++)
                        {
                            Series serie = plot.Series[s];
                            if (c < serie.Values.Length && serie.HasValue[c])
                            {
                                if (serie.Values[c] >= 0)
                                {
                                    positive += serie.Values[c];
                                }
                                else
                                {
                                    negative += serie.Values[c];
                                }
                            }
                        }

                        minimum = Math.Min(minimum, negative);
                        maximum = Math.Max(maximum, positive);
                    }

                    continue;
                }

                for (int s = 0; s < plot.Series.Count; s++)
                {
                    Series serie = plot.Series[s];
                    for (int c = 0; c < serie.Values.Length; c++)
                    {
                        if (serie.HasValue[c] == false)
                        {
                            continue;
                        }

                        minimum = Math.Min(minimum, serie.Values[c]);
                        maximum = Math.Max(maximum, serie.Values[c]);
                    }
                }
            }

            if (minimum > maximum)
            {
                minimum = 0;
                maximum = 1;
            }
        }

        /// <summary>
        /// Series without X values contribute their 1-based point numbers. Series with X values
        /// contribute every entry, including the zeros that stand in for missing points. An empty
        /// result becomes 0 to 1.
        /// </summary>
        private static void GetXRange(List<Plot> plots, out double minimum, out double maximum)
        {
            minimum = double.MaxValue;
            maximum = double.MinValue;

            for (int p = 0; p < plots.Count; p++)
            {
                for (int s = 0; s < plots[p].Series.Count; s++)
                {
                    Series serie = plots[p].Series[s];
                    if (serie.XValues == null)
                    {
                        for (int i = 0; i < serie.Values.Length; i++)
                        {
                            minimum = Math.Min(minimum, i + 1);
                            maximum = Math.Max(maximum, i + 1);
                        }

                        continue;
                    }

                    for (int i = 0; i < serie.XValues.Length; i++)
                    {
                        minimum = Math.Min(minimum, serie.XValues[i]);
                        maximum = Math.Max(maximum, serie.XValues[i]);
                    }
                }
            }

            if (minimum > maximum)
            {
                minimum = 0;
                maximum = 1;
            }
        }

        /// <summary>
        /// Aims for about five intervals, rounds the rough interval up to 1, 2, 2.5, 5 or 10 times
        /// a power of ten, and widens the bounds outward to whole steps. Example: data 3 to 47 with
        /// zero included gives rough 9.4, so step 10 and bounds 0 to 50. Data 0 to 1.3 gives rough
        /// 0.26, so step 0.5 and bounds 0 to 1.5.
        /// </summary>
        private static Scale BuildScale(double minimum, double maximum, Scaling scaling, bool includeZero, bool percent)
        {
            Scale result = new Scale();

            if (percent)
            {
                // Percent scales are fixed at 0 to 100 in steps of 20, or -100 to 100 when the
                // data range goes below zero.
                result.Minimum = minimum < 0 ? -100 : 0;
                result.Maximum = 100;
                result.Step = 20;
                return result;
            }

            if (includeZero)
            {
                minimum = Math.Min(minimum, 0);
                maximum = Math.Max(maximum, 0);
            }

            // Zero inclusion runs first, so a bar chart with the single value 50 becomes 0 to 50
            // rather than a flat range. A flat range is padded by 10% of its size, at least 1; for
            // example, 50 to 50 becomes 45 to 55.
            if (Math.Abs(maximum - minimum) < 0.000000001)
            {
                double pad = Math.Max(Math.Abs(maximum) * 0.1, 1);
                minimum -= pad;
                maximum += pad;
            }

            /* Rough tick interval of about five intervals, rounded to a 1-2-2.5-5-10 step */
            double rough = (maximum - minimum) / 5.0;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double normalized = rough / magnitude;
            double step;
            if (normalized <= 1)
            {
                step = magnitude;
            }
            else if (normalized <= 2)
            {
                step = 2 * magnitude;
            }
            else if (normalized <= 2.5)
            {
                step = 2.5 * magnitude;
            }
            else if (normalized <= 5)
            {
                step = 5 * magnitude;
            }
            else
            {
                step = 10 * magnitude;
            }

            result.Step = step;
            result.Minimum = Math.Floor(minimum / step) * step;
            result.Maximum = Math.Ceiling(maximum / step) * step;

            if (scaling != null)
            {
                // The model marks an unset bound with double.MinValue or NaN.
                bool hasMin = scaling.Minimum != double.MinValue && !double.IsNaN(scaling.Minimum);
                bool hasMax = scaling.Maximum != double.MinValue && !double.IsNaN(scaling.Maximum);
                if (hasMin)
                {
                    /* Only keep an explicit minimum that does not collapse the scale */
                    if (!hasMax || scaling.Minimum < scaling.Maximum)
                    {
                        result.Minimum = scaling.Minimum;
                    }
                }

                // An explicit maximum is kept only when it lies above the resulting minimum,
                // whether that minimum is explicit or computed.
                if (hasMax && scaling.Maximum > result.Minimum)
                {
                    result.Maximum = scaling.Maximum;
                }

                // A reversed axis flips every Position result, which flips gridlines, labels and
                // plotted data together.
                result.Reversed = scaling.Orientation == Orientation.MaximumToMinimum;
            }

            /* Guard against a degenerate scale when explicit axis bounds collapse it */
            if (result.Maximum <= result.Minimum)
            {
                // Guards the remaining case where both bounds collapse, giving the scale at least
                // one step of span.
                result.Maximum = result.Minimum + (result.Step > 0 ? result.Step : 1);
            }

            /* Whatever the bounds, keep the number of intervals readable */
            double intervals = (result.Maximum - result.Minimum) / result.Step;
            // Explicit bounds can make the computed step far too fine or too coarse. Example:
            // bounds 0 to 1000 with a computed step of 2 give 500 intervals, so the step becomes
            // 200.
            if (intervals > 24 || intervals < 1)
            {
                result.Step = (result.Maximum - result.Minimum) / 5.0;
            }

            return result;
        }

        /// <summary>
        /// Keeps every plotted shape inside the grid; values beyond the bounds are drawn at the
        /// edge.
        /// </summary>
        private static double Clamp(double value, Scale scale)
        {
            if (value < scale.Minimum)
            {
                return scale.Minimum;
            }

            if (value > scale.Maximum)
            {
                return scale.Maximum;
            }

            return value;
        }

        /// <summary>
        /// Sums absolute values, so percent stacks with negative values still divide by a positive
        /// total. Missing points are left out.
        /// </summary>
        private static double GetStackSum(Plot plot, int categoryIndex)
        {
            double result = 0;
            for (int s = 0; s < plot.Series.Count; s++)
            {
                Series serie = plot.Series[s];
                if (categoryIndex < serie.Values.Length && serie.HasValue[categoryIndex])
                {
                    result += Math.Abs(serie.Values[categoryIndex]);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first value axis in declaration order; any later value axes are not used.
        /// </summary>
        private static ValueAxis FindValueAxis(PlotArea plotArea)
        {
            for (int i = 0; i < plotArea.Axes.Count; i++)
            {
                ValueAxis axis = plotArea.Axes[i] as ValueAxis;
                if (axis != null)
                {
                    return axis;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first category axis in declaration order, or null when none exists.
        /// </summary>
        private static ChartCategoryAxis FindCategoryAxis(PlotArea plotArea)
        {
            for (int i = 0; i < plotArea.Axes.Count; i++)
            {
                ChartCategoryAxis axis = plotArea.Axes[i] as ChartCategoryAxis;
                if (axis != null)
                {
                    return axis;
                }
            }

            return null;
        }

        /// <summary>
        /// An explicit axis number format wins. Next comes the first non-empty value format among
        /// all series, in plot order. Null means General formatting.
        /// </summary>
        private static string GetAxisFormat(ValueAxis axis, List<Plot> plots)
        {
            if (axis != null && axis.NumberFormat != null && axis.NumberFormat.Format != null && axis.NumberFormat.Format.Length > 0)
            {
                return axis.NumberFormat.Format;
            }

            for (int p = 0; p < plots.Count; p++)
            {
                for (int s = 0; s < plots[p].Series.Count; s++)
                {
                    string format = plots[p].Series[s].ValueFormat;
                    if (format != null && format.Length > 0)
                    {
                        return format;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The General path rounds to 10 decimals first, so accumulated tick values such as
        /// 0.30000000000000004 print as 0.3. Any other format goes through the shared number
        /// formatter.
        /// </summary>
        private static string FormatValue(double value, string format)
        {
            string resolved = null;
            if (format == null || format.Length == 0 || string.Equals(format, "General", StringComparison.OrdinalIgnoreCase))
            {
                return NumberFormatText.FormatGeneral(Math.Round(value, 10));
            }

            return NumberFormatText.FormatNumber(value, format, false, out resolved);
        }

        /// <summary>
        /// Runs the same tick loop as RenderGridAndAxes, so the reserved label width matches the
        /// labels that are actually drawn.
        /// </summary>
        private static double MeasureScaleLabels(Scale scale, string format)
        {
            double maximum = 0;
            for (double value = scale.Minimum; value <= scale.Maximum + scale.Step * 0.001; value += scale.Step)
            {
                maximum = Math.Max(maximum, MeasureText(FormatValue(value, format), LabelFontSize));
            }

            return maximum;
        }

        /// <summary>
        /// Precedence: a matching data-point solid fill (only when pointIndex ≥ 0), then the series
        /// solid fill, then the series outline fill, then a theme default. A series that sets only
        /// an outline color still gets that color for bars, areas and markers. The default uses the
        /// point index when one is given, so varied colors cycle by category, not by series.
        /// </summary>
        private static string GetSeriesColor(Context context, Series serie, int index, int pointIndex)
        {
            if (pointIndex >= 0 && serie.DataPoints != null)
            {
                for (int p = 0; p < serie.DataPoints.Count; p++)
                {
                    DataPoint point = serie.DataPoints[p];
                    if (point.Index == pointIndex && point.ChartShapeProperties != null && point.ChartShapeProperties.SolidFill != null)
                    {
                        string pointColor = ResolveColorChoice(point.ChartShapeProperties.SolidFill.ColorChoice, context.Theme);
                        if (pointColor != null)
                        {
                            return pointColor;
                        }
                    }
                }
            }

            if (serie.ShapeProperties != null && serie.ShapeProperties.SolidFill != null)
            {
                string fill = ResolveColorChoice(serie.ShapeProperties.SolidFill.ColorChoice, context.Theme);
                if (fill != null)
                {
                    return fill;
                }
            }

            if (serie.ShapeProperties != null && serie.ShapeProperties.Outline != null && serie.ShapeProperties.Outline.SolidFill != null)
            {
                string stroke = ResolveColorChoice(serie.ShapeProperties.Outline.SolidFill.ColorChoice, context.Theme);
                if (stroke != null)
                {
                    return stroke;
                }
            }

            return GetDefaultSeriesColor(context.Theme, pointIndex >= 0 ? pointIndex : index);
        }

        /// <summary>
        /// Converts the outline width from EMU by dividing by 9525, the EMU count of one pixel at
        /// 96 DPI; for example, 28575 EMU gives 3. Results are at least 1, and a missing or zero
        /// width returns the fallback.
        /// </summary>
        private static double GetSeriesLineWidth(Series serie, double fallback)
        {
            if (serie.ShapeProperties != null && serie.ShapeProperties.Outline != null && serie.ShapeProperties.Outline.LineWidth != null)
            {
                double points = serie.ShapeProperties.Outline.LineWidth.ToEnglishMetricUnit() / 9525.0;
                if (points > 0)
                {
                    return Math.Max(1, points);
                }
            }

            return fallback;
        }

        /// <summary>
        /// Example: index 7 gives the second accent darkened by 0.65 (cycle 1); index 13 gives the
        /// same accent lightened by 1.35 (cycle 2), with channels clamped at 255. Negative indices
        /// use the first accent.
        /// </summary>
        private static string GetDefaultSeriesColor(Theme theme, int index)
        {
            if (index < 0)
            {
                index = 0;
            }

            /* Cycle through accent colors, alternately darkening and lightening each further cycle */
            int accent = index % 6;
            int cycle = index / 6;

            string color = GetAccentColor(theme, accent);
            if (cycle == 0)
            {
                return color;
            }

            double factor = cycle % 2 == 1 ? 0.65 : 1.35;
            return ScaleLuminance(color, factor);
        }

        /// <summary>
        /// Uses the theme's accent only when it resolves to a color, so accents without a hex or
        /// system value fall back to the built-in palette.
        /// </summary>
        private static string GetAccentColor(Theme theme, int accent)
        {
            ColorScheme scheme = theme != null && theme.ThemeElements != null ? theme.ThemeElements.ColorScheme : null;
            if (scheme != null)
            {
                Color color = null;
                switch (accent)
                {
                    case 0:
                        color = scheme.Accent1;
                        break;
                    case 1:
                        color = scheme.Accent2;
                        break;
                    case 2:
                        color = scheme.Accent3;
                        break;
                    case 3:
                        color = scheme.Accent4;
                        break;
                    case 4:
                        color = scheme.Accent5;
                        break;
                    case 5:
                        color = scheme.Accent6;
                        break;
                }

                if (color != null)
                {
                    string resolved = ResolveColorChoice(color.ColorChoice, theme);
                    if (resolved != null)
                    {
                        return resolved;
                    }
                }
            }

            /* Fallback accent palette (default Office theme) */
            string[] fallback = new string[] { "#4472C4", "#ED7D31", "#A5A5A5", "#FFC000", "#5B9BD5", "#70AD47" };
            return fallback[accent % fallback.Length];
        }

        /// <summary>
        /// Handles hex, scheme, system, preset and percentage RGB colors, and returns null for any
        /// other kind or for unreadable hex. Example for the percentage form: 50000 of 100000 gives
        /// 127.5, rounded to 128, hex 80. Transforms are applied afterwards; an alpha below 1
        /// produces an rgba() string, otherwise a #RRGGBB string.
        /// </summary>
        internal static string ResolveColorChoice(ColorChoice choice, Theme theme)
        {
            if (choice == null)
            {
                return null;
            }

            string color = null;
            double alpha = 1;

            RgbHexColor hex = choice as RgbHexColor;
            if (hex != null && hex.Value != null)
            {
                color = NormalizeHex(hex.Value);
            }

            SchemeColor scheme = choice as SchemeColor;
            if (scheme != null)
            {
                color = ResolveSchemeColor(scheme.Value, theme);
            }

            SystemColor system = choice as SystemColor;
            if (system != null)
            {
                // A system color uses its recorded last color when present; without one, Window
                // maps to white and any other value to black.
                if (system.LastColor != null && system.LastColor.Length > 0)
                {
                    color = NormalizeHex(system.LastColor);
                }
                else if (system.Value == SystemColorValue.Window)
                {
                    color = "#FFFFFF";
                }
                else
                {
                    color = "#000000";
                }
            }

            PresetColor preset = choice as PresetColor;
            if (preset != null)
            {
                color = GetPresetColor(preset.Value);
            }

            RgbColor rgb = choice as RgbColor;
            if (rgb != null)
            {
                color = "#" + ToHex(rgb.RedValue * 255.0 / 100000.0) + ToHex(rgb.GreenValue * 255.0 / 100000.0) + ToHex(rgb.BlueValue * 255.0 / 100000.0);
            }

            if (color == null)
            {
                return null;
            }

            // Transforms are applied to the resolved color in both cases; alpha comes back through
            // the ref parameter.
            color = ApplyTransforms(color, choice.ColorTransforms, ref alpha);

            if (alpha < 1)
            {
                int red;
                int green;
                int blue;
                if (TryParseHex(color, out red, out green, out blue))
                {
                    return "rgba(" + red.ToString() + ", " + green.ToString() + ", " + blue.ToString() + ", " + Math.Round(alpha, 3).ToString(CultureInfo.InvariantCulture) + ")";
                }
            }

            return color;
        }

        /// <summary>
        /// Text and background names map to the theme's dark and light slots. A theme color is used
        /// only when it is a hex value or a system color with a last color. Otherwise the built-in
        /// table below supplies the color, and any unmatched name gives black. Transforms stored on
        /// the theme color itself are not applied here.
        /// </summary>
        private static string ResolveSchemeColor(SchemeColorValue value, Theme theme)
        {
            ColorScheme scheme = theme != null && theme.ThemeElements != null ? theme.ThemeElements.ColorScheme : null;
            Color themeColor = null;

            if (scheme != null)
            {
                switch (value)
                {
                    case SchemeColorValue.Accent1:
                        themeColor = scheme.Accent1;
                        break;
                    case SchemeColorValue.Accent2:
                        themeColor = scheme.Accent2;
                        break;
                    case SchemeColorValue.Accent3:
                        themeColor = scheme.Accent3;
                        break;
                    case SchemeColorValue.Accent4:
                        themeColor = scheme.Accent4;
                        break;
                    case SchemeColorValue.Accent5:
                        themeColor = scheme.Accent5;
                        break;
                    case SchemeColorValue.Accent6:
                        themeColor = scheme.Accent6;
                        break;
                    case SchemeColorValue.Dark1:
                        themeColor = scheme.Dark1;
                        break;
                    case SchemeColorValue.Dark2:
                        themeColor = scheme.Dark2;
                        break;
                    case SchemeColorValue.Light1:
                        themeColor = scheme.Light1;
                        break;
                    case SchemeColorValue.Light2:
                        themeColor = scheme.Light2;
                        break;
                    case SchemeColorValue.Hyperlink:
                        themeColor = scheme.HyperlinkColor;
                        break;
                    case SchemeColorValue.FollowedHyperlink:
                        themeColor = scheme.FollowedHyperlink;
                        break;
                    case SchemeColorValue.Text1:
                        themeColor = scheme.Dark1;
                        break;
                    case SchemeColorValue.Text2:
                        themeColor = scheme.Dark2;
                        break;
                    case SchemeColorValue.Background1:
                        themeColor = scheme.Light1;
                        break;
                    case SchemeColorValue.Background2:
                        themeColor = scheme.Light2;
                        break;
                }
            }

            if (themeColor != null)
            {
                RgbHexColor hex = themeColor.ColorChoice as RgbHexColor;
                if (hex != null && hex.Value != null)
                {
                    return NormalizeHex(hex.Value);
                }

                SystemColor system = themeColor.ColorChoice as SystemColor;
                if (system != null && system.LastColor != null && system.LastColor.Length > 0)
                {
                    return NormalizeHex(system.LastColor);
                }
            }

            switch (value)
            {
                case SchemeColorValue.Accent1:
                    return "#4472C4";
                case SchemeColorValue.Accent2:
                    return "#ED7D31";
                case SchemeColorValue.Accent3:
                    return "#A5A5A5";
                case SchemeColorValue.Accent4:
                    return "#FFC000";
                case SchemeColorValue.Accent5:
                    return "#5B9BD5";
                case SchemeColorValue.Accent6:
                    return "#70AD47";
                case SchemeColorValue.Dark1:
                case SchemeColorValue.Text1:
                    return "#000000";
                case SchemeColorValue.Dark2:
                case SchemeColorValue.Text2:
                    return "#44546A";
                case SchemeColorValue.Background1:
                case SchemeColorValue.Light1:
                    return "#FFFFFF";
                case SchemeColorValue.Background2:
                case SchemeColorValue.Light2:
                    return "#E7E6E6";
                case SchemeColorValue.Hyperlink:
                    return "#0563C1";
                case SchemeColorValue.FollowedHyperlink:
                    return "#954F72";
            }

            return "#000000";
        }

        /// <summary>
        /// Works on 0 to 255 channels in the order the transforms are listed. Tint mixes toward
        /// white: a 60% tint turns 64 into 64 × 0.6 + 255 × 0.4 ≈ 140. Shade and luminance
        /// modulation scale each channel directly, and luminance offset adds to each channel. Unset
        /// values (int.MinValue) act as 100% for factors and 0 for the offset. Input that is not
        /// #RRGGBB is returned unchanged.
        /// </summary>
        private static string ApplyTransforms(string color, IList<ColorTransform> transforms, ref double alpha)
        {
            if (transforms == null)
            {
                return color;
            }

            int red;
            int green;
            int blue;
            if (TryParseHex(color, out red, out green, out blue) == false)
            {
                return color;
            }

            for (int i = 0; i < transforms.Count; i++)
            {
                Alpha a = transforms[i] as Alpha;
                if (a != null)
                {
                    // Alpha does not change the channels; it is carried back to
                    // ResolveColorChoice, which emits rgba() when it ends below 1.
                    alpha = NormalizePercent(a.Value, 1);
                    continue;
                }

                Tint tint = transforms[i] as Tint;
                if (tint != null)
                {
                    double factor = NormalizePercent(tint.Value, 1);
                    red = ClampByte(red * factor + 255 * (1 - factor));
                    green = ClampByte(green * factor + 255 * (1 - factor));
                    blue = ClampByte(blue * factor + 255 * (1 - factor));
                    continue;
                }

                Shade shade = transforms[i] as Shade;
                if (shade != null)
                {
                    double factor = NormalizePercent(shade.Value, 1);
                    red = ClampByte(red * factor);
                    green = ClampByte(green * factor);
                    blue = ClampByte(blue * factor);
                    continue;
                }

                LuminanceModulation modulation = transforms[i] as LuminanceModulation;
                if (modulation != null)
                {
                    double factor = NormalizePercent(modulation.Value, 1);
                    red = ClampByte(red * factor);
                    green = ClampByte(green * factor);
                    blue = ClampByte(blue * factor);
                    continue;
                }

                LuminanceOffset offset = transforms[i] as LuminanceOffset;
                if (offset != null)
                {
                    // The offset is a fraction of full intensity; 25000 adds 63.75 to every
                    // channel before clamping.
                    double delta = NormalizePercent(offset.Value, 0) * 255;
                    red = ClampByte(red + delta);
                    green = ClampByte(green + delta);
                    blue = ClampByte(blue + delta);
                }
            }

            return "#" + red.ToString("X2", CultureInfo.InvariantCulture) + green.ToString("X2", CultureInfo.InvariantCulture) + blue.ToString("X2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 100000 stands for 1.0, so 75000 gives 0.75; int.MinValue marks an attribute that was not
        /// set.
        /// </summary>
        private static double NormalizePercent(int raw, double fallback)
        {
            if (raw == int.MinValue)
            {
                return fallback;
            }

            return raw / 100000.0;
        }

        /// <summary>
        /// Multiplies each channel by the factor and clamps at 0 and 255; input that is not #RRGGBB
        /// is returned unchanged.
        /// </summary>
        private static string ScaleLuminance(string color, double factor)
        {
            int red;
            int green;
            int blue;
            if (TryParseHex(color, out red, out green, out blue) == false)
            {
                return color;
            }

            return "#" + ClampByte(red * factor).ToString("X2", CultureInfo.InvariantCulture) + ClampByte(green * factor).ToString("X2", CultureInfo.InvariantCulture) + ClampByte(blue * factor).ToString("X2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only nine named presets are mapped; every other preset value renders as gray.
        /// </summary>
        private static string GetPresetColor(PresetColorValue value)
        {
            switch (value)
            {
                case PresetColorValue.Black:
                    return "#000000";
                case PresetColorValue.White:
                    return "#FFFFFF";
                case PresetColorValue.Red:
                    return "#FF0000";
                case PresetColorValue.Green:
                    return "#008000";
                case PresetColorValue.Blue:
                    return "#0000FF";
                case PresetColorValue.Yellow:
                    return "#FFFF00";
                case PresetColorValue.Cyan:
                    return "#00FFFF";
                case PresetColorValue.Magenta:
                    return "#FF00FF";
                case PresetColorValue.Gray:
                    return "#808080";
            }

            return "#808080";
        }

        /// <summary>
        /// Accepts six or eight hex digits with or without a leading #. Eight digits have their
        /// first two stripped; for example, "ff4472c4" becomes "#4472C4". Anything else, including
        /// non-hex characters, gives null.
        /// </summary>
        private static string NormalizeHex(string value)
        {
            if (value == null)
            {
                return null;
            }

            value = value.Trim();
            if (value.StartsWith("#", StringComparison.Ordinal))
            {
                value = value.Substring(1);
            }

            /* Ignore alpha channel if present */
            if (value.Length == 8)
            {
                value = value.Substring(2);
            }

            if (value.Length != 6)
            {
                return null;
            }

            for (int i = 0; i < value.Length; i++)
            {
                if (!Uri.IsHexDigit(value[i]))
                {
                    return null;
                }
            }

            return "#" + value.ToUpperInvariant();
        }

        /// <summary>
        /// Expects "#RRGGBB". rgba() strings fail this check, so the transform and luminance
        /// helpers pass them through untouched.
        /// </summary>
        private static bool TryParseHex(string color, out int red, out int green, out int blue)
        {
            red = 0;
            green = 0;
            blue = 0;

            if (color == null || color.Length < 7 || color[0] != '#')
            {
                return false;
            }

            return int.TryParse(color.Substring(1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out red) && int.TryParse(color.Substring(3, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out green) && int.TryParse(color.Substring(5, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out blue);
        }

        private static string ToHex(double value)
        {
            return ClampByte(value).ToString("X2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Math.Round uses banker's rounding, so 127.5 becomes 128 and 128.5 also becomes 128.
        /// </summary>
        private static int ClampByte(double value)
        {
            int result = (int)Math.Round(value);
            if (result < 0)
            {
                return 0;
            }

            if (result > 255)
            {
                return 255;
            }

            return result;
        }

        /// <summary>
        /// A null fill becomes "none". The stroke attributes are written only when a stroke color
        /// is given.
        /// </summary>
        private static void AppendRectangle(Context context, double x, double y, double width, double height, string fill, string stroke, double strokeWidth)
        {
            context.Svg.Append("<rect x=\"" + Number(x) + "\" y=\"" + Number(y) + "\" width=\"" + Number(width) + "\" height=\"" + Number(height) + "\" fill=\"" + (fill != null ? fill : "none") + "\"");
            if (stroke != null)
            {
                context.Svg.Append(" stroke=\"" + stroke + "\" stroke-width=\"" + Number(strokeWidth) + "\"");
            }

            context.Svg.Append("/>");
        }

        private static void AppendLine(Context context, double x1, double y1, double x2, double y2, string stroke, double width)
        {
            context.Svg.Append("<line x1=\"" + Number(x1) + "\" y1=\"" + Number(y1) + "\" x2=\"" + Number(x2) + "\" y2=\"" + Number(y2) + "\" stroke=\"" + stroke + "\" stroke-width=\"" + Number(width) + "\"/>");
        }

        /// <summary>
        /// Empty or null text emits nothing. The text is escaped so that names containing markup
        /// characters cannot break the SVG.
        /// </summary>
        private static void AppendText(Context context, double x, double y, string text, double size, string anchor, string color, bool bold)
        {
            if (text == null || text.Length == 0)
            {
                return;
            }

            context.Svg.Append("<text x=\"" + Number(x) + "\" y=\"" + Number(y) + "\" font-size=\"" + Number(size) + "\" text-anchor=\"" + anchor + "\" fill=\"" + color + "\"");
            if (bold)
            {
                context.Svg.Append(" font-weight=\"bold\"");
            }

            context.Svg.Append(">" + Encode(text) + "</text>");
        }

        /* Approximate text width used only for label sizing decisions */
        private static double MeasureText(string text, double fontSize)
        {
            // Estimates width from per-character em fractions: 0.52 for digits and separators,
            // 0.66 for uppercase, 0.54 for everything else. Example: "Ab1" at size 11 gives (0.66
            // + 0.54 + 0.52) × 11 = 18.92.
            if (text == null || text.Length == 0)
            {
                return 0;
            }

            double units = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char character = text[i];
                if (char.IsDigit(character) || character == '.' || character == ',')
                {
                    units += 0.52;
                }
                else if (char.IsUpper(character))
                {
                    units += 0.66;
                }
                else
                {
                    units += 0.54;
                }
            }

            return units * fontSize;
        }

        private static double MeasureLongest(List<string> values, double fontSize)
        {
            double maximum = 0;
            for (int i = 0; i < values.Count; i++)
            {
                maximum = Math.Max(maximum, MeasureText(values[i], fontSize));
            }

            return maximum;
        }

        /// <summary>
        /// Two decimals in the invariant culture, so coordinates always use a period; for example,
        /// 12.3456 gives "12.35".
        /// </summary>
        private static string Number(double value)
        {
            return Math.Round(value, 2).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Ampersands are replaced first so that the entities produced by the later replacements
        /// are not escaped twice.
        /// </summary>
        private static string Encode(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
        }

        /// <summary>
        /// Flattened form of one chart series. Values and HasValue are parallel arrays of the same
        /// length, and a slot counts only where HasValue is true. XValues and BubbleSizes are set
        /// only for scatter and bubble series, and Categories is read by Finish.
        /// </summary>
        private sealed class Series
        {
            internal string Name;
            /// <summary>
            /// True only when the name came from the file rather than being generated as "Series
            /// N".
            /// </summary>
            internal bool HasName;
            internal double[] Values;
            internal bool[] HasValue;
            internal double[] XValues;
            internal double[] BubbleSizes;
            internal string[] Categories;
            /// <summary>
            /// Format code of the number source; drives axis and label formatting when the axis has
            /// none.
            /// </summary>
            internal string ValueFormat;
            internal ChartShapeProperties ShapeProperties;
            internal Marker Marker;
            internal bool Smooth;
            internal IList<DataPoint> DataPoints;
        }

        /// <summary>
        /// Shared settings for one chart group plus its series. GapWidth and HoleSize are
        /// percentages, of bar width and of the outer radius, and a HoleSize of 0 means a full pie.
        /// FirstSliceAngle is in degrees, clockwise from the top. Overlap is copied for bar charts
        /// but is not read by any renderer.
        /// </summary>
        private sealed class Plot
        {
            internal string[] Categories;
            internal PlotKind Kind;
            internal bool Horizontal;
            internal Grouping Grouping = Grouping.Standard;
            internal int GapWidth = 150;
            internal int Overlap;
            internal int HoleSize;
            internal int FirstSliceAngle;
            internal bool ShowMarkers;
            internal bool FilledRadar;
            internal DataLabels DataLabels;
            internal bool VaryColors;
            internal List<Series> Series = new List<Series>();
        }

        /// <summary>
        /// A linear value range with its tick interval. Minimum, Maximum and Step are set by
        /// BuildScale, and Step also drives the tick loops.
        /// </summary>
        private sealed class Scale
        {
            internal double Minimum;
            internal double Maximum;
            internal double Step;
            internal bool Reversed;

            /// <summary>
            /// Maps a value to origin + fraction × length; example: range 0 to 50, value 20 and
            /// length 200 give origin + 80. Callers measuring up from the grid bottom subtract the
            /// result from the bottom edge.
            /// </summary>
            internal double Position(double value, double origin, double length)
            {
                double span = Maximum - Minimum;
                // A zero or negative span maps every value to the origin instead of dividing by
                // zero.
                if (span <= 0)
                {
                    return origin;
                }

                double fraction = (value - Minimum) / span;
                if (Reversed)
                {
                    fraction = 1 - fraction;
                }

                return origin + fraction * length;
            }
        }

        /// <summary>
        /// The state shared by every drawing call: the theme for color lookups and the SVG body
        /// that RenderCore wraps in the root element.
        /// </summary>
        private sealed class Context
        {
            internal Theme Theme;
            internal StringBuilder Svg = new StringBuilder();
        }

        /// <summary>
        /// Doughnut maps to Pie and surface maps to Line, so these kinds cover every chart
        /// ExtractPlot accepts.
        /// </summary>
        private enum PlotKind
        {
            Bar,
            Line,
            Pie,
            Area,
            Scatter,
            Bubble,
            Radar,
            Stock
        }
    }
}
