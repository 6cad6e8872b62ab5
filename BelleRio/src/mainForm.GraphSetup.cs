/*
 * Builds the main form's ZedGraph chart, keeps it up to date, and turns a stored Record into a
 * FlightRecord. InitializeGraph sets the pane up in order: margins and fonts, then twelve Y axes
 * from initializeGraphAxis, the context-menu hook, two text watermarks, a full zoom-out,
 * JoinScales, and finally an axis recalculation and repaint. UpdateMeasureTriangleOnGraph runs
 * only while a flight is selected. It swaps in the measuring-triangle curve and rebuilds the graph
 * object list from GraphHelper. That clears the watermarks, so it adds them back.
 * ConvertRecordToFlight copies each sample of a Record and gives it an evenly spaced time, then
 * wraps the list in a FlightRecord with several fixed values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Resources;
using System.Windows.Forms;
using ZedGraph;
using BelleRio.Localization;
using BelleRio.DeviceVersion;
using GarroVio;
using BelleRio.Helpers;
using System.Runtime.InteropServices;

using System.Net.Sockets;
using Microsoft.Win32;
using Facebook;
using System.Linq;

namespace BelleRio
{
	public partial class mainForm : Form
	{
		/// <summary>
		/// Adds two italic, black, 14-point text objects with no border or fill to the pane's graph
		/// object list, one in the bottom-right corner and one in the bottom-left. Each call
		/// appends two more objects, so calling it again without clearing GraphObjList first leaves
		/// duplicate watermarks drawn on top of each other.
		/// </summary>
		private void AddWatermarkIntoGraph()
		{
			// Watermarks - Creation							
			TextObj txt1 = new TextObj("www.talroro.example", 1.0, 1.0, CoordType.ChartFraction);
			// The constructor placed the text in ChartFraction coordinates. Switching to
			// PaneFraction makes (1.0, 1.0) the bottom-right corner of the whole pane rather than
			// of the plot rectangle, because ZedGraph fractions run from 0 at the top-left to 1 at
			// the bottom-right.
			txt1.Location.CoordinateFrame = CoordType.PaneFraction;
			txt1.FontSpec.Angle = 0;
			txt1.FontSpec.FontColor = System.Drawing.Color.Black;
			txt1.FontSpec.IsBold = false;
			txt1.FontSpec.IsItalic = true;
			txt1.FontSpec.Size = 14;
			txt1.FontSpec.IsAntiAlias = true;
			txt1.FontSpec.Border.IsVisible = false;
			txt1.FontSpec.Fill.IsVisible = false;
			// Right and bottom alignment put the text's own bottom-right corner on the anchor
			// point, so the text stays fully inside the pane instead of running past its edge.
			txt1.Location.AlignH = AlignH.Right;
			txt1.Location.AlignV = AlignV.Bottom;
			this.zedGraphControlGraph.GraphPane.GraphObjList.Add(txt1);

			// Watermarks - Creation							
			txt1 = new TextObj("TalroRo Flight Manager", 0, 1.0, CoordType.ChartFraction);
			txt1.Location.CoordinateFrame = CoordType.PaneFraction;
			txt1.FontSpec.Angle = 0;
			txt1.FontSpec.FontColor = System.Drawing.Color.Black;
			txt1.FontSpec.IsBold = false;
			txt1.FontSpec.IsItalic = true;
			txt1.FontSpec.Size = 14;
			txt1.FontSpec.IsAntiAlias = true;
			txt1.FontSpec.Border.IsVisible = false;
			txt1.FontSpec.Fill.IsVisible = false;
			txt1.Location.AlignH = AlignH.Left;
			txt1.Location.AlignV = AlignV.Bottom;
			this.zedGraphControlGraph.GraphPane.GraphObjList.Add(txt1);
		}

		/// <summary>
		/// The order matters: axes must exist before JoinScales and AxisChange run, and the
		/// watermarks go in before the zoom-out and recalculation. AxisChange then refits every
		/// scale to the data currently in the pane before Refresh repaints.
		/// </summary>
		private void InitializeGraph()
		{
			this.zedGraphControlGraph.GraphPane = this.zedGraphControlGraph.GraphPane;
			this.zedGraphControlGraph.GraphPane.Margin.Right = 5;
			this.zedGraphControlGraph.GraphPane.Margin.Left = 5;
			this.zedGraphControlGraph.GraphPane.Margin.Top = 5;
			this.zedGraphControlGraph.GraphPane.Margin.Bottom = 5;
			// The graph title
			this.zedGraphControlGraph.GraphPane.Title.FontSpec.Size = 13;

			// Adds axes to the pane, so this method must run only once per pane. A second run
			// would append another set, and the fixed indices used inside would point at the
			// earlier axes.
			initializeGraphAxis();//<-- This method create the axis

			// With font scaling off, the point sizes set here and in initializeGraphAxis stay
			// fixed when the control is resized, instead of growing or shrinking with the pane.
			this.zedGraphControlGraph.GraphPane.IsFontsScaled = false;
			this.zedGraphControlGraph.GraphPane.Fill.Color = System.Drawing.Color.White;

			// Each call to InitializeGraph adds another subscription, so MyContextMenuBuilder
			// would run once per call when the menu opens.
			this.zedGraphControlGraph.ContextMenuBuilder += MyContextMenuBuilder;

			//Add watermarks into graph
			AddWatermarkIntoGraph();

			// Clears any zoom or pan history on the pane, so the scales start from their full
			// automatic range before JoinScales and AxisChange adjust them.
			this.zedGraphControlGraph.ZoomOutAll(this.zedGraphControlGraph.GraphPane);

			//Merge scales if necessary 
			JoinScales();

			this.zedGraphControlGraph.AxisChange();
			this.zedGraphControlGraph.Refresh();
		}

		/// <summary>
		/// Sets up twelve Y axes, four on the left in YAxisList and eight on the right in
		/// Y2AxisList. Each one gets a localized title with a unit suffix and its own color for
		/// title, scale labels, grid, axis line and tics. The pane starts with one axis in each
		/// list, YAxis and Y2Axis. Every AddYAxis or AddY2Axis call appends after them, which is
		/// why the regions reach their axes by fixed indices. Curves elsewhere that refer to these
		/// indices rely on this exact order.
		/// </summary>
		private void initializeGraphAxis()
		{


			#region X axis settings
			// The X axis gets only a localized title, font sizes and a visible major grid. It
			// keeps the default black color, unlike the Y axes.
			this.zedGraphControlGraph.GraphPane.XAxis.Title.Text = m_localizator.GetLocalizedText("graphXAxisText", true);
			this.zedGraphControlGraph.GraphPane.XAxis.Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.XAxis.MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.XAxis.Scale.FontSpec.Size = 11;
			#endregion

			#region Y1 axis settings (Filtred Altitude)
			// This appends a second left axis, which becomes YAxisList[1]. The "Y2" region below
			// replaces its title with the Altitude text. The line after this one then gives the
			// same filtered-altitude title to YAxis, the pane's original first axis at
			// YAxisList[0].
			this.zedGraphControlGraph.GraphPane.AddYAxis(m_localizator.GetLocalizedText("Filtered Altitude", true) + " " + GetAltimeterUnits());
			this.zedGraphControlGraph.GraphPane.YAxis.Title.Text = m_localizator.GetLocalizedText("Filtered Altitude", true) + " " + GetAltimeterUnits();
			this.zedGraphControlGraph.GraphPane.YAxis.Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.LimeGreen;
			this.zedGraphControlGraph.GraphPane.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.LimeGreen;
			this.zedGraphControlGraph.GraphPane.YAxis.Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.YAxis.MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.YAxis.MajorGrid.Color = System.Drawing.Color.LimeGreen;
			this.zedGraphControlGraph.GraphPane.YAxis.MinorGrid.Color = System.Drawing.Color.LimeGreen;
			this.zedGraphControlGraph.GraphPane.YAxis.Color = System.Drawing.Color.LimeGreen;
			this.zedGraphControlGraph.GraphPane.YAxis.MajorTic.Color = System.Drawing.Color.LimeGreen;
			this.zedGraphControlGraph.GraphPane.YAxis.MinorTic.Color = System.Drawing.Color.LimeGreen;
			#endregion

			#region Y2 axis settings (Altitude)
			// Index 1 is the axis added by the AddYAxis call in the region above. Setting
			// Title.Text here overwrites the title that call gave it.
			this.zedGraphControlGraph.GraphPane.YAxisList[1].Title.Text = m_localizator.GetLocalizedText("Altitude", true) + " " + GetAltimeterUnits();
			this.zedGraphControlGraph.GraphPane.YAxisList[1].Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.YAxisList[1].Title.FontSpec.FontColor = System.Drawing.Color.Red;
			this.zedGraphControlGraph.GraphPane.YAxisList[1].Scale.FontSpec.FontColor = System.Drawing.Color.Red;
			this.zedGraphControlGraph.GraphPane.YAxisList[1].Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.YAxisList[1].MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.YAxisList[1].MajorGrid.Color = System.Drawing.Color.Red;
			this.zedGraphControlGraph.GraphPane.YAxisList[1].MinorGrid.Color = System.Drawing.Color.Red;
			this.zedGraphControlGraph.GraphPane.YAxisList[1].Color = System.Drawing.Color.Red;
			this.zedGraphControlGraph.GraphPane.YAxisList[1].MajorTic.Color = System.Drawing.Color.Red;
			this.zedGraphControlGraph.GraphPane.YAxisList[1].MinorTic.Color = System.Drawing.Color.Red;
			#endregion

			#region Y3 axis settings (Absolute altitude)
			// Becomes YAxisList[2]. Its title is the text passed to AddYAxis and is not set again
			// below, unlike indices 0 and 1.
			this.zedGraphControlGraph.GraphPane.AddYAxis(m_localizator.GetLocalizedText("Abs. Altitude", true) + " " + GetAltimeterUnits());
			this.zedGraphControlGraph.GraphPane.YAxisList[2].Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.YAxisList[2].Title.FontSpec.FontColor = System.Drawing.Color.Coral;
			this.zedGraphControlGraph.GraphPane.YAxisList[2].Scale.FontSpec.FontColor = System.Drawing.Color.Coral;
			this.zedGraphControlGraph.GraphPane.YAxisList[2].Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.YAxisList[2].MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.YAxisList[2].MajorGrid.Color = System.Drawing.Color.Coral;
			this.zedGraphControlGraph.GraphPane.YAxisList[2].MinorGrid.Color = System.Drawing.Color.Coral;
			this.zedGraphControlGraph.GraphPane.YAxisList[2].Color = System.Drawing.Color.Coral;
			this.zedGraphControlGraph.GraphPane.YAxisList[2].MajorTic.Color = System.Drawing.Color.Coral;
			this.zedGraphControlGraph.GraphPane.YAxisList[2].MinorTic.Color = System.Drawing.Color.Coral;
			#endregion

			#region Y4 axis settings (Vario)
			// Becomes YAxisList[3], the last left-side axis. Its unit suffix comes from
			// GetVarioUnits instead of the altimeter units used for the three altitude axes.
			this.zedGraphControlGraph.GraphPane.AddYAxis(m_localizator.GetLocalizedText("Vario", true) + " " + GetVarioUnits());
			this.zedGraphControlGraph.GraphPane.YAxisList[3].Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.YAxisList[3].Title.FontSpec.FontColor = System.Drawing.Color.Blue;
			this.zedGraphControlGraph.GraphPane.YAxisList[3].Scale.FontSpec.FontColor = System.Drawing.Color.Blue;
			this.zedGraphControlGraph.GraphPane.YAxisList[3].Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.YAxisList[3].MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.YAxisList[3].MajorGrid.Color = System.Drawing.Color.Blue;
			this.zedGraphControlGraph.GraphPane.YAxisList[3].MinorGrid.Color = System.Drawing.Color.Blue;
			this.zedGraphControlGraph.GraphPane.YAxisList[3].Color = System.Drawing.Color.Blue;
			this.zedGraphControlGraph.GraphPane.YAxisList[3].MajorTic.Color = System.Drawing.Color.Blue;
			this.zedGraphControlGraph.GraphPane.YAxisList[3].MinorTic.Color = System.Drawing.Color.Blue;
			#endregion

			#region Y5 axis settings (Voltage)
			// Y2Axis is the pane's original right-side axis, Y2AxisList[0]. It is configured in
			// place rather than added, so the right-side axes appended below start at index 1.
			this.zedGraphControlGraph.GraphPane.Y2Axis.Title.Text = m_localizator.GetLocalizedText("Voltage", true) + " [V]";
			this.zedGraphControlGraph.GraphPane.Y2Axis.Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.Y2Axis.MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.Y2Axis.Title.FontSpec.FontColor = System.Drawing.Color.Purple;
			this.zedGraphControlGraph.GraphPane.Y2Axis.Scale.FontSpec.FontColor = System.Drawing.Color.Purple;
			this.zedGraphControlGraph.GraphPane.Y2Axis.Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.Y2Axis.MajorGrid.Color = System.Drawing.Color.Purple;
			this.zedGraphControlGraph.GraphPane.Y2Axis.MinorGrid.Color = System.Drawing.Color.Purple;
			this.zedGraphControlGraph.GraphPane.Y2Axis.Color = System.Drawing.Color.Purple;
			this.zedGraphControlGraph.GraphPane.Y2Axis.MajorTic.Color = System.Drawing.Color.Purple;
			this.zedGraphControlGraph.GraphPane.Y2Axis.MinorTic.Color = System.Drawing.Color.Purple;
			#endregion

			#region Y6 axis settings (Temperature)
			// Becomes Y2AxisList[1]. The unit suffix comes from GetTemperatureUnits, while the
			// axes that follow use fixed unit strings.
			this.zedGraphControlGraph.GraphPane.AddY2Axis(m_localizator.GetLocalizedText("Temperature", true) + " " + GetTemperatureUnits());
			this.zedGraphControlGraph.GraphPane.Y2AxisList[1].Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[1].MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[1].Title.FontSpec.FontColor = System.Drawing.Color.Green;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[1].Scale.FontSpec.FontColor = System.Drawing.Color.Green;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[1].Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[1].MajorGrid.Color = System.Drawing.Color.Green;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[1].MinorGrid.Color = System.Drawing.Color.Green;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[1].Color = System.Drawing.Color.Green;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[1].MinorTic.Color = System.Drawing.Color.Green;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[1].MajorTic.Color = System.Drawing.Color.Green;
			#endregion

			#region Y7 axis settings (Throttle In)
			// Becomes Y2AxisList[2]. The unit is the fixed string "[us]", not a value from a
			// settings helper.
			this.zedGraphControlGraph.GraphPane.AddY2Axis(m_localizator.GetLocalizedText("Throttle In", true) + " [us]");
			this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[2].MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Title.FontSpec.FontColor = System.Drawing.Color.HotPink;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Scale.FontSpec.FontColor = System.Drawing.Color.HotPink;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[2].MajorGrid.Color = System.Drawing.Color.HotPink;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[2].MinorGrid.Color = System.Drawing.Color.HotPink;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[2].Color = System.Drawing.Color.HotPink;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[2].MajorTic.Color = System.Drawing.Color.HotPink;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[2].MinorTic.Color = System.Drawing.Color.HotPink;
			#endregion

			#region Y8 axis settings (Throttle Out)
			// From this region on, each color is held in a local variable so the nine color
			// assignments of an axis share one value and can be changed in one place.
			Color throttleOutColor = System.Drawing.Color.Orange;
			// Becomes Y2AxisList[3], the fourth right-side axis.
			this.zedGraphControlGraph.GraphPane.AddY2Axis(m_localizator.GetLocalizedText("Throttle Out", true) + " [us]");
			this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[3].MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Title.FontSpec.FontColor = throttleOutColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Scale.FontSpec.FontColor = throttleOutColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[3].MajorGrid.Color = throttleOutColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[3].MinorGrid.Color = throttleOutColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[3].Color = throttleOutColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[3].MajorTic.Color = throttleOutColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[3].MinorTic.Color = throttleOutColor;
			#endregion

			#region Y9 axis settings (PWS Voltage)
			Color pwsVoltageColor = System.Drawing.Color.OrangeRed;
			// Becomes Y2AxisList[4].
			this.zedGraphControlGraph.GraphPane.AddY2Axis(m_localizator.GetLocalizedText("PWS Voltage", true) + " [V]");
			this.zedGraphControlGraph.GraphPane.Y2AxisList[4].Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[4].MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[4].Title.FontSpec.FontColor = pwsVoltageColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[4].Scale.FontSpec.FontColor = pwsVoltageColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[4].Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[4].MajorGrid.Color = pwsVoltageColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[4].MinorGrid.Color = pwsVoltageColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[4].Color = pwsVoltageColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[4].MajorTic.Color = pwsVoltageColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[4].MinorTic.Color = pwsVoltageColor;
			#endregion

			#region Y10 axis settings (PWS Current)
			Color pwsCurrentColor = System.Drawing.Color.DarkRed;
			// Becomes Y2AxisList[5].
			this.zedGraphControlGraph.GraphPane.AddY2Axis(m_localizator.GetLocalizedText("PWS Current", true) + " [A]");
			this.zedGraphControlGraph.GraphPane.Y2AxisList[5].Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[5].MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[5].Title.FontSpec.FontColor = pwsCurrentColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[5].Scale.FontSpec.FontColor = pwsCurrentColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[5].Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[5].MajorGrid.Color = pwsCurrentColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[5].MinorGrid.Color = pwsCurrentColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[5].Color = pwsCurrentColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[5].MajorTic.Color = pwsCurrentColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[5].MinorTic.Color = pwsCurrentColor;
			#endregion

			#region Y11 axis settings (PWS Power)
			Color pwsPowerColor = System.Drawing.Color.DarkSlateBlue;
			// Becomes Y2AxisList[6].
			this.zedGraphControlGraph.GraphPane.AddY2Axis(m_localizator.GetLocalizedText("PWS Power", true) + " [W]");
			this.zedGraphControlGraph.GraphPane.Y2AxisList[6].Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[6].MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[6].Title.FontSpec.FontColor = pwsPowerColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[6].Scale.FontSpec.FontColor = pwsPowerColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[6].Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[6].MajorGrid.Color = pwsPowerColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[6].MinorGrid.Color = pwsPowerColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[6].Color = pwsPowerColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[6].MajorTic.Color = pwsPowerColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[6].MinorTic.Color = pwsPowerColor;
			#endregion

			#region Y12 axis settings (PWS Energy)
			Color pwsEnergyColor = System.Drawing.Color.Orchid;
			// Becomes Y2AxisList[7], the last axis added. This brings the right-side list to eight
			// axes and the total to twelve.
			this.zedGraphControlGraph.GraphPane.AddY2Axis(m_localizator.GetLocalizedText("PWS Energy", true) + " [Wmin]");
			this.zedGraphControlGraph.GraphPane.Y2AxisList[7].Title.FontSpec.Size = 12;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[7].MajorGrid.IsVisible = true;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[7].Title.FontSpec.FontColor = pwsEnergyColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[7].Scale.FontSpec.FontColor = pwsEnergyColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[7].Scale.FontSpec.Size = 11;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[7].MajorGrid.Color = pwsEnergyColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[7].MinorGrid.Color = pwsEnergyColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[7].Color = pwsEnergyColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[7].MajorTic.Color = pwsEnergyColor;
			this.zedGraphControlGraph.GraphPane.Y2AxisList[7].MinorTic.Color = pwsEnergyColor;
			#endregion
		}

		/// <summary>
		/// Rebuilds the measuring triangle and the overlay objects from GraphHelper using the
		/// current m_trx1 and m_trx2 values, the two menu check states and the visible axis ranges,
		/// then repaints.
		/// </summary>
		private void UpdateMeasureTriangleOnGraph()
		{
			// A value of -1 means no flight is loaded, and the whole update is skipped.
			if (m_flightIndex != -1)
			{
				GraphHelper.CreateMesssureTriangleLine(m_trx1, m_trx2, GetVarioUnits(), GetAltimeterUnits(), this);
				// The triangle curve replaces a fixed slot in CurveList: index 7 when DeviceType
				// is ALTIS_GPS and 12 for any other device. The list must already hold at least
				// that many curves, or the List indexer throws ArgumentOutOfRangeException.
				this.zedGraphControlGraph.GraphPane.CurveList[DeviceType == BelleRio.DeviceVersion.DEVICE.ALTIS_GPS ? 7 : 12] = GraphHelper.MessureTriangleLine;
				// The helper receives the marker and measure check states and the visible minimum
				// and maximum of the X axis and the first Y axis. It uses them to build
				// GraphHelper.GraphObjList, which is copied into the pane next.
				GraphHelper.CreateGraphObjList(this.showMarkersToolStripMenuItem.Checked, this.measureToolStripMenuItem.Checked, this.zedGraphControlGraph.GraphPane.XAxis.Scale.Max,
				this.zedGraphControlGraph.GraphPane.XAxis.Scale.Min, this.zedGraphControlGraph.GraphPane.YAxis.Scale.Max,
				this.zedGraphControlGraph.GraphPane.YAxis.Scale.Min, this); 
				// Clearing removes every object in the list, including the watermarks, before the
				// helper's objects are added. That is why AddWatermarkIntoGraph is called again
				// below.
				this.zedGraphControlGraph.GraphPane.GraphObjList.Clear();
				this.zedGraphControlGraph.GraphPane.GraphObjList.AddRange(GraphHelper.GraphObjList);

				// The triangle curve is always rebuilt, but it is shown only while the measure
				// menu item is checked. The same device-dependent index as above selects it.
				if (measureToolStripMenuItem.Checked)
				{
					this.zedGraphControlGraph.GraphPane.CurveList[DeviceType == BelleRio.DeviceVersion.DEVICE.ALTIS_GPS ? 7 : 12].IsVisible = true;
				}
				else
				{
					this.zedGraphControlGraph.GraphPane.CurveList[DeviceType == BelleRio.DeviceVersion.DEVICE.ALTIS_GPS ? 7 : 12].IsVisible = false;
				}

				// Adds the two watermarks back after the Clear above. Each update therefore ends
				// with exactly one pair, as long as nothing else adds them between updates.
				AddWatermarkIntoGraph();

				this.zedGraphControlGraph.Refresh();
			}
		}

		/// <summary>
		/// Copies each sample of the record into a new GarroVio.Sample and wraps the list in a
		/// FlightRecord, together with the record's metadata and several fixed values. An empty
		/// Samples collection gives a FlightRecord with an empty sample list.
		/// </summary>
		private FlightRecord ConvertRecordToFlight(Record record)
		{
			ArrayList samples = new ArrayList();
			GarroVio.Sample s;			
			// These fixed values, along with flightPlaceStatus and the 0F and DeviceType arguments
			// below, are passed the same way for every converted record.
			int soaringTechnique = 3;
			String PC_flightMode = "unnammed";
			// Times are generated here and not copied from the source samples. The first sample
			// gets 0, and each later one adds SampleTimeInSec. For example, with a 0.5 s interval,
			// three samples get times 0.0, 0.5 and 1.0.
			double nextSampleTime = 0.0;

			foreach (GarroVio.Sample sample in record.Samples)
			{
				// A new Sample is created for each source sample, so the FlightRecord's list holds
				// its own objects built from the copied fields.
				s = new GarroVio.Sample();
				//Altitude
				s.altitude = sample.altitude;
				//Difference
				s.diff = sample.diff;
				//Marks
				s.mark = sample.mark;
				//Name
				s.name = sample.name;
				//Note
				s.note = sample.note;
				//Pressure				
				s.pressure = sample.pressure;
				//Temperature
				s.temperature = sample.temperature;
				// throttleIn and voltage are set to zero rather than copied from the source
				// sample.
				s.throttleIn = 0;
				s.voltage = 0.0;
				s.time = nextSampleTime;
				samples.Add(s);
				// The increment comes after the Add, so each sample keeps the time that was
				// current when it was added.
				nextSampleTime += record.SampleTimeInSec;
			}

			byte flightPlaceStatus = 2;

			// TotalTimeInSec is passed through as stored in the record and is not recomputed from
			// the sample count. With 10 samples at 0.5 s, the last generated time is 4.5, whatever
			// total the record holds.
			FlightRecord flight = new FlightRecord(samples, record.SampleTimeInSec, record.TotalTimeInSec, record.Name, record.Note, record.PilotName,
				record.AirportName, record.RecordDateTime, record.F5J_Altitude, flightPlaceStatus, record.DeviceSettings, soaringTechnique, PC_flightMode, 0F, DeviceType);
			return flight;
		}
	}
}
