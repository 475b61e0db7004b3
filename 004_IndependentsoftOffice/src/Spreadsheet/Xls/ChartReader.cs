/*
 * Turns one span of BIFF chart records into a ChartSpace model. Read walks the span once and
 * tracks BEGIN/END nesting to know which SERIES is open. It gathers each series' formulas and
 * name, the first chart-type record, the legend, the title text and the data-label flags, then
 * hands them to BuildChartSpace. BuildChartSpace creates a single chart of the detected kind and
 * fills its series through the Make*Series helpers. Those helpers share an instance counter for
 * series indexes. It then adds an axis pair linked by fixed IDs, and applies data labels, title
 * and legend.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Independentsoft.Office.Charts;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Xls
{
	/// <summary>
	/// Reads embedded chart substreams into a
	/// <see cref="Independentsoft.Office.Charts.ChartSpace"/>: the chart type records,
	/// the SERIES records with their formulas and names, the title, the legend and the
	/// data labels.  Series values are kept as number references carrying the formulas.
	/// </summary>
	internal sealed class ChartReader
	{
		/// <summary>
		/// Record type identifiers, in hex with their decimal value alongside; Read's switch
		/// dispatches on the Sid of each record against these values.
		/// </summary>
		private const int SidChart = 0x1002;        // 4098
		private const int SidChartFormat = 0x1014;  // 4116
		private const int SidBegin = 0x1033;        // 4147
		private const int SidEnd = 0x1034;          // 4148
		private const int SidSeries = 0x1003;       // 4099
		private const int SidSeriesText = 0x100D;   // 4109
		private const int SidBrai = 0x1051;         // 4177
		private const int SidLegend = 0x1015;       // 4117
		private const int SidText = 0x1025;         // 4133
		private const int SidObjectLink = 0x1027;   // 4135
		private const int SidDataLabelText = 0x100C; // 4108
		private const int SidBar = 0x1017;          // 4119
		private const int SidLine = 0x1018;         // 4120
		private const int SidPie = 0x1019;          // 4121
		private const int SidArea = 0x101A;         // 4122
		private const int SidScatter = 0x101B;      // 4123
		private const int SidChart3d = 0x101F;      // 4127
		private const int SidRadar = 0x103E;        // 4158
		private const int SidSurface = 0x103F;      // 4159
		private const int SidRadarArea = 0x1040;    // 4160
		private const int SidBopPop = 0x1061;       // 4193

		/// <summary>
		/// The record list is shared with the caller; start and end are indexes into it, the record
		/// at start is skipped by Read and end is exclusive.
		/// </summary>
		private readonly IList<BiffRecord> records;
		private readonly int start;
		private readonly int end;
		private readonly DecodeContext context;

		/// <summary>
		/// Only stores its arguments; nothing is parsed until Read is called.
		/// </summary>
		public ChartReader(IList<BiffRecord> records, int start, int end, DecodeContext context)
		{
			this.records = records;
			this.start = start;
			this.end = end;
			this.context = context;
		}

		/// <summary>
		/// Collects the strings gathered for one SERIES record; a field stays null when no matching
		/// record, or no decodable formula, was seen while the series was open.
		/// </summary>
		private sealed class SeriesInfo
		{
			public string Name;          // literal SERIESTEXT
			public string NameFormula;   // parsed formula for the series name
			public string ValueFormula;  // parsed formula for the values
			public string CategoryFormula; // parsed formula for the categories
			public string BubbleFormula; // parsed formula for the bubble sizes
		}

		/// <summary>
		/// Chosen by the first chart-type record Read meets. Unknown, and BarOfPie (which has no
		/// case of its own in BuildChartSpace), both end in the clustered-bar fallback.
		/// </summary>
		private enum ChartKind
		{
			Bar,
			Line,
			Pie,
			Area,
			Scatter,
			Bubble,
			Doughnut,
			Radar,
			Surface,
			BarOfPie,
			Unknown
		}

		/// <summary>
		/// Single forward pass with no backtracking: state set by earlier records (open series,
		/// pending title, chart kind) decides how later records are interpreted, so record order
		/// matters.
		/// </summary>
		public ChartSpace Read()
		{
			List<SeriesInfo> seriesList = new List<SeriesInfo>();
			SeriesInfo current = null;
			// Nesting level at which the open SERIES record appeared; -1 means no series is open.
			int currentDepth = -1;
			int depth = 0;

			ChartKind kind = ChartKind.Unknown;
			bool has3d = false;
			bool barTranspose = false;
			bool scatterBubbles = false;
			int barGrbit = 0;
			int lineGrbit = 0;
			int areaGrbit = 0;
			int scatterFlags = 0;

			bool hasLegend = false;
			int legendPosition = -1;

			// Text read outside any series waits here until an object link of type 1
			// makes it the chart title.
			string pendingTitle = null;
			string titleText = null;

			// Data-label pieces (value / percent / category name / bubble size) shown
			// for the series.
			bool hasDataLabels = false;
			int dataLabelFlags = 0;

			// Stops at end or at the end of the list, whichever comes first, so an end index past
			// the list is tolerated.
			for (int i = start + 1; i < end && i < records.Count; i++)
			{
				BiffRecord record = records[i];
				byte[] data = record.Data;

				switch (record.Sid)
				{
					case SidBegin:
						depth++;
						break;

					// Closes the open series once nesting returns to its level. Example: SERIES
					// seen at depth 1, BEGIN raises it to 2, inner records follow, END drops it to
					// 1, and 1 <= 1 closes the series, so later records count as chart-level.
					case SidEnd:
						depth--;
						if (current != null && depth <= currentDepth)
						{
							current = null;
							currentDepth = -1;
						}
						break;

					// A new SERIES replaces any still-open one; the earlier SeriesInfo stays in
					// the list with whatever it had collected.
					case SidSeries:
						current = new SeriesInfo();
						seriesList.Add(current);
						currentDepth = depth;
						break;

					case SidBrai:
						if (current == null || data.Length < 8)
						{
							break;
						}

						// Layout read here: link type at byte 0, form flags at byte 1, formula
						// byte length as a 16-bit value at offset 6, formula bytes from offset 8.
						// Records shorter than 8 bytes or outside a series were skipped above.
						int rt = data[0];
						byte grbit = data[1];
						int cch = BiffReader.GetUInt16(data, 6);

						string f = null;
						// Only the formula form (grbit == 2) is decoded.
						if (grbit == 2 && cch > 0 && data.Length >= 8 + cch)
						{
							f = Independentsoft.Office.Doc.Internal.FormulaBiff8Formatter.Format(data, 8, cch);
						}

						// Link types other than 0 to 3 are ignored, and a record that yields no
						// formula leaves the series fields untouched, so a later record of the
						// same type can still fill them.
						if (f != null)
						{
							switch (rt)
							{
								case 0x00:
									current.NameFormula = f;
									break;
								case 0x01:
									current.ValueFormula = f;
									break;
								case 0x02:
									current.CategoryFormula = f;
									break;
								case 0x03:
									current.BubbleFormula = f;
									break;
							}
						}
						break;

					// Only the first SERIESTEXT inside a series becomes its name; later ones there
					// are ignored. Outside a series each one overwrites the pending title text.
					case SidSeriesText:
						if (current != null && current.Name == null)
						{
							// SERIESTEXT belongs to the series being read.
							current.Name = ReadSeriesText(data);
						}
						else if (current == null)
						{
							// text preceding any series
							pendingTitle = ReadSeriesText(data);
						}
						break;

					case SidObjectLink:
						if (data.Length >= 2 && BiffReader.GetUInt16(data, 0) == 1)
						{
							// Link type 1 attaches the pending text as the chart title;
							// the first one wins.
							if (titleText == null && pendingTitle != null)
							{
								titleText = pendingTitle;
							}
						}
						// Every object link, whatever its type, clears the pending text, so text
						// followed by a link of another type is dropped and can never become the
						// title.
						pendingTitle = null;
						break;

					case SidDataLabelText:
						if (current == null)
						{
							// only labels inside a series are recorded
							break;
						}
						hasDataLabels = true;
						if (data.Length >= 2)
						{
							// Flags from every series are ORed together because one DataLabels
							// object is built for the whole chart. Example: 0x0001 in one series
							// and 0x0002 in another give 0x0003, showing value and percent.
							dataLabelFlags |= BiffReader.GetUInt16(data, 0);
						}
						break;

					case SidBar:
						// Each chart-type case only acts while kind is still Unknown, so the first
						// chart-type record decides the chart and later ones are ignored.
						if (kind == ChartKind.Unknown)
						{
							kind = ChartKind.Bar;
							// Flags are read from offset 4 when the record is long enough, else 0;
							// bit 0x0001 turns columns into horizontal bars.
							barGrbit = data.Length >= 6 ? BiffReader.GetUInt16(data, 4) : 0;
							barTranspose = (barGrbit & 0x0001) != 0;
						}
						break;

					case SidLine:
						if (kind == ChartKind.Unknown)
						{
							kind = ChartKind.Line;
							lineGrbit = data.Length >= 2 ? BiffReader.GetUInt16(data, 0) : 0;
						}
						break;

					case SidPie:
						if (kind == ChartKind.Unknown)
						{
							// A nonzero 16-bit value at offset 2 makes the chart a doughnut rather
							// than a pie.
							int pieType = data.Length >= 4 ? BiffReader.GetUInt16(data, 2) : 0;
							kind = pieType > 0 ? ChartKind.Doughnut : ChartKind.Pie;
						}
						break;

					case SidArea:
						if (kind == ChartKind.Unknown)
						{
							kind = ChartKind.Area;
							areaGrbit = data.Length >= 2 ? BiffReader.GetUInt16(data, 0) : 0;
						}
						break;

					case SidScatter:
						if (kind == ChartKind.Unknown)
						{
							// Bit 0x0001 of the flags at offset 4 selects a bubble chart; without
							// it the chart is a plain scatter.
							scatterFlags = data.Length >= 6 ? BiffReader.GetUInt16(data, 4) : 0;
							scatterBubbles = (scatterFlags & 0x0001) != 0;
							kind = scatterBubbles ? ChartKind.Bubble : ChartKind.Scatter;
						}
						break;

					case SidRadar:
					case SidRadarArea:
						if (kind == ChartKind.Unknown)
						{
							kind = ChartKind.Radar;
						}
						break;

					case SidSurface:
						if (kind == ChartKind.Unknown)
						{
							kind = ChartKind.Surface;
						}
						break;

					case SidBopPop:
						if (kind == ChartKind.Unknown)
						{
							kind = ChartKind.BarOfPie;
						}
						break;

					case SidChart3d:
						has3d = true;
						break;

					case SidLegend:
						hasLegend = true;
						if (data.Length >= 17)
						{
							// Offset 16 holds the position code that LegendPositionFrom maps; a
							// shorter record keeps -1, which leaves the position unset.
							legendPosition = data[16];
						}
						break;
				}
			}

			return BuildChartSpace(kind, has3d, barTranspose, barGrbit, lineGrbit, areaGrbit,
				scatterBubbles, seriesList, hasLegend, legendPosition, titleText,
				hasDataLabels, dataLabelFlags);
		}

		/// <summary>
		/// Builds the model. Every chart that has axes uses the fixed IDs 111111111 (category, or X value for scatter and bubble) and
		/// 222222222 (value), and those IDs must match the axes added below.
		/// </summary>
		private ChartSpace BuildChartSpace(ChartKind kind, bool has3d, bool barTranspose,
			int barGrbit, int lineGrbit, int areaGrbit, bool scatterBubbles,
			List<SeriesInfo> seriesList, bool hasLegend, int legendPosition,
			string chartTitle, bool hasDataLabels, int dataLabelFlags)
		{
			ChartSpace cs = new ChartSpace();

			PlotArea pa = new PlotArea();

			// Pie and doughnut clear this because they are drawn without axes; every other kind,
			// including the fallback, gets the axis pair.
			bool hasLineAxes = true;

			switch (kind)
			{
				case ChartKind.Bar:
				{
					BarChart bc = new BarChart();
					bc.Direction = barTranspose ? BarDirection.Bar : BarDirection.Column;
					bc.Grouping = GroupingFromGrbit(barGrbit);
					bc.FirstAxisID = 111111111;
					bc.SecondAxisID = 222222222;

					foreach (SeriesInfo si in seriesList)
					{
						bc.Series.Add(MakeBarSeries(si));
					}

					pa.Charts.Add(bc);
					break;
				}
				case ChartKind.Line:
				{
					LineChart lc = new LineChart();
					lc.Grouping = LineGroupingFromGrbit(lineGrbit);
					lc.FirstAxisID = 111111111;
					lc.SecondAxisID = 222222222;

					foreach (SeriesInfo si in seriesList)
					{
						lc.Series.Add(MakeLineSeries(si));
					}

					pa.Charts.Add(lc);
					break;
				}
				case ChartKind.Area:
				{
					AreaChart arac = new AreaChart();
					arac.Grouping = LineGroupingFromGrbit(areaGrbit);
					arac.FirstAxisID = 111111111;
					arac.SecondAxisID = 222222222;

					foreach (SeriesInfo si in seriesList)
					{
						arac.Series.Add(MakeAreaSeries(si));
					}

					pa.Charts.Add(arac);
					break;
				}
				case ChartKind.Pie:
				{
					PieChart pc = new PieChart();

					foreach (SeriesInfo si in seriesList)
					{
						pc.Series.Add(MakePieSeries(si));
					}

					pa.Charts.Add(pc);
					hasLineAxes = false;
					break;
				}
				case ChartKind.Doughnut:
				{
					DoughnutChart dc = new DoughnutChart();
					// Fixed hole size of 50; doughnut series are built with the bar series helper
					// and go into the BarChartSeries collection.
					dc.HoleSize = 50;

					foreach (SeriesInfo si in seriesList)
					{
						dc.BarChartSeries.Add(MakeBarSeries(si));
					}

					pa.Charts.Add(dc);
					hasLineAxes = false;
					break;
				}
				case ChartKind.Radar:
				{
					RadarChart rc = new RadarChart();
					rc.Style = RadarStyle.Standard;
					rc.FirstAxisID = 111111111;
					rc.SecondAxisID = 222222222;

					foreach (SeriesInfo si in seriesList)
					{
						rc.Series.Add(MakeRadarSeries(si));
					}

					pa.Charts.Add(rc);
					break;
				}
				case ChartKind.Scatter:
				{
					ScatterChart sc = new ScatterChart();
					sc.Style = ScatterStyle.LineMarker;
					sc.FirstAxisID = 111111111;
					sc.SecondAxisID = 222222222;

					foreach (SeriesInfo si in seriesList)
					{
						sc.Series.Add(MakeScatterSeries(si));
					}

					pa.Charts.Add(sc);
					break;
				}
				case ChartKind.Bubble:
				{
					BubbleChart bc = new BubbleChart();
					bc.FirstAxisID = 111111111;
					bc.SecondAxisID = 222222222;

					foreach (SeriesInfo si in seriesList)
					{
						bc.Series.Add(MakeBubbleSeries(si));
					}

					pa.Charts.Add(bc);
					break;
				}
				case ChartKind.Surface:
				{
					SurfaceChart sfc = new SurfaceChart();
					sfc.FirstAxisID = 111111111;
					sfc.SecondAxisID = 222222222;

					foreach (SeriesInfo si in seriesList)
					{
						sfc.Series.Add(MakeSurfaceSeries(si));
					}

					pa.Charts.Add(sfc);
					break;
				}
				default:
				{
					// Unknown – fall back to a clustered bar chart so that the
					// series still round-trip with a sensible container.
					BarChart bc = new BarChart();
					bc.Direction = BarDirection.Column;
					bc.Grouping = BarGrouping.Clustered;
					bc.FirstAxisID = 111111111;
					bc.SecondAxisID = 222222222;

					foreach (SeriesInfo si in seriesList)
					{
						bc.Series.Add(MakeBarSeries(si));
					}

					pa.Charts.Add(bc);
					break;
				}
			}

			// Both axes cross each other through the same fixed IDs the chart was given, so
			// changing one ID here means changing it in every chart case too.
			if (hasLineAxes)
			{
				// axes
				ChartCategoryAxis catAxis = new ChartCategoryAxis();
				catAxis.ID = 111111111;
				catAxis.CrossingAxisID = 222222222;
				catAxis.Position = AxisPosition.Bottom;
				catAxis.Scaling = new Scaling { Orientation = Independentsoft.Office.Charts.Orientation.MinimumToMaximum };

				ValueAxis valAxis = new ValueAxis();
				valAxis.ID = 222222222;
				valAxis.CrossingAxisID = 111111111;
				valAxis.Position = AxisPosition.Left;
				valAxis.Scaling = new Scaling { Orientation = Independentsoft.Office.Charts.Orientation.MinimumToMaximum };

				// Scatter and bubble need numeric X values, so a ValueAxis takes the category axis
				// ID and the category axis built above is not added.
				if (kind == ChartKind.Scatter || kind == ChartKind.Bubble)
				{
					ValueAxis xAxis = new ValueAxis();
					xAxis.ID = 111111111;
					xAxis.CrossingAxisID = 222222222;
					xAxis.Position = AxisPosition.Bottom;
					xAxis.Scaling = new Scaling { Orientation = Independentsoft.Office.Charts.Orientation.MinimumToMaximum };
					pa.Axes.Add(xAxis);
				}
				else
				{
					pa.Axes.Add(catAxis);
				}
				pa.Axes.Add(valAxis);
			}

			// Only the first chart is labeled, and BuildChartSpace adds exactly one. A surface
			// chart matches no type test in ApplyDataLabels and so gets no labels.
			if (hasDataLabels && pa.Charts.Count > 0)
			{
				ApplyDataLabels(pa.Charts[0], dataLabelFlags);
			}

			cs.PlotArea = pa;

			// An empty or missing title leaves Title unset and AutoTitleDeleted untouched.
			if (chartTitle != null && chartTitle.Length > 0)
			{
				cs.Title = MakeTitle(chartTitle);
				cs.AutoTitleDeleted = false;
			}

			if (hasLegend)
			{
				Legend legend = new Legend();
				LegendPosition pos = LegendPositionFrom(legendPosition);
				// Position is assigned only for a known code, so an unknown code still yields a
				// legend, just without an explicit position.
				if (pos != LegendPosition.None)
				{
					legend.Position = pos;
				}
				cs.Legend = legend;
			}

			return cs;
		}

		/// <summary>
		/// Bit 4 is tested before bit 2, so both bits set give PercentStacked: grbit 6 returns
		/// PercentStacked, grbit 2 returns Stacked, grbit 0 returns Clustered.
		/// </summary>
		private static BarGrouping GroupingFromGrbit(int grbit)
		{
			if ((grbit & 4) != 0)
			{
				return BarGrouping.PercentStacked;
			}
			if ((grbit & 2) != 0)
			{
				return BarGrouping.Stacked;
			}
			return BarGrouping.Clustered;
		}

		/// <summary>
		/// Same precedence with different bits: grbit 3 returns PercentStacked, 1 returns Stacked,
		/// 0 returns Standard.
		/// </summary>
		private static Grouping LineGroupingFromGrbit(int grbit)
		{
			if ((grbit & 2) != 0)
			{
				return Grouping.PercentStacked;
			}
			if ((grbit & 1) != 0)
			{
				return Grouping.Stacked;
			}
			return Grouping.Standard;
		}

		/// <summary>
		/// Each category-based series helper follows this pattern: the next shared index serves as
		/// both Index and Order, so series keep record order, and name, categories and values are
		/// null whenever the matching formula or text was not found.
		/// </summary>
		private BarChartSerie MakeBarSeries(SeriesInfo s)
		{
			BarChartSerie serie = new BarChartSerie();
			serie.Index = NextIndex();
			serie.Order = serie.Index;
			serie.SeriesText = MakeSeriesText(s);
			serie.CategoryAxis = MakeCategory(s);
			serie.Values = MakeValues(s);
			return serie;
		}

		private LineChartSerie MakeLineSeries(SeriesInfo s)
		{
			LineChartSerie serie = new LineChartSerie();
			serie.Index = NextIndex();
			serie.Order = serie.Index;
			serie.SeriesText = MakeSeriesText(s);
			serie.CategoryAxis = MakeCategory(s);
			serie.Values = MakeValues(s);
			return serie;
		}

		private AreaChartSerie MakeAreaSeries(SeriesInfo s)
		{
			AreaChartSerie serie = new AreaChartSerie();
			serie.Index = NextIndex();
			serie.Order = serie.Index;
			serie.SeriesText = MakeSeriesText(s);
			serie.CategoryAxis = MakeCategory(s);
			serie.Values = MakeValues(s);
			return serie;
		}

		private PieChartSerie MakePieSeries(SeriesInfo s)
		{
			PieChartSerie serie = new PieChartSerie();
			serie.Index = NextIndex();
			serie.Order = serie.Index;
			serie.SeriesText = MakeSeriesText(s);
			serie.CategoryAxis = MakeCategory(s);
			serie.Values = MakeValues(s);
			return serie;
		}

		private RadarChartSerie MakeRadarSeries(SeriesInfo s)
		{
			RadarChartSerie serie = new RadarChartSerie();
			serie.Index = NextIndex();
			serie.Order = serie.Index;
			serie.SeriesText = MakeSeriesText(s);
			serie.CategoryAxis = MakeCategory(s);
			serie.Values = MakeValues(s);
			return serie;
		}

		private SurfaceChartSerie MakeSurfaceSeries(SeriesInfo s)
		{
			SurfaceChartSerie serie = new SurfaceChartSerie();
			serie.Index = NextIndex();
			serie.Order = serie.Index;
			serie.SeriesText = MakeSeriesText(s);
			serie.CategoryAxis = MakeCategory(s);
			serie.Values = MakeValues(s);
			return serie;
		}

		private ScatterChartSerie MakeScatterSeries(SeriesInfo s)
		{
			ScatterChartSerie serie = new ScatterChartSerie();
			serie.Index = NextIndex();
			serie.Order = serie.Index;
			serie.SeriesText = MakeSeriesText(s);

			// There is no category axis here; the category formula becomes the X values as a
			// number reference and the value formula becomes the Y values.
			if (s.CategoryFormula != null)
			{
				serie.XValues = new XValues { NumberReference = MakeNumberReference(s.CategoryFormula) };
			}
			if (s.ValueFormula != null)
			{
				serie.YValues = new YValues { NumberReference = MakeNumberReference(s.ValueFormula) };
			}
			return serie;
		}

		private BubbleChartSerie MakeBubbleSeries(SeriesInfo s)
		{
			BubbleChartSerie serie = new BubbleChartSerie();
			serie.Index = NextIndex();
			serie.Order = serie.Index;
			serie.SeriesText = MakeSeriesText(s);

			if (s.CategoryFormula != null)
			{
				serie.XValues = new XValues { NumberReference = MakeNumberReference(s.CategoryFormula) };
			}
			if (s.ValueFormula != null)
			{
				serie.YValues = new YValues { NumberReference = MakeNumberReference(s.ValueFormula) };
			}
			// The bubble-size formula, link type 3, is only used here; other chart kinds ignore
			// it.
			if (s.BubbleFormula != null)
			{
				serie.Size = new BubbleSize { NumberReference = MakeNumberReference(s.BubbleFormula) };
			}
			return serie;
		}

		/// <summary>
		/// Wraps the plain text as a single run in a single paragraph of rich text.
		/// </summary>
		private static Title MakeTitle(string text)
		{
			TextParagraph paragraph = new TextParagraph();
			paragraph.Content.Add(new TextRun(text));

			RichText richText = new RichText();
			richText.Paragraphs.Add(paragraph);

			return new Title { ChartText = new ChartText { RichText = richText } };
		}

		/// <summary>
		/// Maps the data-label piece flags onto the data labels of the first chart
		/// in the plot area.
		/// </summary>
		private static void ApplyDataLabels(Chart chart, int flags)
		{
			DataLabels labels = new DataLabels();
			// Example: flags 0x0011 show value and category name; flags 0x0004 match none of the
			// four tested bits, so the fallback below shows the value alone.
			bool showValue = (flags & 0x0001) != 0;
			bool showPercent = (flags & 0x0002) != 0;
			bool showCategoryName = (flags & 0x0010) != 0;
			bool showBubbleSize = (flags & 0x0020) != 0;
			if (!showValue && !showPercent && !showCategoryName && !showBubbleSize)
			{
				// no piece flagged: show the value
				showValue = true;
			}
			labels.ShowValue = showValue;
			labels.ShowPercent = showPercent;
			labels.ShowCategoryName = showCategoryName;
			labels.ShowBubbleSize = showBubbleSize;

			if (chart is BarChart bar)
			{
				bar.DataLabels = labels;
			}
			else if (chart is LineChart line)
			{
				line.DataLabels = labels;
			}
			else if (chart is PieChart pie)
			{
				pie.DataLabels = labels;
			}
			else if (chart is AreaChart area)
			{
				area.DataLabels = labels;
			}
			else if (chart is DoughnutChart doughnut)
			{
				doughnut.DataLabels = labels;
			}
			else if (chart is RadarChart radar)
			{
				radar.DataLabels = labels;
			}
			else if (chart is ScatterChart scatter)
			{
				scatter.DataLabels = labels;
			}
			else if (chart is BubbleChart bubble)
			{
				bubble.DataLabels = labels;
			}
		}

		/// <summary>
		/// A name formula takes precedence over the literal SERIESTEXT name; with neither, or an
		/// empty literal, the series has no text.
		/// </summary>
		private static SeriesText MakeSeriesText(SeriesInfo s)
		{
			if (s.NameFormula != null)
			{
				SeriesText seriesText = new SeriesText();
				seriesText.StringReference = new StringReference { Formula = s.NameFormula };
				return seriesText;
			}

			if (s.Name != null && s.Name.Length > 0)
			{
				return new SeriesText { Value = s.Name };
			}

			return null;
		}

		private static CategoryAxis MakeCategory(SeriesInfo s)
		{
			if (s.CategoryFormula == null)
			{
				return null;
			}

			CategoryAxis axis = new CategoryAxis();
			axis.StringReference = new StringReference { Formula = s.CategoryFormula };
			return axis;
		}

		private static Values MakeValues(SeriesInfo s)
		{
			if (s.ValueFormula == null)
			{
				return null;
			}
			return new Values { NumberReference = MakeNumberReference(s.ValueFormula) };
		}

		private static NumberReference MakeNumberReference(string formula)
		{
			return new NumberReference { Formula = formula };
		}

		/// <summary>
		/// The counter is an instance field that is never reset, so a second Read on the same
		/// reader continues numbering where the first stopped.
		/// </summary>
		private int NextIndex()
		{
			return seriesIndexCounter++;
		}

		private int seriesIndexCounter;

		/// <summary>
		/// Maps the byte read from offset 16 of the LEGEND record; -1 and any code above 4 give
		/// None, which BuildChartSpace treats as no explicit position.
		/// </summary>
		private static LegendPosition LegendPositionFrom(int wType)
		{
			switch (wType)
			{
				case 0: return LegendPosition.Bottom;
				case 1: return LegendPosition.TopRight;
				case 2: return LegendPosition.Top;
				case 3: return LegendPosition.Right;
				case 4: return LegendPosition.Left;
				default: return LegendPosition.None;
			}
		}

		/// <summary>
		/// Reads the text of a SERIESTEXT record: an 8-bit character count at offset 2,
		/// a high-byte flag at offset 3, then the characters.
		/// </summary>
		private static string ReadSeriesText(byte[] d)
		{
			if (d.Length < 4)
			{
				return null;
			}

			// The count is one byte, so at most 255 characters; a zero count returns null rather
			// than an empty string.
			int cch = d[2];
			if (cch == 0)
			{
				return null;
			}

			// Bit 0 of offset 3 selects two little-endian bytes per character, else one byte each.
			// Example: bytes 0x41 0x00 give 'A' in the two-byte form.
			bool fHighByte = (d[3] & 0x1) != 0;

			StringBuilder sb = new StringBuilder(cch);
			int p = 4;
			for (int i = 0; i < cch; i++)
			{
				if (fHighByte)
				{
					// A record too short for the stated count stops early and returns the
					// characters read so far instead of failing.
					if (p + 1 >= d.Length)
					{
						break;
					}
					sb.Append((char)(d[p] | (d[p + 1] << 8)));
					p += 2;
				}
				else
				{
					if (p >= d.Length)
					{
						break;
					}
					sb.Append((char)d[p]);
					p += 1;
				}
			}
			// The decoded text is filtered through RemoveInvalidXmlChars before it is stored as a
			// name or title.
			return XlsReader.RemoveInvalidXmlChars(sb.ToString());
		}
	}
}
