/*
 * Shows a window with a two-series chart above a pivot grid, setting up both controls through
 * InitializeComponent when the form is constructed.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraCharts;
#nullable disable
namespace Norsalia;

public class Form1 : Form
{
	private System.ComponentModel.IContainer components = null;

	private ChartControl chartControl1;

	private DevExpress.XtraPivotGrid.PivotGridControl pivotGridControl1;

	public Form1()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Properties are set between the BeginInit and EndInit calls, so each component applies them
	/// together.
	/// </summary>
	private void InitializeComponent()
	{
		DevExpress.XtraCharts.XYDiagram xyDiagram = new DevExpress.XtraCharts.XYDiagram();
		DevExpress.XtraCharts.Series series = new DevExpress.XtraCharts.Series();
		DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
		DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
		DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel2 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
		DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel3 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
		chartControl1 = new DevExpress.XtraCharts.ChartControl();
		pivotGridControl1 = new DevExpress.XtraPivotGrid.PivotGridControl();
		((System.ComponentModel.ISupportInitialize)xyDiagram).BeginInit();
		((System.ComponentModel.ISupportInitialize)series).BeginInit();
		((System.ComponentModel.ISupportInitialize)series2).BeginInit();
		((System.ComponentModel.ISupportInitialize)sideBySideBarSeriesLabel).BeginInit();
		((System.ComponentModel.ISupportInitialize)sideBySideBarSeriesLabel2).BeginInit();
		((System.ComponentModel.ISupportInitialize)sideBySideBarSeriesLabel3).BeginInit();
		((System.ComponentModel.ISupportInitialize)chartControl1).BeginInit();
		((System.ComponentModel.ISupportInitialize)pivotGridControl1).BeginInit();
		SuspendLayout();
		xyDiagram.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
		xyDiagram.AxisX.Range.SideMarginsEnabled = true;
		xyDiagram.AxisX.VisibleInPanesSerializable = "-1";
		xyDiagram.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
		xyDiagram.AxisY.Range.SideMarginsEnabled = true;
		xyDiagram.AxisY.VisibleInPanesSerializable = "-1";
		chartControl1.Diagram = xyDiagram;
		chartControl1.Location = new System.Drawing.Point(12, 12);
		chartControl1.Name = "chartControl1";
		sideBySideBarSeriesLabel.LineVisible = true;
		sideBySideBarSeriesLabel2.LineVisible = true;
		series.Label = sideBySideBarSeriesLabel2;
		series.Name = "系列 1";
		sideBySideBarSeriesLabel3.LineVisible = true;
		series2.Label = sideBySideBarSeriesLabel3;
		series2.Name = "系列 2";
		chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[2] { series, series2 };
		chartControl1.SeriesTemplate.Label = sideBySideBarSeriesLabel;
		chartControl1.Size = new System.Drawing.Size(319, 101);
		chartControl1.TabIndex = 0;
		pivotGridControl1.Location = new System.Drawing.Point(12, 119);
		pivotGridControl1.Name = "pivotGridControl1";
		pivotGridControl1.Size = new System.Drawing.Size(400, 200);
		pivotGridControl1.TabIndex = 1;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(575, 338);
		base.Controls.Add(pivotGridControl1);
		base.Controls.Add(chartControl1);
		base.Name = "Form1";
		base.Text = "Form1";
		((System.ComponentModel.ISupportInitialize)xyDiagram).EndInit();
		((System.ComponentModel.ISupportInitialize)sideBySideBarSeriesLabel2).EndInit();
		((System.ComponentModel.ISupportInitialize)series).EndInit();
		((System.ComponentModel.ISupportInitialize)sideBySideBarSeriesLabel3).EndInit();
		((System.ComponentModel.ISupportInitialize)series2).EndInit();
		((System.ComponentModel.ISupportInitialize)sideBySideBarSeriesLabel).EndInit();
		((System.ComponentModel.ISupportInitialize)chartControl1).EndInit();
		((System.ComponentModel.ISupportInitialize)pivotGridControl1).EndInit();
		ResumeLayout(false);
	}
}
