/*
 * Turns a chart's embedded data table into one standalone SVG string, or null when nothing can be
 * drawn. Render guards RenderCore, which checks the chart type and uses ExtractData to read the
 * table into ChartData, taking series names from the header row and categories from the first
 * column. RenderCore then lays out the title, subtitle and a right-hand legend. The remaining plot
 * rectangle goes to RenderPie, RenderScatter or RenderCartesian. Every renderer appends to the
 * same StringBuilder, writes coordinates through FormatSvgNumber and rounds value axes with
 * NiceStep.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

namespace Independentsoft.Office.Odf.Charts
{
	/// <summary>
	/// Internal helper that renders a supported embedded chart as inline SVG markup.
	/// </summary>
	internal static class ChartSvg
	{
		/// <summary>
		/// Colors are picked by index modulo the twelve entries, so series or slice 13 reuses the
		/// color of index 1; RenderCore's pie legend uses the same rule so its swatches match
		/// RenderPie's slices.
		/// </summary>
		private static readonly string[] DefaultPalette = new string[]
		{
			"#004586", "#ff420e", "#ffd320", "#579d1c", "#7e0021", "#83caff",
			"#314004", "#aecf00", "#4b1f6f", "#ff950e", "#c5000b", "#0084d1"
		};

		/// <summary>
		/// Shared by the frame, axes, grid lines and every label, so all chart types get the same
		/// neutral styling.
		/// </summary>
		private const string AxisColor = "#b3b3b3";
		private const string GridColor = "#e6e6e6";
		private const string TextColor = "#333333";

		/// <summary>
		/// Any exception from RenderCore is turned into null, so callers get the same result for a
		/// failure as for an unsupported or empty chart.
		/// </summary>
		internal static string Render(Chart chart, double width, double height)
		{
			try
			{
				return RenderCore(chart, width, height);
			}
			catch
			{
				return null;
			}
		}

		private static string RenderCore(Chart chart, double width, double height)
		{
			if (chart == null)
			{
				return null;
			}

			ChartType type = chart.Type;

			// Only these six types have a renderer below; every other type ends here with null.
			if (type != ChartType.Bar && type != ChartType.Line && type != ChartType.Area
				&& type != ChartType.Circle && type != ChartType.Ring && type != ChartType.Scatter)
			{
				return null;
			}

			// Null here means the chart has no table or the table has fewer than two rows or
			// columns.
			ChartData data = ExtractData(chart);

			if (data == null || data.Series.Count == 0)
			{
				return null;
			}

			// These minimums keep room for the fixed margins used below; a requested width of 100
			// is drawn as 120.
			if (width < 120)
			{
				width = 120;
			}

			if (height < 80)
			{
				height = 80;
			}

			// These stay false when the plot area has no named chart style or that style has no
			// chart properties.
			bool stacked = false;
			bool percentage = false;
			bool horizontalBars = false;

			Styles.ChartStyle plotStyle = chart.PlotArea != null ? FindChartStyle(chart, chart.PlotArea.Style) : null;

			if (plotStyle != null && plotStyle.ChartProperties != null)
			{
				stacked = plotStyle.ChartProperties.Stacked;
				percentage = plotStyle.ChartProperties.Percentage;
				horizontalBars = plotStyle.ChartProperties.Vertical;
			}

			StringBuilder svg = new StringBuilder();
			svg.Append("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"" + FormatSvgNumber(width) + "\" height=\"" + FormatSvgNumber(height) + "\" viewBox=\"0 0 " + FormatSvgNumber(width) + " " + FormatSvgNumber(height) + "\" font-family=\"sans-serif\">");
			svg.Append("<rect x=\"0\" y=\"0\" width=\"" + FormatSvgNumber(width) + "\" height=\"" + FormatSvgNumber(height) + "\" fill=\"#ffffff\" stroke=\"" + AxisColor + "\"/>");

			// titleBottom is the running baseline from the top edge; a title adds 16 and then 4 of
			// padding, and a subtitle adds 13 and then 3, so with both it reaches 42 and the plot
			// starts at 48.
			double titleBottom = 6;
			string titleText = GetTitleText(chart.Title != null ? chart.Title.Paragraph : null);
			string subtitleText = GetTitleText(chart.Subtitle != null ? chart.Subtitle.Paragraph : null);

			if (!string.IsNullOrEmpty(titleText))
			{
				titleBottom += 16;
				svg.Append("<text x=\"" + FormatSvgNumber(width / 2) + "\" y=\"" + FormatSvgNumber(titleBottom) + "\" text-anchor=\"middle\" font-size=\"13\" font-weight=\"bold\" fill=\"" + TextColor + "\">" + OdfHtmlUtil.HtmlEncode(titleText) + "</text>");
				titleBottom += 4;
			}

			if (!string.IsNullOrEmpty(subtitleText))
			{
				titleBottom += 13;
				svg.Append("<text x=\"" + FormatSvgNumber(width / 2) + "\" y=\"" + FormatSvgNumber(titleBottom) + "\" text-anchor=\"middle\" font-size=\"11\" fill=\"" + TextColor + "\">" + OdfHtmlUtil.HtmlEncode(subtitleText) + "</text>");
				titleBottom += 3;
			}

			List<string> legendNames = new List<string>();
			List<string> legendColors = new List<string>();

			// Pie and ring legends list categories, because their slices are categories; the other
			// types list series, using the colors ExtractData resolved from their styles.
			if (type == ChartType.Circle || type == ChartType.Ring)
			{
				for (int i = 0; i < data.Categories.Count; i++)
				{
					legendNames.Add(data.Categories[i]);
					legendColors.Add(DefaultPalette[i % DefaultPalette.Length]);
				}
			}
			else
			{
				foreach (SeriesData series in data.Series)
				{
					legendNames.Add(series.Name ?? "");
					legendColors.Add(series.Color);
				}
			}

			// The legend is drawn only when the chart has a Legend object and at least one name,
			// and it is always placed at the right.
			bool legendAtRight = chart.Legend != null && legendNames.Count > 0;
			double legendWidth = 0;

			if (legendAtRight)
			{
				int maxLength = 0;

				foreach (string legendName in legendNames)
				{
					if (legendName != null && legendName.Length > maxLength)
					{
						maxLength = legendName.Length;
					}
				}

				// Width is estimated at 6.5 units per character plus 24 for the swatch and gap,
				// capped at 160; a 10-character name gives 89. The estimate uses the full name
				// even though names are cut to 22 characters when drawn.
				legendWidth = Math.Min(160, 24 + maxLength * 6.5);
			}

			// Cartesian and scatter plots leave 46 at the left for value labels and 26 at the
			// bottom for category labels; pies only need a 10 border.
			double left = type == ChartType.Circle || type == ChartType.Ring ? 10 : 46;
			double right = width - 8 - legendWidth;
			double top = titleBottom + 6;
			double bottom = height - (type == ChartType.Circle || type == ChartType.Ring ? 10 : 26);

			// A plot narrower than 40 or shorter than 30 is too small to draw, for example a
			// 120-wide canvas with a 160-wide legend, so the whole chart becomes null.
			if (right - left < 40 || bottom - top < 30)
			{
				return null;
			}

			if (legendAtRight)
			{
				double legendX = width - legendWidth + 2;
				double legendY = top + 4;

				// Entries sit 15 apart and stop once the next row would pass height - 8, so
				// entries that do not fit are dropped rather than squeezed.
				for (int i = 0; i < legendNames.Count && legendY < height - 8; i++, legendY += 15)
				{
					svg.Append("<rect x=\"" + FormatSvgNumber(legendX) + "\" y=\"" + FormatSvgNumber(legendY) + "\" width=\"8\" height=\"8\" fill=\"" + legendColors[i] + "\"/>");
					svg.Append("<text x=\"" + FormatSvgNumber(legendX + 12) + "\" y=\"" + FormatSvgNumber(legendY + 8) + "\" font-size=\"10\" fill=\"" + TextColor + "\">" + OdfHtmlUtil.HtmlEncode(Truncate(legendNames[i], 22)) + "</text>");
				}
			}

			if (type == ChartType.Circle)
			{
				RenderPie(svg, data, left, top, right, bottom, false);
			}
			else if (type == ChartType.Ring)
			{
				RenderPie(svg, data, left, top, right, bottom, true);
			}
			else if (type == ChartType.Scatter)
			{
				RenderScatter(svg, chart, data, left, top, right, bottom);
			}
			else
			{
				RenderCartesian(svg, data, type, stacked, percentage, horizontalBars, left, top, right, bottom);
			}

			svg.Append("</svg>");
			return svg.ToString();
		}

		/// <summary>
		/// Expands repeated cells so that column indexes line up, then reads the first row as
		/// series names and the first column as categories, and gives each series one value per
		/// data row.
		/// </summary>
		private static ChartData ExtractData(Chart chart)
		{
			Table table = chart.Table;

			if (table == null)
			{
				return null;
			}

			List<List<Cell>> rows = new List<List<Cell>>();
			int columnCount = 0;

			foreach (Row row in table.GetAllRows())
			{
				List<Cell> cells = new List<Cell>();

				foreach (Cell cell in row.Cells)
				{
					// A repeat count of zero or less counts as one cell; the same Cell instance is
					// added once per repeat, and each row stops at 512 cells.
					int repeat = Math.Max(1, cell.NumberOfRepeatedCells);

					for (int i = 0; i < repeat && cells.Count < 512; i++)
					{
						cells.Add(cell);
					}
				}

				rows.Add(cells);

				if (cells.Count > columnCount)
				{
					columnCount = cells.Count;
				}
			}

			// At least a header row plus one data row, and a category column plus one value
			// column, are needed.
			if (rows.Count < 2 || columnCount < 2)
			{
				return null;
			}

			ChartData data = new ChartData();

			// First row = series names; first column = categories.
			List<Cell> header = rows[0];

			for (int r = 1; r < rows.Count; r++)
			{
				List<Cell> row = rows[r];
				// Each category keeps both its text and its parsed number; the two lists stay
				// index-aligned, and RenderScatter uses the numbers as X values.
				data.Categories.Add(row.Count > 0 ? GetCellText(row[0]) : "");
				data.CategoryValues.Add(row.Count > 0 ? GetCellNumber(row[0]) : null);
			}

			IList<Serie> plotAreaSeries = chart.PlotArea != null ? chart.PlotArea.Series : null;
			// Each column after the first becomes a series, but when the plot area declares fewer
			// series, only that many leading columns are used; for example, 5 columns and 2
			// declared series give 2 series. Declaring more series never adds columns.
			int seriesCount = columnCount - 1;

			if (plotAreaSeries != null && plotAreaSeries.Count > 0 && plotAreaSeries.Count < seriesCount)
			{
				seriesCount = plotAreaSeries.Count;
			}

			for (int c = 1; c <= seriesCount; c++)
			{
				SeriesData series = new SeriesData();
				series.Name = header.Count > c ? GetCellText(header[c]) : "";

				for (int r = 1; r < rows.Count; r++)
				{
					List<Cell> row = rows[r];
					series.Values.Add(row.Count > c ? GetCellNumber(row[c]) : null);
				}

				data.Series.Add(series);
			}

			for (int i = 0; i < data.Series.Count; i++)
			{
				SeriesData series = data.Series[i];
				// The palette color by series index is the default; a series style's fill color
				// replaces it, and the stroke color is used when no fill is set.
				series.Color = DefaultPalette[i % DefaultPalette.Length];

				if (plotAreaSeries != null && i < plotAreaSeries.Count && plotAreaSeries[i] != null)
				{
					// Per-series type overrides are kept only for bar charts, so a bar chart can
					// mix in line or area series.
					if (chart.Type == ChartType.Bar && plotAreaSeries[i].Type != ChartType.Bar)
					{
						series.TypeOverride = plotAreaSeries[i].Type;
					}

					Styles.ChartStyle serieStyle = FindChartStyle(chart, plotAreaSeries[i].Style);

					if (serieStyle != null && serieStyle.GraphicProperties != null)
					{
						if (!string.IsNullOrEmpty(serieStyle.GraphicProperties.FillColor))
						{
							// The style color is HTML-encoded before it is concatenated into the
							// SVG fill attribute.
							series.Color = WebUtility.HtmlEncode(serieStyle.GraphicProperties.FillColor);
						}
						else if (!string.IsNullOrEmpty(serieStyle.GraphicProperties.StrokeColor))
						{
							series.Color = WebUtility.HtmlEncode(serieStyle.GraphicProperties.StrokeColor);
						}
					}
				}
			}

			return data;
		}

		/// <summary>
		/// Joins the Text runs of the cell's paragraphs and falls back to the stored value when
		/// they yield nothing; the result is never null, so callers can use it directly.
		/// </summary>
		private static string GetCellText(Cell cell)
		{
			if (cell == null)
			{
				return "";
			}

			if (cell.Content != null)
			{
				StringBuilder text = new StringBuilder();

				foreach (ICellContent content in cell.Content)
				{
					if (content is Paragraph)
					{
						foreach (IParagraphContent paragraphContent in ((Paragraph)content).Content)
						{
							if (paragraphContent is Text)
							{
								text.Append(((Text)paragraphContent).Value);
							}
						}
					}
				}

				if (text.Length > 0)
				{
					return text.ToString();
				}
			}

			return cell.Value ?? "";
		}

		/// <summary>
		/// Parses only the stored value, not the displayed text, using the invariant culture, so
		/// "1.5" parses but "1,5" does not; unparsable or NaN values become null and are treated as
		/// gaps.
		/// </summary>
		private static double? GetCellNumber(Cell cell)
		{
			if (cell == null || cell.Value == null)
			{
				return null;
			}

			double value;

			if (double.TryParse(cell.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && !double.IsNaN(value))
			{
				return value;
			}

			return null;
		}

		/// <summary>
		/// Returns the first automatic style that is a ChartStyle with this exact name, or null
		/// when the name is empty or the chart has no automatic styles.
		/// </summary>
		private static Styles.ChartStyle FindChartStyle(Chart chart, string name)
		{
			if (string.IsNullOrEmpty(name) || chart.AutomaticStyles == null || chart.AutomaticStyles.Styles == null)
			{
				return null;
			}

			foreach (Styles.Style style in chart.AutomaticStyles.Styles)
			{
				if (style is Styles.ChartStyle && style.Name == name)
				{
					return (Styles.ChartStyle)style;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns null rather than an empty string when there is no text, so RenderCore's
		/// IsNullOrEmpty checks skip the title space entirely.
		/// </summary>
		private static string GetTitleText(Paragraph paragraph)
		{
			if (paragraph == null)
			{
				return null;
			}

			StringBuilder text = new StringBuilder();

			foreach (IParagraphContent content in paragraph.Content)
			{
				if (content is Text)
				{
					text.Append(((Text)content).Value);
				}
			}

			if (text.Length == 0)
			{
				return null;
			}

			return text.ToString();
		}

		/// <summary>
		/// Finds the value range, rounds it to nice ticks, draws the grid, labels and axes, and
		/// then draws the area, bar and line series groups in that order on the shared scale.
		/// </summary>
		private static void RenderCartesian(StringBuilder svg, ChartData data, ChartType type, bool stacked, bool percentage,
			bool horizontalBars, double left, double top, double right, double bottom)
		{
			int categoryCount = data.Categories.Count;

			if (categoryCount == 0)
			{
				return;
			}

			// Percentage charts are always stacked, so the range and the bars use the stacked code
			// paths.
			if (percentage)
			{
				stacked = true;
			}

			// Value range on the value axis.
			double minimum = 0;
			// maximum starts at double.MinValue to mean "no value seen", while minimum starts at 0
			// so the axis always includes zero.
			double maximum = double.MinValue;

			if (stacked)
			{
				// Positive and negative values are summed separately per category, because stacks
				// grow both ways from zero; values 3, -2 and 5 give a positive sum of 8 and a
				// negative sum of -2.
				for (int c = 0; c < categoryCount; c++)
				{
					double positive = 0;
					double negative = 0;

					foreach (SeriesData series in data.Series)
					{
						double? value = c < series.Values.Count ? series.Values[c] : null;

						if (value.HasValue)
						{
							if (value.Value >= 0)
							{
								positive += value.Value;
							}
							else
							{
								negative += value.Value;
							}
						}
					}

					// In percentage mode the positive side is capped at 100, and the negative side
					// keeps its raw sum.
					if (percentage && positive != 0)
					{
						positive = 100;
					}

					if (positive > maximum)
					{
						maximum = positive;
					}

					if (negative < minimum)
					{
						minimum = negative;
					}
				}
			}
			else
			{
				foreach (SeriesData series in data.Series)
				{
					foreach (double? value in series.Values)
					{
						if (value.HasValue)
						{
							if (value.Value > maximum)
							{
								maximum = value.Value;
							}

							if (value.Value < minimum)
							{
								minimum = value.Value;
							}
						}
					}
				}
			}

			// Still at the sentinel means every value was null, so no series is drawn.
			if (maximum == double.MinValue)
			{
				return;
			}

			// The top is raised to at least 0, so an all-negative range such as -5..-1 becomes
			// -5..0; if everything is zero, the range becomes 0..1 so the divisions below never
			// divide by zero.
			maximum = Math.Max(maximum, 0);

			if (maximum <= minimum)
			{
				maximum = minimum + 1;
			}

			// Bounds are widened to multiples of the step; for values from 0 to 37, NiceStep(37,
			// 5) returns 10, so the axis runs from 0 to 40 with five intervals.
			double step = NiceStep(maximum - minimum, 5);
			minimum = Math.Floor(minimum / step) * step;
			maximum = Math.Ceiling(maximum / step) * step;

			double plotWidth = right - left;
			double plotHeight = bottom - top;

			// Value axis grid and labels.
			for (double tick = minimum; tick <= maximum + step / 2; tick += step)
			{
				// The loop bound adds half a step so that floating-point drift in tick does not
				// drop the last tick at maximum.
				double y = bottom - (tick - minimum) / (maximum - minimum) * plotHeight;
				svg.Append("<line x1=\"" + FormatSvgNumber(left) + "\" y1=\"" + FormatSvgNumber(y) + "\" x2=\"" + FormatSvgNumber(right) + "\" y2=\"" + FormatSvgNumber(y) + "\" stroke=\"" + GridColor + "\"/>");
				svg.Append("<text x=\"" + FormatSvgNumber(left - 4) + "\" y=\"" + FormatSvgNumber(y + 3) + "\" text-anchor=\"end\" font-size=\"9\" fill=\"" + TextColor + "\">" + OdfHtmlUtil.HtmlEncode(FormatTick(tick)) + "</text>");
			}

			// Category labels; skip every nth when crowded.
			double categoryWidth = plotWidth / categoryCount;
			// Labels are thinned so that each one gets about 50 units; with categories 20 wide,
			// skip is ceil(2.5) = 3, so every third category is labelled.
			int skip = Math.Max(1, (int)Math.Ceiling(50 / Math.Max(1, categoryWidth)));

			for (int c = 0; c < categoryCount; c += skip)
			{
				double x = left + categoryWidth * (c + 0.5);
				svg.Append("<text x=\"" + FormatSvgNumber(x) + "\" y=\"" + FormatSvgNumber(bottom + 12) + "\" text-anchor=\"middle\" font-size=\"9\" fill=\"" + TextColor + "\">" + OdfHtmlUtil.HtmlEncode(Truncate(data.Categories[c], 14)) + "</text>");
			}

			// Axes.
			svg.Append("<line x1=\"" + FormatSvgNumber(left) + "\" y1=\"" + FormatSvgNumber(top) + "\" x2=\"" + FormatSvgNumber(left) + "\" y2=\"" + FormatSvgNumber(bottom) + "\" stroke=\"" + AxisColor + "\"/>");
			svg.Append("<line x1=\"" + FormatSvgNumber(left) + "\" y1=\"" + FormatSvgNumber(bottom) + "\" x2=\"" + FormatSvgNumber(right) + "\" y2=\"" + FormatSvgNumber(bottom) + "\" stroke=\"" + AxisColor + "\"/>");

			// Because the range always includes 0, this baseline lies inside the plot; clustered
			// bars hang from it and unstacked areas close on it.
			double zeroY = bottom - (0 - minimum) / (maximum - minimum) * plotHeight;

			List<SeriesData> barSeries = new List<SeriesData>();
			List<SeriesData> lineSeries = new List<SeriesData>();
			List<SeriesData> areaSeries = new List<SeriesData>();

			foreach (SeriesData series in data.Series)
			{
				// Any type other than bar or area, including an override such as scatter, is drawn
				// as a line.
				ChartType seriesType = series.TypeOverride.HasValue ? series.TypeOverride.Value : type;

				if (seriesType == ChartType.Bar)
				{
					barSeries.Add(series);
				}
				else if (seriesType == ChartType.Area)
				{
					areaSeries.Add(series);
				}
				else
				{
					lineSeries.Add(series);
				}
			}

			if (type != ChartType.Bar)
			{
				// For pure line/area charts treat the base type consistently.
				if (type == ChartType.Line)
				{
					lineSeries.AddRange(barSeries);
					barSeries.Clear();
				}
				else if (type == ChartType.Area)
				{
					areaSeries.AddRange(barSeries);
					barSeries.Clear();
				}
			}

			// Areas are drawn first and lines last, so later shapes paint over earlier ones and
			// lines stay visible on top of bars.
			if (areaSeries.Count > 0)
			{
				RenderAreaSeries(svg, areaSeries, stacked, percentage, minimum, maximum, left, top, right, bottom, categoryCount);
			}

			if (barSeries.Count > 0)
			{
				RenderBarSeries(svg, barSeries, stacked, percentage, minimum, maximum, zeroY, left, top, right, bottom, categoryCount);
			}

			if (lineSeries.Count > 0)
			{
				// Lines are stacked only in a true line chart; line series mixed into a bar chart
				// plot their raw values.
				RenderLineSeries(svg, lineSeries, stacked && type == ChartType.Line, minimum, maximum, left, top, right, bottom, categoryCount);
			}
		}

		/// <summary>
		/// Stacked mode draws one bar per category, 60% of the slot wide, split into segments;
		/// clustered mode shares 70% of the slot among the series side by side.
		/// </summary>
		private static void RenderBarSeries(StringBuilder svg, List<SeriesData> seriesList, bool stacked, bool percentage,
			double minimum, double maximum, double zeroY, double left, double top, double right, double bottom, int categoryCount)
		{
			double plotHeight = bottom - top;
			double plotWidth = right - left;
			double categoryWidth = plotWidth / categoryCount;

			if (stacked)
			{
				double barWidth = Math.Max(2, categoryWidth * 0.6);

				for (int category = 0; category < categoryCount; category++)
				{
					double x = left + categoryWidth * category + (categoryWidth - barWidth) / 2;
					double total = 0;

					// The percentage total adds only positive values, so each positive segment
					// becomes its share of 100.
					if (percentage)
					{
						foreach (SeriesData series in seriesList)
						{
							double? value = category < series.Values.Count ? series.Values[category] : null;

							if (value.HasValue && value.Value > 0)
							{
								total += value.Value;
							}
						}
					}

					double positive = 0;
					double negative = 0;

					foreach (SeriesData series in seriesList)
					{
						double? value = category < series.Values.Count ? series.Values[category] : null;

						// Nulls and zeros produce no rectangle, so no zero-height rects appear in
						// the output.
						if (!value.HasValue || value.Value == 0)
						{
							continue;
						}

						double cur = value.Value;

						if (percentage && total != 0)
						{
							cur = cur / total * 100;
						}

						double from;
						double to;

						// Positive values stack upward from 0 and negative values downward; values
						// 3, -2 and 5 give segments 0..3, -2..0 and 3..8.
						if (cur >= 0)
						{
							from = positive;
							positive += cur;
							to = positive;
						}
						else
						{
							to = negative;
							negative += cur;
							from = negative;
						}

						// Values map linearly onto the plot height, and y is inverted because SVG
						// y grows downward.
						double yFrom = bottom - (from - minimum) / (maximum - minimum) * plotHeight;
						double yTo = bottom - (to - minimum) / (maximum - minimum) * plotHeight;


						svg.Append("<rect x=\"" + FormatSvgNumber(x) + "\" y=\"" + FormatSvgNumber(Math.Min(yFrom, yTo)) + "\" width=\"" + FormatSvgNumber(barWidth) + "\" height=\"" + FormatSvgNumber(Math.Abs(yTo - yFrom)) + "\" fill=\"" + series.Color + "\"/>");
					}
				}
			}
			else
			{
				double barWidth = Math.Max(2, categoryWidth * 0.7);
				// With slots 100 wide and 3 series, the group is 70 and each bar 23.33, drawn
				// 22.33 wide to leave a 1-unit gap. A series keeps its position even when its
				// value is null, which leaves a hole.
				double singleWidth = Math.Max(1, barWidth / seriesList.Count);

				for (int category = 0; category < categoryCount; category++)
				{
					double groupX = left + categoryWidth * category + (categoryWidth - barWidth) / 2;

					for (int s = 0; s < seriesList.Count; s++)
					{
						SeriesData series = seriesList[s];
						double? value = category < series.Values.Count ? series.Values[category] : null;

						if (!value.HasValue)
						{
							continue;
						}

						double yValue = bottom - (value.Value - minimum) / (maximum - minimum) * plotHeight;
						double x = groupX + s * singleWidth;


						// Each rectangle spans from the value to the zero line, so negative values
						// extend below the baseline.
						svg.Append("<rect x=\"" + FormatSvgNumber(x) + "\" y=\"" + FormatSvgNumber(Math.Min(yValue, zeroY)) + "\" width=\"" + FormatSvgNumber(singleWidth - 1) + "\" height=\"" + FormatSvgNumber(Math.Abs(zeroY - yValue)) + "\" fill=\"" + series.Color + "\"/>");
					}
				}
			}
		}

		/// <summary>
		/// Puts one point at the center of each category; null values are left out, so the polyline
		/// joins the neighboring points across the gap.
		/// </summary>
		private static void RenderLineSeries(StringBuilder svg, List<SeriesData> seriesList, bool stacked,
			double minimum, double maximum, double left, double top, double right, double bottom, int categoryCount)
		{
			double plotHeight = bottom - top;
			double plotWidth = right - left;
			double categoryWidth = plotWidth / categoryCount;

			double[] positiveStack = new double[categoryCount];

			foreach (SeriesData series in seriesList)
			{
				StringBuilder points = new StringBuilder();

				for (int c = 0; c < categoryCount; c++)
				{
					double? value = c < series.Values.Count ? series.Values[c] : null;

					if (!value.HasValue)
					{
						continue;
					}

					// When stacked, each point sits on top of the previous series' total for that
					// category, and null values leave that total unchanged.
					double v = stacked ? positiveStack[c] + value.Value : value.Value;

					if (stacked)
					{
						positiveStack[c] = v;
					}

					double x = left + categoryWidth * (c + 0.5);
					double y = bottom - (v - minimum) / (maximum - minimum) * plotHeight;

					if (points.Length > 0)
					{
						points.Append(" ");
					}

					points.Append(FormatSvgNumber(x) + "," + FormatSvgNumber(y));
				}

				if (points.Length > 0)
				{
					svg.Append("<polyline points=\"" + points + "\" fill=\"none\" stroke=\"" + series.Color + "\" stroke-width=\"2\"/>");
				}
			}
		}

		/// <summary>
		/// Each series becomes one polygon: its top edge runs left to right, and its base runs back
		/// right to left, sitting either on the previous stack or on the zero line. Null values
		/// count as 0, so every category contributes a point.
		/// </summary>
		private static void RenderAreaSeries(StringBuilder svg, List<SeriesData> seriesList, bool stacked, bool percentage,
			double minimum, double maximum, double left, double top, double right, double bottom, int categoryCount)
		{
			double plotHeight = bottom - top;
			double plotWidth = right - left;
			double categoryWidth = plotWidth / categoryCount;

			double zeroY = bottom - (0 - minimum) / (maximum - minimum) * plotHeight;

			double[] runningTotal = new double[categoryCount];
			double[] categoryTotal = null;

			if (percentage)
			{
				categoryTotal = new double[categoryCount];

				for (int c = 0; c < categoryCount; c++)
				{
					foreach (SeriesData series in seriesList)
					{
						double? value = c < series.Values.Count ? series.Values[c] : null;

						if (value.HasValue && value.Value > 0)
						{
							categoryTotal[c] += value.Value;
						}
					}
				}
			}

			foreach (SeriesData series in seriesList)
			{
				StringBuilder top2 = new StringBuilder();
				StringBuilder bottom2 = new StringBuilder();

				for (int c = 0; c < categoryCount; c++)
				{
					double? value = c < series.Values.Count ? series.Values[c] : null;
					double cur = value.HasValue ? value.Value : 0;

					// Values are scaled to their share of the category's positive total;
					// categories whose total is zero keep their raw values.
					if (percentage && categoryTotal[c] != 0)
					{
						cur = cur / categoryTotal[c] * 100;
					}

					double baseValue = stacked ? runningTotal[c] : 0;
					double topValue = baseValue + cur;

					if (stacked)
					{
						runningTotal[c] = topValue;
					}

					double x = left + categoryWidth * (c + 0.5);
					double yTop = bottom - (topValue - minimum) / (maximum - minimum) * plotHeight;
					// Stacked bands rest on the previous series' top; unstacked ones rest on the
					// zero line.
					double yBase = stacked ? bottom - (baseValue - minimum) / (maximum - minimum) * plotHeight : zeroY;

					top2.Append(FormatSvgNumber(x) + "," + FormatSvgNumber(yTop) + " ");
					// Inserting at the front reverses the base points; for x values 10, 20 and 30
					// the base is listed as 30, 20, 10, which closes the outline without crossing
					// itself.
					bottom2.Insert(0, FormatSvgNumber(x) + "," + FormatSvgNumber(yBase) + " ");
				}

				svg.Append("<polygon points=\"" + top2 + bottom2.ToString().TrimEnd() + "\" fill=\"" + series.Color + "\" fill-opacity=\"0.8\" stroke=\"" + series.Color + "\"/>");
			}
		}

		/// <summary>
		/// Draws only the first series, with slices starting at twelve o'clock and running
		/// clockwise, since SVG y points down; each slice's angle is its share of the positive
		/// total.
		/// </summary>
		private static void RenderPie(StringBuilder svg, ChartData data, double left, double top, double right, double bottom, bool ring)
		{
			SeriesData series = data.Series[0];
			double total = 0;

			foreach (double? value in series.Values)
			{
				if (value.HasValue && value.Value > 0)
				{
					total += value.Value;
				}
			}

			if (total <= 0)
			{
				return;
			}

			double cx = (left + right) / 2;
			double cy = (top + bottom) / 2;
			// The radius fits the smaller plot side with 4 units of margin; below 10 nothing is
			// drawn.
			double radius = Math.Min(right - left, bottom - top) / 2 - 4;

			if (radius < 10)
			{
				return;
			}

			double innerRadius = ring ? radius * 0.5 : 0;
			double startAngle = -Math.PI / 2;
			int colorIndex = 0;

			for (int c = 0; c < series.Values.Count; c++)
			{
				double? value = series.Values[c];

				// Skipped values still advance colorIndex, so slice colors stay tied to category
				// indexes and match the legend swatches.
				if (!value.HasValue || value.Value <= 0)
				{
					colorIndex++;
					continue;
				}

				double angle = value.Value / total * Math.PI * 2;
				double endAngle = startAngle + angle;
				string color = DefaultPalette[colorIndex % DefaultPalette.Length];

				double x1 = cx + radius * Math.Cos(startAngle);
				double y1 = cy + radius * Math.Sin(startAngle);
				double x2 = cx + radius * Math.Cos(endAngle);
				double y2 = cy + radius * Math.Sin(endAngle);

				// An SVG arc needs the large-arc flag whenever a slice covers more than half the
				// circle.
				int largeArc = angle > Math.PI ? 1 : 0;

				// An arc whose start and end points coincide draws nothing, so a single value or a
				// slice that covers nearly the whole circle is drawn as a full circle, and the
				// loop ends.
				if (series.Values.Count == 1 || angle >= Math.PI * 2 - 0.0001)
				{
					svg.Append("<circle cx=\"" + FormatSvgNumber(cx) + "\" cy=\"" + FormatSvgNumber(cy) + "\" r=\"" + FormatSvgNumber(radius) + "\" fill=\"" + color + "\"/>");

					if (ring)
					{
						svg.Append("<circle cx=\"" + FormatSvgNumber(cx) + "\" cy=\"" + FormatSvgNumber(cy) + "\" r=\"" + FormatSvgNumber(innerRadius) + "\" fill=\"#ffffff\"/>");
					}

					break;
				}

				if (ring)
				{
					double x3 = cx + innerRadius * Math.Cos(endAngle);
					double y3 = cy + innerRadius * Math.Sin(endAngle);
					double x4 = cx + innerRadius * Math.Cos(startAngle);
					double y4 = cy + innerRadius * Math.Sin(startAngle);

					// The outer arc runs clockwise with sweep 1, a line drops to the inner radius,
					// and the inner arc runs back with sweep 0, so the path encloses only the ring
					// segment.
					svg.Append("<path d=\"M " + FormatSvgNumber(x1) + " " + FormatSvgNumber(y1) + " A " + FormatSvgNumber(radius) + " " + FormatSvgNumber(radius) + " 0 " + largeArc + " 1 " + FormatSvgNumber(x2) + " " + FormatSvgNumber(y2) + " L " + FormatSvgNumber(x3) + " " + FormatSvgNumber(y3) + " A " + FormatSvgNumber(innerRadius) + " " + FormatSvgNumber(innerRadius) + " 0 " + largeArc + " 0 " + FormatSvgNumber(x4) + " " + FormatSvgNumber(y4) + " Z\" fill=\"" + color + "\" stroke=\"#ffffff\"/>");
				}
				else
				{
					svg.Append("<path d=\"M " + FormatSvgNumber(cx) + " " + FormatSvgNumber(cy) + " L " + FormatSvgNumber(x1) + " " + FormatSvgNumber(y1) + " A " + FormatSvgNumber(radius) + " " + FormatSvgNumber(radius) + " 0 " + largeArc + " 1 " + FormatSvgNumber(x2) + " " + FormatSvgNumber(y2) + " Z\" fill=\"" + color + "\" stroke=\"#ffffff\"/>");
				}

				startAngle = endAngle;
				colorIndex++;
			}
		}

		private static void RenderScatter(StringBuilder svg, Chart chart, ChartData data, double left, double top, double right, double bottom)
		{
			// First column of the range is the X axis; other columns are Y series.
			List<double?> xValues = new List<double?>();

			// xValues.Count equals the index of the current category, so the lookup reads the
			// matching entry of CategoryValues.
			foreach (string category in data.Categories)
			{
				double value;

				// The stored cell value is used when present; otherwise category text that cannot
				// be parsed as a number gives a null x, and points with a null x are skipped.
				if (data.CategoryValues[xValues.Count].HasValue)
				{
					xValues.Add(data.CategoryValues[xValues.Count]);
				}
				else if (double.TryParse(category, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					xValues.Add(value);
				}
				else
				{
					xValues.Add(null);
				}
			}

			// These sentinels stay unchanged when no value is found, which the checks below use to
			// detect a missing axis.
			double xMin = double.MaxValue;
			double xMax = double.MinValue;
			double yMin = double.MaxValue;
			double yMax = double.MinValue;
			bool hasX = false;

			foreach (double? x in xValues)
			{
				if (x.HasValue)
				{
					hasX = true;

					if (x.Value < xMin)
					{
						xMin = x.Value;
					}

					if (x.Value > xMax)
					{
						xMax = x.Value;
					}
				}
			}

			foreach (SeriesData series in data.Series)
			{
				foreach (double? value in series.Values)
				{
					if (value.HasValue)
					{
						if (value.Value < yMin)
						{
							yMin = value.Value;
						}

						if (value.Value > yMax)
						{
							yMax = value.Value;
						}
					}
				}
			}

			// With no numeric X at all, rows are spread by index; 4 rows give x values 0 to 3 with
			// xMax 3, and a single row still gets xMax 1.
			if (!hasX)
			{
				xMin = 0;
				xMax = Math.Max(1, xValues.Count - 1);

				for (int i = 0; i < xValues.Count; i++)
				{
					xValues[i] = i;
				}
			}

			// No numeric Y anywhere means there is nothing to plot.
			if (yMin == double.MaxValue)
			{
				return;
			}

			if (xMax <= xMin)
			{
				xMax = xMin + 1;
			}

			if (yMax <= yMin)
			{
				yMax = yMin + 1;
			}

			// The X axis aims for six intervals and the Y axis for five, each snapped to multiples
			// of its step like the cartesian value axis.
			double xStep = NiceStep(xMax - xMin, 6);
			double yStep = NiceStep(yMax - yMin, 5);
			xMin = Math.Floor(xMin / xStep) * xStep;
			xMax = Math.Ceiling(xMax / xStep) * xStep;
			yMin = Math.Floor(yMin / yStep) * yStep;
			yMax = Math.Ceiling(yMax / yStep) * yStep;

			double plotWidth = right - left;
			double plotHeight = bottom - top;

			for (double tick = yMin; tick <= yMax + yStep / 2; tick += yStep)
			{
				double y = bottom - (tick - yMin) / (yMax - yMin) * plotHeight;
				svg.Append("<line x1=\"" + FormatSvgNumber(left) + "\" y1=\"" + FormatSvgNumber(y) + "\" x2=\"" + FormatSvgNumber(right) + "\" y2=\"" + FormatSvgNumber(y) + "\" stroke=\"" + GridColor + "\"/>");
				svg.Append("<text x=\"" + FormatSvgNumber(left - 4) + "\" y=\"" + FormatSvgNumber(y + 3) + "\" text-anchor=\"end\" font-size=\"9\" fill=\"" + TextColor + "\">" + OdfHtmlUtil.HtmlEncode(FormatTick(tick)) + "</text>");
			}

			// X labels come from the tick values, not from category text, because the X axis here
			// is numeric.
			for (double tick = xMin; tick <= xMax + xStep / 2; tick += xStep)
			{
				double x = left + (tick - xMin) / (xMax - xMin) * plotWidth;
				svg.Append("<text x=\"" + FormatSvgNumber(x) + "\" y=\"" + FormatSvgNumber(bottom + 12) + "\" text-anchor=\"middle\" font-size=\"9\" fill=\"" + TextColor + "\">" + OdfHtmlUtil.HtmlEncode(FormatTick(tick)) + "</text>");
			}

			svg.Append("<line x1=\"" + FormatSvgNumber(left) + "\" y1=\"" + FormatSvgNumber(top) + "\" x2=\"" + FormatSvgNumber(left) + "\" y2=\"" + FormatSvgNumber(bottom) + "\" stroke=\"" + AxisColor + "\"/>");
			svg.Append("<line x1=\"" + FormatSvgNumber(left) + "\" y1=\"" + FormatSvgNumber(bottom) + "\" x2=\"" + FormatSvgNumber(right) + "\" y2=\"" + FormatSvgNumber(bottom) + "\" stroke=\"" + AxisColor + "\"/>");

			foreach (SeriesData series in data.Series)
			{
				StringBuilder points = new StringBuilder();

				// Points are placed and connected in row order, not sorted by X, and rows missing
				// either coordinate are skipped.
				for (int i = 0; i < series.Values.Count && i < xValues.Count; i++)
				{
					double? x = xValues[i];
					double? y = series.Values[i];

					if (!x.HasValue || !y.HasValue)
					{
						continue;
					}

					double px = left + (x.Value - xMin) / (xMax - xMin) * plotWidth;
					double py = bottom - (y.Value - yMin) / (yMax - yMin) * plotHeight;

					svg.Append("<circle cx=\"" + FormatSvgNumber(px) + "\" cy=\"" + FormatSvgNumber(py) + "\" r=\"2.5\" fill=\"" + series.Color + "\"/>");

					if (points.Length > 0)
					{
						points.Append(" ");
					}

					points.Append(FormatSvgNumber(px) + "," + FormatSvgNumber(py));
				}

				if (points.Length > 0)
				{
					svg.Append("<polyline points=\"" + points + "\" fill=\"none\" stroke=\"" + series.Color + "\" stroke-width=\"1\" stroke-opacity=\"0.5\"/>");
				}
			}
		}

		/// <summary>
		/// Picks a step of 1, 2, 5 or 10 times a power of ten near range/targetTicks; a range of
		/// 0.37 over 5 ticks gives raw 0.074, magnitude 0.01 and normalized 7.4, so the step is
		/// 0.1. Ranges that are invalid or not positive get 1.
		/// </summary>
		private static double NiceStep(double range, int targetTicks)
		{
			if (range <= 0 || double.IsNaN(range) || double.IsInfinity(range))
			{
				return 1;
			}

			double raw = range / Math.Max(1, targetTicks);
			double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double normalized = raw / magnitude;

			double nice;

			if (normalized <= 1)
			{
				nice = 1;
			}
			else if (normalized <= 2)
			{
				nice = 2;
			}
			else if (normalized <= 5)
			{
				nice = 5;
			}
			else
			{
				nice = 10;
			}

			return nice * magnitude;
		}

		/// <summary>
		/// Large ticks are shortened: 2500000 becomes "2.5M", 15000 becomes "15K", 2500 stays
		/// "2500" and 0.1234 becomes "0.123", all with '.' as the decimal separator.
		/// </summary>
		private static string FormatTick(double value)
		{
			if (Math.Abs(value) >= 1000000)
			{
				return (value / 1000000).ToString("0.##", CultureInfo.InvariantCulture) + "M";
			}

			if (Math.Abs(value) >= 10000)
			{
				return (value / 1000).ToString("0.##", CultureInfo.InvariantCulture) + "K";
			}

			return value.ToString("0.###", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The result never exceeds maxLength characters, ellipsis included; a 16-character name
		/// cut at 14 keeps 13 characters plus "…", and null becomes an empty string.
		/// </summary>
		private static string Truncate(string text, int maxLength)
		{
			if (string.IsNullOrEmpty(text) || text.Length <= maxLength)
			{
				return text ?? "";
			}

			return text.Substring(0, maxLength - 1) + "…";
		}

		private static string FormatSvgNumber(double value)
		{
			// FormatSvgNumber formats coordinates with the invariant culture and at most two decimals, so the
			// SVG numbers always use '.' whatever the thread culture.
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Values is index-aligned with ChartData.Categories; Color is ready to insert into an
		/// attribute, and TypeOverride is set only for series in bar charts.
		/// </summary>
		private sealed class SeriesData
		{
			internal string Name;
			internal string Color;
			internal ChartType? TypeOverride;
			internal List<double?> Values = new List<double?>();
		}

		/// <summary>
		/// Categories and CategoryValues hold one entry per data row in the same order, and every
		/// series' values follow that order.
		/// </summary>
		private sealed class ChartData
		{
			internal List<string> Categories = new List<string>();
			internal List<double?> CategoryValues = new List<double?>();
			internal List<SeriesData> Series = new List<SeriesData>();
		}
	}
}
